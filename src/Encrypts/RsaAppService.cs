/*
 * Encrypts or decrypts a UTF-8 string with an RSA key chosen by the input's Range. Both public
 * methods go through RunAsync, which finds or creates the key file and turns failures into an
 * output without Success.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.Platform.Encrypts;

/// <summary>
/// Keeps each key pair as a PEM file in the folder of the setting Platform:Folder, made when first needed.
/// </summary>
public class RsaAppService : IRsaAppService, ITransientDependency
{
    private readonly string _folder;

    public RsaAppService(IConfiguration configuration)
    {
        _folder = configuration["Platform:Folder"];
    }

    public Task<RsaEncryptOutputDto> RsaDecryptAsync(RsaEncryptInputDto input)
        => RunAsync(input, rsa => Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(input.Data), RSAEncryptionPadding.Pkcs1)));

    public Task<RsaEncryptOutputDto> RsaEncryptAsync(RsaEncryptInputDto input)
        => RunAsync(input, rsa => Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(input.Data), RSAEncryptionPadding.Pkcs1)));

    private async Task<RsaEncryptOutputDto> RunAsync(RsaEncryptInputDto input, Func<RSA, string> work)
    {
        // Range 512 selects rsa2048.pem and 1024 selects rsa4096.pem; any other value returns an
        // empty output before any file is touched.
        var bits = input.Range switch { 512 => 2048, 1024 => 4096, _ => 0 };
        var path = Path.Combine(_folder, $"rsa{bits}.pem");
        if (bits == 0)
        {
            return new RsaEncryptOutputDto();
        }
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(_folder);
            // The private key PEM also holds the public key, so one file serves both directions.
            await File.WriteAllTextAsync(path, RSA.Create(bits).ExportRSAPrivateKeyPem());
        }
        using var rsa = RSA.Create();
        rsa.ImportFromPem(await File.ReadAllTextAsync(path));
        try
        {
            // With PKCS#1 v1.5 padding, a 2048-bit key encrypts at most 245 bytes; longer data
            // throws and ends in the catch.
            return new RsaEncryptOutputDto { Success = true, Data = work(rsa) };
        }
        catch (Exception e) when (e is CryptographicException or FormatException or ArgumentException)
        {
            // Covers bad Base64, ciphertext made with another key, and null Data.
            return new RsaEncryptOutputDto();
        }
    }
}
