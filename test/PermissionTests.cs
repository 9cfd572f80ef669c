using System.Threading.Tasks;
using IxvoLio.Abp.Platform.Permissions;
using Microsoft.Extensions.Localization;
using Volo.Abp.Authorization.Permissions;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class PermissionTests
{
    [Fact]
    public async Task DefinesTheLocalizedPlatformGroup()
    {
        var context = new PermissionDefinitionContext();
        new PlatformPermissionDefinitionProvider().Define(context);

        var factory = await TestApplication.GetAsync<IStringLocalizerFactory>();
        // This expects the first group's display name to localize through the module's resources
        // to this text.
        Assert.Equal("平台管理", context.Groups[PlatformPermissions.GetAll()[0]].DisplayName.Localize(factory).Value);
    }
}
