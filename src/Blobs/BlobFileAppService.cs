/*
 * Stores uploads as bytes on disk plus a BlobFileDto row. Both upload methods end in SaveAsync,
 * which may shrink images, derives the metadata, writes the bytes and then adds the row through
 * CreateAsync. Reads choose the newest row matching an id, a path or a provider pair and load the
 * bytes that row points to. Listing, renaming and id lookups touch only rows, so a rename never
 * moves the file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using SkiaSharp;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.Platform.Blobs;

/// <summary>
/// Keeps each content as the file ProviderName/ProviderKey in the folder of the setting Platform:Folder.
/// </summary>
public class BlobFileAppService : IBlobFileAppService, ITransientDependency
{
    private readonly PlatformDbContext _dbContext;
    private readonly string _folder;

    public BlobFileAppService(PlatformDbContext dbContext, IConfiguration configuration)
    {
        _dbContext = dbContext;
        _folder = configuration["Platform:Folder"];
    }

    public async Task<BlobFileDto> CreateAsync(CreateBlobFileDto input)
    {
        // The JSON round trip copies properties by matching name into a new entity.
        var file = JsonSerializer.Deserialize<BlobFileDto>(JsonSerializer.Serialize(input));
        file.CreationTime = DateTime.Now;
        _dbContext.BlobFiles.Add(file);
        await _dbContext.SaveChangesAsync();
        // The returned object is the entity this context tracks, so later changes made through the
        // same context show in it.
        return file;
    }

    public async Task<BlobFileDto> UploadFileAsync(UploadFileInputDto input)
    {
        using var content = new MemoryStream();
        await input.File.GetStream().CopyToAsync(content);
        // The whole stream is buffered in memory; an empty FileName falls back to the uploaded
        // file's own name.
        return await SaveAsync(input, content.ToArray(), string.IsNullOrEmpty(input.FileName) ? input.File.FileName : input.FileName);
    }

    public Task<BlobFileDto> UploadFileAsync(UploadStreamInputDto input) => SaveAsync(input, input.File, input.FileName);

    public Task<RawFileDto> GetFileAsync(Guid id) => ReadAsync(x => x.Id == id);

    public Task<RawFileDto> GetFileAsync(string filePath) => ReadAsync(x => x.FilePath == filePath);

    public Task<RawFileDto> GetFileAsync(string providerName, string providerKey)
        => ReadAsync(x => x.ProviderName == providerName && x.ProviderKey == providerKey);

    public async Task<PagedResultDto<BlobFileDto>> GetFileListAsync(BlobFileListDto input)
    {
        var query = _dbContext.BlobFiles.Where(x => (string.IsNullOrEmpty(input.FileName) || x.FileName.Contains(input.FileName))
            && (string.IsNullOrEmpty(input.ProviderName) || x.ProviderName == input.ProviderName)
            && (input.UserId == null || x.UserId == input.UserId));
        // TotalCount counts all matches before paging; items come newest first.
        return new PagedResultDto<BlobFileDto>
        {
            TotalCount = await query.CountAsync(),
            Items = await query.OrderByDescending(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync()
        };
    }

    public async Task<BlobFileDto> ReNameFileAsync(Guid id, BlobFileReNameDto input)
    {
        var file = await _dbContext.BlobFiles.FindAsync(id) ?? throw new UserFriendlyException($"There is no file {id}.");
        // Keeps the folder part: f/a.b renamed to z.b gives f/z.b, and a path with no slash
        // becomes just the new name.
        file.FilePath = file.FilePath?[..(file.FilePath.LastIndexOf('/') + 1)] + input.FileName;
        file.FileName = input.FileName;
        await _dbContext.SaveChangesAsync();
        return file;
    }

    public Task<List<BlobFileDto>> GetInfoByIdsAsync(List<Guid> ids) => _dbContext.BlobFiles.Where(x => ids.Contains(x.Id)).ToListAsync();

    private async Task<BlobFileDto> SaveAsync(BaseUploadInputDto input, byte[] bytes, string fileName)
    {
        // Only a ThumbnailImage of 1 shrinks, and FileLength and FileHash then describe the stored
        // bytes.
        bytes = input.ThumbnailImage == 1 ? Thumbnail(bytes, input.MaxWidth, input.MaxHeight) : bytes;
        // FileType keeps the dot (.b), the hash is lowercase hex MD5, and an empty ProviderKey
        // becomes a new 32-digit Guid.
        var file = new CreateBlobFileDto
        {
            FileName = fileName, FilePath = string.IsNullOrEmpty(input.FolderPath) ? fileName : input.FolderPath + "/" + fileName,
            FileLength = bytes.Length, FileType = Path.GetExtension(fileName), FileHash = Convert.ToHexStringLower(MD5.HashData(bytes)),
            ProviderName = string.IsNullOrEmpty(input.ProviderName) ? "default" : input.ProviderName,
            ProviderKey = string.IsNullOrEmpty(input.ProviderKey) ? Guid.NewGuid().ToString("N") : input.ProviderKey,
            UserId = input.UserId
        };
        Directory.CreateDirectory(Path.Combine(_folder, file.ProviderName));
        // Saving under an existing provider and key overwrites those bytes while a new row is
        // added, so reads through either row see the latest content.
        await File.WriteAllBytesAsync(Path.Combine(_folder, file.ProviderName, file.ProviderKey), bytes);
        return await CreateAsync(file);
    }

    private async Task<RawFileDto> ReadAsync(System.Linq.Expressions.Expression<Func<BlobFileDto, bool>> filter)
    {
        // When several rows match, the newest by CreationTime wins.
        var file = await _dbContext.BlobFiles.Where(filter).OrderByDescending(x => x.CreationTime).FirstOrDefaultAsync();
        var path = Path.Combine(_folder, file?.ProviderName ?? "", file?.ProviderKey ?? "");
        // A row whose disk file is missing yields empty bytes.
        var bytes = File.Exists(path) ? await File.ReadAllBytesAsync(path) : Array.Empty<byte>();
        // IsImage is true when SkiaSharp finds a decoder for the bytes.
        using var codec = SKCodec.Create(SKData.CreateCopy(bytes));
        return file == null ? RawFileDto.EmptyResult() : new RawFileDto { Info = file, Bytes = bytes, IsImage = codec != null };
    }

    // Scales an image down, never up, to fit maxWidth by maxHeight, where 0 leaves that side free.
    private static byte[] Thumbnail(byte[] bytes, int maxWidth, int maxHeight)
    {
        // Bytes that SkiaSharp cannot decode are stored unchanged.
        using var codec = SKCodec.Create(SKData.CreateCopy(bytes));
        if (codec == null)
        {
            return bytes;
        }
        var (width, height) = (codec.Info.Width, codec.Info.Height);
        // For 200×100 with bounds of 100 by 20, the ratios 0.5 and 0.2 give 0.2, so the result is
        // 40×20; the outer Min caps the scale at 1.
        var scale = Math.Min(1, Math.Min(maxWidth > 0 ? (double)maxWidth / width : 1, maxHeight > 0 ? (double)maxHeight / height : 1));
        using var bitmap = SKBitmap.Decode(codec);
        // Sizes are truncated and kept at least 1 pixel.
        var size = new SKImageInfo(Math.Max(1, (int)(width * scale)), Math.Max(1, (int)(height * scale)));
        using var image = SKImage.FromBitmap(bitmap.Resize(size, new SKSamplingOptions(SKCubicResampler.Mitchell)));
        // The image is re-encoded in its own format at quality 90, even at scale 1; if encoding
        // yields null, the input bytes are kept.
        return image.Encode(codec.EncodedFormat, 90)?.ToArray() ?? bytes;
    }
}
