// Stand-in for ABP's IPermissionDefinitionContext.
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionDefinitionContext
{
    /// <summary>
    /// Only AddGroup is declared here; ABP's interface also offers GetGroup, RemoveGroup and
    /// GetPermissionOrNull.
    /// </summary>
    PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);
}
