/*
 * Application service contract for RSA text operations; both methods take data plus a key size and
 * return a success flag with the output text.
 */
using System.Threading.Tasks;
using Volo.Abp.Application.Services;

namespace IxvoLio.Abp.Platform.Encrypts;

public interface IRsaAppService : IApplicationService
{
    /// <summary>
    /// 私钥解密
    /// </summary>
    /// <returns></returns>
    Task<RsaEncryptOutputDto> RsaDecryptAsync(RsaEncryptInputDto input);

    /// <summary>
    /// 公钥加密
    /// </summary>
    /// <returns></returns>
    Task<RsaEncryptOutputDto> RsaEncryptAsync(RsaEncryptInputDto input);
}
