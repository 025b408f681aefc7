/*
 * Query for listing devices: the base request type plus optional filters. Every filter is
 * nullable, so any of them can be left unset.
 */
using System;
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class GetMyDevicesInput : PagedAndSortedResultRequestDto
    {
        public string? FilterText { get; set; }
        public string? DeviceId { get; set; }
        public string? Name { get; set; }
        public string? Os { get; set; }
        public string? Model { get; set; }
        public DeviceType? Type { get; set; }
        public bool? IsActive { get; set; }

        /// <summary>
        /// FromDate and ToDate are separate nullable values, so either end of the range can be
        /// given alone.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
