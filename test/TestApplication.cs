using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Platform.Tests;

/// <summary>
/// Starts an ABP application of TModule on a temporary folder and SQLite file.
/// </summary>
public static class TestApplication
{
    public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync<TModule>()
        where TModule : IAbpModule
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["Abp:Telemetry:IsEnabled"] = "false",
            ["ConnectionStrings:Default"] = $"Data Source={folder}/platform.db",
            ["Platform:Folder"] = folder
        }).Build();
        var application = await AbpApplicationFactory.CreateAsync<TModule>(options =>
            options.Services.ReplaceConfiguration(configuration));
        await application.InitializeAsync();
        return application;
    }
}
