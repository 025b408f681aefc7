/*
 * Second step of choosing a main device: it pairs the RequestId from SetMainDeviceOutput with a
 * Code. Both are Required, and the stamp is optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Ixtetor.Vcp.Domain.Entities;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class SetMainDeviceInput : IHasConcurrencyStamp
    {
        [Required]
        public Guid RequestId { get; set; }
        
        [Required]
        public string Code { get; set; } = null!;
        
        public string? ConcurrencyStamp { get; set; }
    }
}
