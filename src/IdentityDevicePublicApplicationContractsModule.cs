/*
 * Module for these public contracts; loading it also brings in the shared contracts module.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Vcp.IdentityDevice;

[DependsOn(
    typeof(IdentityDeviceSharedApplicationContractsModule)
)]
public class IdentityDevicePublicApplicationContractsModule : VcpModule
{
}
