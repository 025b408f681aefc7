/*
 * Holds only a concurrency stamp, passed with the device id to activate, deactivate and
 * set-main-request calls.
 */
using Ixtetor.Vcp.Domain.Entities;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class UpdateDeviceInput: IHasConcurrencyStamp
    {
        public string? ConcurrencyStamp { get; set; }
    }
}
