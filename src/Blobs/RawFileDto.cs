using System;
using JetBrains.Annotations;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Returned by the file fetches, with the metadata together with the raw bytes.
/// </summary>
public class RawFileDto
{
    /// <summary>
    /// 文件基本信息
    /// </summary>
    [NotNull]
    public BlobFileDto Info { get; set; }

    /// <summary>
    /// 文件字节码
    /// </summary>
    [NotNull]
    public byte[] Bytes { get; set; }

    /// <summary>
    /// 是否为图片
    /// </summary>
    public bool IsImage { get; set; }

    /// <summary>
    /// Counts a null array and a zero-length array as empty alike.
    /// </summary>
    public bool IsFileEmpty => Bytes == null || Bytes.Length == 0;

    /// <summary>
    /// 空的文件
    /// </summary>
    /// <returns></returns>
    public static RawFileDto EmptyResult()
    {
        // Info stays null here despite the NotNull mark, so callers should check IsFileEmpty
        // before reading Info.
        return new RawFileDto { Bytes = Array.Empty<byte>() };
    }
}
