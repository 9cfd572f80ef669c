// Stand-in for ABP's permission host: keeps the groups that Define adds.
using System.Collections.Generic;
using Volo.Abp.Localization;

namespace Volo.Abp.Authorization.Permissions;

public class PermissionDefinitionContext : IPermissionDefinitionContext
{
    public Dictionary<string, PermissionGroupDefinition> Groups { get; } = new();

    public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
        => Groups[name] = new PermissionGroupDefinition { DisplayName = displayName };
}
