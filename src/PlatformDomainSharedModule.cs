using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Platform;

/// <summary>
/// Registers the module's localization, whose texts are in Localization/PlatformResource.resx.
/// </summary>
public class PlatformDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddLocalization();
    }
}
