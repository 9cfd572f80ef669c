// Stand-in for Volo.Abp.Localization.LocalizableString (package not served here).
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class LocalizableString
{
    public Type ResourceType { get; private set; }

    public string Name { get; private set; }

    public static LocalizableString Create<TResource>(string name)
    {
        return new LocalizableString { ResourceType = typeof(TResource), Name = name };
    }

    public LocalizedString Localize(IStringLocalizerFactory factory)
    {
        return factory.Create(ResourceType)[Name];
    }
}
