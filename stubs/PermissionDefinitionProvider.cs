// Stand-in for Volo.Abp.Authorization.Permissions.PermissionDefinitionProvider (package not served here).
namespace Volo.Abp.Authorization.Permissions;

public abstract class PermissionDefinitionProvider
{
    public abstract void Define(IPermissionDefinitionContext context);
}
