/*
 * Single code creation input: the update fields plus an optional parent id.
 */
using Volo.Abp.Application.Dtos;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.SysCodes;

public class CreateSysCodeDto : UpdateSysCodeDto
{
    public virtual long? ParentId { get; set; }
}
