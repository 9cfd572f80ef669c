// Stand-in for ABP's LocalizableString.
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class LocalizableString
{
    /// <summary>
    /// Set by init here; ABP sets these only through its constructor.
    /// </summary>
    public Type ResourceType { get; init; }

    public string Name { get; init; }

    /// <summary>
    /// A null name is accepted here; ABP's constructor rejects it.
    /// </summary>
    public static LocalizableString Create<TResource>(string name) => new() { ResourceType = typeof(TResource), Name = name };

    public LocalizedString Localize(IStringLocalizerFactory factory) => factory.Create(ResourceType)[Name];
}
