/*
 * Upload input carrying the file as a raw byte array.
 */
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.Blobs;

public class UploadStreamInputDto: BaseUploadInputDto
{
    public byte[] File { get; set; }
}
