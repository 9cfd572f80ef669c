// Stand-in for ABP's IHasCreationTime.
using System;

namespace Volo.Abp.Auditing;

public interface IHasCreationTime
{
    DateTime CreationTime { get; }
}
