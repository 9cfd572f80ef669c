namespace IxvoLio.Abp.Platform.Encrypts;

/// <summary>
/// Success reports the result, so callers should check it before using Data.
/// </summary>
public class RsaEncryptOutputDto
{
    /// <summary>
    /// 是否操作成功
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    /// 加密/解密后的数据
    /// </summary>
    public string Data { get; set; }
}
