/*
 * Fixed names for the public device remote service and its module.
 */
namespace Ixtetor.Vcp.IdentityDevice
{
    public class IdentityDevicePublicRemoteServiceConsts
    {
        public const string RemoteServiceName = "IdentityDevicePublic";
        public const string ModuleName = "identity-device-public";
    }
}
