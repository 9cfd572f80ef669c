/*
 * Batch creation request placing several code names under one optional parent.
 */
using Volo.Abp.Application.Dtos;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.SysCodes;

public class CreateManySysCodeDto
{
    public virtual long? ParentId { get; set; }

    public List<string> Names { get; set; }
}
