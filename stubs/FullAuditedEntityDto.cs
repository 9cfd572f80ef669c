// Stand-in for ABP's FullAuditedEntityDto: Id and CreationTime only.
using System;
using Volo.Abp.Auditing;

namespace Volo.Abp.Application.Dtos;

public class FullAuditedEntityDto<TKey> : IHasCreationTime
{
    public TKey Id { get; set; }

    public DateTime CreationTime { get; set; }
}
