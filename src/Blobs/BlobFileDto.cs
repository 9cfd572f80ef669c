using System;
using Volo.Abp.Application.Dtos;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Stored file metadata. ProviderName and ProviderKey point to the stored content, and FilePath is
/// another way to look the file up.
/// </summary>
public class BlobFileDto : FullAuditedEntityDto<Guid>
{
    /// <summary>
    /// 文件名
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    /// 文件路径
    /// </summary>
    public string FilePath { get; set; }

    /// <summary>
    /// 文件大小
    /// </summary>
    public long FileLength { get; set; }

    /// <summary>
    /// 文件类型
    /// </summary>
    public string FileType { get; set; }

    /// <summary>
    /// 文件HASH
    /// </summary>
    public string FileHash { get; set; }

    /// <summary>
    /// 文件保存的key
    /// </summary>
    public string ProviderKey { get; set; }

    /// <summary>
    /// 文件保存类型
    /// </summary>
    public string ProviderName { get; set; }

    /// <summary>
    /// 关联绑定租户Id
    /// </summary>
    public Guid? UserId { get; set; }
}
