// Stand-in for Volo.Abp.Authorization.Permissions.PermissionGroupDefinition (package not served here).
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

public class PermissionGroupDefinition
{
    public string Name { get; set; }

    public LocalizableString DisplayName { get; set; }
}
