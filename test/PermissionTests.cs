using System.Threading.Tasks;
using IxvoLio.Abp.Platform.Permissions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Authorization.Permissions;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class PermissionTests
{
    [Fact]
    public async Task DefinesTheLocalizedPlatformGroup()
    {
        using var application = await TestApplication.StartAsync<PlatformApplicationContractsModule>();
        var context = new PermissionDefinitionContext();

        new PlatformPermissionDefinitionProvider().Define(context);

        Assert.Equal(new[] { "Platform" }, PlatformPermissions.GetAll());
        var factory = application.ServiceProvider.GetRequiredService<IStringLocalizerFactory>();
        Assert.Equal("平台管理", context.Groups["Platform"].DisplayName.Localize(factory).Value);
    }
}
