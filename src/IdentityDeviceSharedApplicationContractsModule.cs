/*
 * Declares an empty module class on the VcpModule base.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.IdentityDevice;

public class IdentityDeviceSharedApplicationContractsModule : VcpModule
{
}
