/*
 * Upload input that adds the file, as remote stream content, to the base upload options.
 */
using Volo.Abp.Content;
using JetBrains.Annotations;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.Blobs;

public class UploadFileInputDto : BaseUploadInputDto
{
    [NotNull]
    public IRemoteStreamContent File { get; set; }
}
