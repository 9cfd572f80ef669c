/*
 * Constant names for the platform remote service and its module.
 */
namespace IxvoLio.Abp.Platform;

public class PlatformRemoteServiceConsts
{
    public const string RemoteServiceName = "PlatformService";

    /// <summary>
    /// 模块名称
    /// </summary>
    public const string ModuleName = "Platform";
}
