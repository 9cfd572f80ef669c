/*
 * Rename request body holding only the new file name.
 */
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.Blobs;

public class BlobFileReNameDto
{
    /// <summary>
    /// 文件名
    /// </summary>
    public string FileName { get; set; }
}
