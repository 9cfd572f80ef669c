/*
 * An empty class whose Type alone can serve, for example as a localization key.
 */
namespace IxvoLio.Abp.Platform.Localization;

public class PlatformResource
{
}
