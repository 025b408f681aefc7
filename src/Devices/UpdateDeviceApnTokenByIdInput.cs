/*
 * APN token update addressed by the device's Guid Id; the token may be null.
 */
using System;
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class UpdateDeviceApnTokenByIdInput: EntityDto<Guid>
    {
        public string? ApnToken { get; set; }
    }
}
