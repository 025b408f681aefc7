/*
 * Result of SetMainRequestAsync; its RequestId and stamp feed the following SetMainAsync call.
 */
using System;
using Ixtetor.Vcp.Domain.Entities;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public class SetMainDeviceOutput : IHasConcurrencyStamp
    {
        public Guid RequestId { get; set; }
        public string? ConcurrencyStamp { get; set; }
    }
}
