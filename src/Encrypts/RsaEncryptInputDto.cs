namespace IxvoLio.Abp.Platform.Encrypts;

/// <summary>
/// Range sets the key size, where 512 means 2048 bits and 1024 means 4096 bits.
/// </summary>
public class RsaEncryptInputDto
{
    /// <summary>
    /// 原始数据
    /// </summary>
    public string Data { get; set; }

    /// <summary>
    /// 长度 512为2048位，1024为4096位
    /// </summary>
    public int Range { get; set; }
}
