/*
 * Input for the Excel export. It has the same filters as the paged list query plus an OtherInfo
 * filter, but no paging or sorting. It also holds the DownloadToken obtained from
 * GetDownloadTokenAsync.
 */
using System;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class MyDeviceExcelDownloadDto
    {
        public string? DownloadToken { get; set; }
        public string? FilterText { get; set; }
        public string? DeviceId { get; set; }
        public string? Name { get; set; }
        public string? Os { get; set; }
        public string? Model { get; set; }
        public DeviceType? Type { get; set; }
        public bool? IsActive { get; set; }
        public string? OtherInfo { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
