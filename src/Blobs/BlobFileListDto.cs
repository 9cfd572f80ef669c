/*
 * Paged request for the file list, adding file name, provider name and user filters.
 */
using System;
using Volo.Abp.Application.Dtos;
using System.ComponentModel.DataAnnotations;

namespace IxvoLio.Abp.Platform.Blobs;

public class BlobFileListDto : PagedResultRequestDto
{
    public string FileName { get; set; }
    public string ProviderName { get; set; }
    public Guid? UserId { get; set; }

}
