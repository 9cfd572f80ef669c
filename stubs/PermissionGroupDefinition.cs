// Stand-in for ABP's PermissionGroupDefinition.
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

/// <summary>
/// Only DisplayName is kept; ABP's group also has its Name and permissions.
/// </summary>
public class PermissionGroupDefinition
{
    public LocalizableString DisplayName { get; set; }
}
