/*
 * APN token update addressed by a string key rather than the Guid Id.
 */
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class UpdateDeviceApnTokenInput: EntityDto<string>
    {
        public string? ApnToken { get; set; }
    }
}
