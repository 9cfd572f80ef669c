using IxvoLio.Abp.Platform.SysCodes;
using Microsoft.EntityFrameworkCore;

namespace IxvoLio.Abp.Platform;

/// <summary>
/// Stores the DTO types themselves, leaving out the values that are worked out on read.
/// </summary>
public class PlatformDbContext : DbContext
{
    public PlatformDbContext(DbContextOptions<PlatformDbContext> options) : base(options)
    {
    }

    public DbSet<SysCodeDto> SysCodes { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SysCodeDto>().Ignore(x => x.TopStandardCode).Ignore(x => x.HasChildren);
    }
}
