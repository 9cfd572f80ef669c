// Stand-in for Volo.Abp.Auditing.IHasCreationTime (package not served here).
using System;

namespace Volo.Abp.Auditing;

public interface IHasCreationTime
{
    DateTime CreationTime { get; }
}
