/*
 * An ABP module that registers PlatformDbContext on the SQLite connection string Default and
 * creates the database at startup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Platform;

/// <summary>
/// ABP loads the contracts module first.
/// </summary>
[DependsOn(typeof(PlatformApplicationContractsModule))]
public class PlatformApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();
        context.Services.AddDbContext<PlatformDbContext>(options => options.UseSqlite(configuration.GetConnectionString("Default")));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // A scope is needed for the scoped context; EnsureCreated leaves the schema of an existing
        // database as it is.
        scope.ServiceProvider.GetRequiredService<PlatformDbContext>().Database.EnsureCreated();
    }
}
