// Stand-in for ABP's PagedResultDto.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T>
{
    public long TotalCount { get; set; }

    /// <summary>
    /// Items stays null until set here; ABP's getter returns a new empty list instead.
    /// </summary>
    public IReadOnlyList<T> Items { get; set; }
}
