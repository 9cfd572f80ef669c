/*
 * Round-trips a string with both supported ranges and checks that a wrong key, an unsupported
 * range and non-Base64 input all fail.
 */
using System.Threading.Tasks;
using IxvoLio.Abp.Platform.Encrypts;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class RsaAppServiceTests
{
    [Fact]
    public async Task EncryptsAndDecryptsAtEachSizeAndRefusesTheRest()
    {
        var service = await TestApplication.GetAsync<IRsaAppService>();
        foreach (var range in new[] { 512, 1024 })
        {
            var encrypted = await service.RsaEncryptAsync(new() { Data = "密文", Range = range });
            Assert.Equal("密文", (await service.RsaDecryptAsync(new() { Data = encrypted.Data, Range = range })).Data);
            // 1536 minus the range swaps 512 and 1024, so this decrypts with the other key.
            Assert.False((await service.RsaDecryptAsync(new() { Data = encrypted.Data, Range = 1536 - range })).Success);
        }
        // 256 is not a supported Range.
        Assert.False((await service.RsaEncryptAsync(new() { Data = "a", Range = 256 })).Success);
        Assert.False((await service.RsaDecryptAsync(new() { Data = "?", Range = 512 })).Success);
    }
}
