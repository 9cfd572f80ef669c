using System;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Adds a metadata record directly from the caller's values, with no content upload.
/// </summary>
public class CreateBlobFileDto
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
