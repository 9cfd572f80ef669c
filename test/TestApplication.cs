using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

namespace IxvoLio.Abp.Platform.Tests;

public static class TestApplication
{
    // Starts the module as ABP loads it, on a temporary folder and SQLite file, and resolves T.
    public static async Task<T> GetAsync<T>()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var application = await AbpApplicationFactory.CreateAsync<PlatformApplicationModule>(options => options.Configuration.CommandLineArgs =
            new[] { "--Abp:Telemetry:IsEnabled=false", $"--ConnectionStrings:Default=Data Source={folder}/db", $"--Platform:Folder={folder}" });
        await application.InitializeAsync();
        return application.ServiceProvider.GetRequiredService<T>();
    }
}
