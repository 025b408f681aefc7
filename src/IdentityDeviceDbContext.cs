/*
 * Entity Framework Core context over the single device table that the app service reads and
 * updates.
 */
using Ixtetor.Vcp.IdentityDevice.Devices;
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Vcp.IdentityDevice;

public class IdentityDeviceDbContext(DbContextOptions<IdentityDeviceDbContext> options) : DbContext(options)
{
    public DbSet<Device> Devices => Set<Device>();
}
