// Stand-in for Volo.Abp.Authorization.Permissions.IPermissionDefinitionContext (package not served here).
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionDefinitionContext
{
    PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);
}
