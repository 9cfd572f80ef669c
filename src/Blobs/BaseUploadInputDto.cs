using System;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Shared upload options, where MaxWidth and MaxHeight are used for resizing when ThumbnailImage is
/// 1.
/// </summary>
public class BaseUploadInputDto
{
    /// <summary>
    /// 参数为1查询图像宽高缩放
    /// </summary>
    public int ThumbnailImage { get; set; }

    /// <summary>
    /// 缩放宽度
    /// </summary>
    public int MaxWidth { get; set; }

    /// <summary>
    /// 缩放高度
    /// </summary>
    public int MaxHeight { get; set; }

    /// <summary>
    /// 文件保存的key
    /// </summary>
    public string ProviderKey { get; set; }

    /// <summary>
    /// 保存容器
    /// </summary>
    public string ProviderName { get; set; }

    /// <summary>
    /// 文件夹路径
    /// </summary>
    public string FolderPath { get; set; }

    /// <summary>
    /// 关联绑定租户Id
    /// </summary>
    public Guid? UserId { get; set; }
    
    /// <summary>
    /// 文件名
    /// </summary>
    public string FileName { get; set; }
}
