/*
 * Runs the blob service on a fresh temporary folder and database. One test covers uploading,
 * renaming, fetching and listing; the other checks the thumbnail sizes of a blank 200×100 PNG.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IxvoLio.Abp.Platform.Blobs;
using SkiaSharp;
using Volo.Abp.Content;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class BlobFileAppServiceTests
{
    [Fact]
    public async Task StoresFetchesAndListsFiles()
    {
        var service = await TestApplication.GetAsync<IBlobFileAppService>();
        var file = await service.UploadFileAsync(new UploadStreamInputDto { File = new byte[] { 7 }, FileName = "a.b", FolderPath = "f", ProviderKey = "k" });
        await service.UploadFileAsync(new UploadFileInputDto { File = new RemoteStreamContent(new MemoryStream(new byte[2]), "c"), ProviderName = "p" });
        // file is the entity tracked by the service's context, so the rename shows in it, while
        // FileType keeps .b from a.b.
        await service.ReNameFileAsync(file.Id, new() { FileName = "z.b" });

        Assert.Equal(("f/z.b", ".b", "default", "89e74e640b8c46257a29de0616794d5d"), (file.FilePath, file.FileType, file.ProviderName, file.FileHash));
        // An empty ProviderName was stored as default.
        Assert.Equal(new byte[] { 7 }, (await service.GetFileAsync("default", "k")).Bytes);
        Assert.Equal("c", (await service.GetFileListAsync(new() { ProviderName = "p" })).Items[0].FileName);
        // Without a FolderPath, the FilePath is the file name c.
        Assert.Equal(2, (await service.GetFileAsync("c")).Info.FileLength);
        Assert.True((await service.GetFileAsync(Guid.NewGuid())).IsFileEmpty);
    }

    [Fact]
    public async Task ScalesImagesDownToFitTheBounds()
    {
        var service = await TestApplication.GetAsync<IBlobFileAppService>();
        var png = SKImage.FromBitmap(new SKBitmap(200, 100)).Encode(SKEncodedImageFormat.Png, 100).ToArray();
        foreach (var (maxWidth, maxHeight, width) in new[] { (50, 0, 50), (100, 20, 40), (400, 400, 200) })
        {
            var file = await service.UploadFileAsync(new UploadStreamInputDto { File = png, ThumbnailImage = 1, MaxWidth = maxWidth, MaxHeight = maxHeight });
            var stored = SKBitmap.Decode((await service.GetFileAsync(file.Id)).Bytes);
            // (50,0) gives 50×25, (100,20) gives 40×20, and (400,400) keeps 200×100 because images
            // are never enlarged.
            Assert.Equal((width, width / 2), (stored.Width, stored.Height));
        }
    }
}
