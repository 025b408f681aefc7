/*
 * One row of the device export. It keeps MyDeviceDto's own columns but drops the concurrency stamp
 * and everything inherited from its base.
 */
using System;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class MyDeviceExcelDto
    {
        public string DeviceId { get; set; } = null!;
        public string Name { get; set; } = null!;
        public string? Os { get; set; }
        public string? Model { get; set; }
        public DeviceType Type { get; set; }
        public bool IsActive { get; set; }
        public string? OtherInfo { get; set; }
        public DateTime? LastAccessTime { get; set; }
        public bool IsMain { get; set; }
    }
}
