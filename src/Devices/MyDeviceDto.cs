/*
 * Device as returned by the list and single-device queries, carrying audit fields from its base
 * and a concurrency stamp.
 */
using System;
using Ixtetor.Vcp.Application.Dtos;
using Ixtetor.Vcp.Domain.Entities;


namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class MyDeviceDto : FullAuditedEntityDto<Guid>, IHasConcurrencyStamp
    {
        public string DeviceId { get; set; } = null!;
        public string Name { get; set; } = null!;
        public string? Os { get; set; }
        public string? Model { get; set; }
        public DeviceType Type { get; set; }
        public bool IsActive { get; set; }
        public string? OtherInfo { get;set; }
        public DateTime? LastAccessTime { get; set; }
        public bool IsMain { get; set; }
        /// <summary>
        /// The update inputs carry a ConcurrencyStamp of the same kind.
        /// </summary>
        public string ConcurrencyStamp { get; set; } = null!;
    }
}
