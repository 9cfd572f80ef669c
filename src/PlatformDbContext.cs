/*
 * An EF Core context whose tables use the SysCodeDto and BlobFileDto classes directly as entities.
 */
using IxvoLio.Abp.Platform.Blobs;
using IxvoLio.Abp.Platform.SysCodes;
using Microsoft.EntityFrameworkCore;

namespace IxvoLio.Abp.Platform;

public class PlatformDbContext : DbContext
{
    public PlatformDbContext(DbContextOptions<PlatformDbContext> options) : base(options)
    {
    }

    public DbSet<SysCodeDto> SysCodes { get; set; }

    public DbSet<BlobFileDto> BlobFiles { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // SysCodeAppService computes these two on each read, so they get no columns.
        modelBuilder.Entity<SysCodeDto>().Ignore(x => x.TopStandardCode).Ignore(x => x.HasChildren);
    }
}
