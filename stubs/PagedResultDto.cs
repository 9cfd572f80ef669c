// Stand-in for Volo.Abp.Application.Dtos.PagedResultDto (package not served here).
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T>
{
    public long TotalCount { get; set; }

    public IReadOnlyList<T> Items { get; set; }
}
