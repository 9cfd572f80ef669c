/*
 * Editable code fields; Code and ParentId are absent, so updates through this type cannot change
 * them.
 */
using Volo.Abp.Application.Dtos;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.SysCodes;

public class UpdateSysCodeDto
{
    public virtual string StandardCode { get; set; }

    public virtual string Name { get; set; }

    public virtual bool IsSystem { get; set; }

    public virtual int SortIndex { get; set; }

    /// <summary>
    /// Defaults to 1 when unset.
    /// </summary>
    public virtual int Flag { get; set; } = 1;

    public virtual string Remark { get; set; }
}
