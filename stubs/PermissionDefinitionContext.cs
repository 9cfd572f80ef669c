// Stand-in for the permission host of Volo.Abp.Authorization (package not served here): calls
// nothing itself, only keeps the groups that a provider's Define adds.
using System.Collections.Generic;
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

public class PermissionDefinitionContext : IPermissionDefinitionContext
{
    public Dictionary<string, PermissionGroupDefinition> Groups { get; } = new();

    public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
    {
        return Groups[name] = new PermissionGroupDefinition { Name = name, DisplayName = displayName };
    }
}
