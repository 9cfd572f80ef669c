/*
 * Holds permission name constants; GetAll collects every public constant, including those in
 * nested classes, by reflection.
 */
using Volo.Abp.Reflection;

namespace IxvoLio.Abp.Platform.Permissions;

public class PlatformPermissions
{
    public const string GroupName = "Platform";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(PlatformPermissions));
    }
}
