/*
 * Output shape of a system code node, with full audit fields, a long key, tree links and display
 * data.
 */
using Volo.Abp.Auditing;
using Volo.Abp.Application.Dtos;

namespace IxvoLio.Abp.Platform.SysCodes;

public class SysCodeDto : FullAuditedEntityDto<long>
{
    public virtual string StandardCode { get; set; }

    public string TopStandardCode { get; set; }

    public virtual string Code { get; set; }

    public virtual string Name { get; set; }

    public virtual bool IsSystem { get; set; }

    public virtual long? ParentId { get; set; }

    public virtual int SortIndex { get; set; }

    /// <summary>
    /// Flag starts at 1 when a DTO is created without setting it.
    /// </summary>
    public virtual int Flag { get; set; } = 1;

    public virtual string Remark { get; set; }

    public virtual bool HasChildren { get; set; }
}
