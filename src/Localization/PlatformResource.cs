namespace IxvoLio.Abp.Platform.Localization;

/// <summary>
/// The module's localization resource, with its texts in PlatformResource.resx beside it.
/// </summary>
public class PlatformResource
{
}
