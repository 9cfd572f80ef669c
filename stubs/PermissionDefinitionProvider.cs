// Stand-in for ABP's PermissionDefinitionProvider.
namespace Volo.Abp.Authorization.Permissions;

/// <summary>
/// ABP's class also has virtual PreDefine and PostDefine; only Define is here.
/// </summary>
public abstract class PermissionDefinitionProvider
{
    public abstract void Define(IPermissionDefinitionContext context);
}
