/*
 * Registers the platform permission group with ABP, giving it a display name localized through the
 * platform resource.
 */
using Volo.Abp.Localization;
using Volo.Abp.Authorization.Permissions;
using IxvoLio.Abp.Platform.Localization;

namespace IxvoLio.Abp.Platform.Permissions;

public class PlatformPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        // Only the group is added; no individual permissions are defined under it.
        context.AddGroup(PlatformPermissions.GroupName,L("Permission:Platform"));
    }

    /// <summary>
    /// Builds a localizable string keyed by name in the platform resource.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<PlatformResource>(name);
    }
}
