using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using System.Collections.Generic;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Stores and fetches files and their metadata, where each fetch returns a RawFileDto with both the
/// information and the bytes.
/// </summary>
public interface IBlobFileAppService : IApplicationService
{
    /// <summary>
    /// 新增文件
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<BlobFileDto> CreateAsync(CreateBlobFileDto input);

    /// <summary>
    /// 上传
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<BlobFileDto> UploadFileAsync(UploadFileInputDto input);

    /// <summary>
    /// 上传 Json转为开发者最规范的流方式
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<BlobFileDto> UploadFileAsync(UploadStreamInputDto input);

    /// <summary>
    /// 获取文件
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<RawFileDto> GetFileAsync(Guid id);

    /// <summary>
    /// 获取文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    Task<RawFileDto> GetFileAsync(string filePath);
    
    /// <summary>
    /// 获取文件
    /// </summary>
    /// <param name="providerKey"></param>
    /// <returns></returns>
    Task<RawFileDto> GetFileAsync(string providerName, string providerKey);
    /// <summary>
    ///     获取文件
    /// </summary>
    /// <returns></returns>
    Task<PagedResultDto<BlobFileDto>> GetFileListAsync(BlobFileListDto input);

    /// <summary>
    /// 文件重命名
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<BlobFileDto> ReNameFileAsync(Guid id, BlobFileReNameDto input);

    /// <summary>
    /// 根据Ids获取文件信息
    /// </summary>
    /// <param name="ids"></param>
    /// <returns></returns>
    public Task<List<BlobFileDto>> GetInfoByIdsAsync(List<Guid> ids);
}
