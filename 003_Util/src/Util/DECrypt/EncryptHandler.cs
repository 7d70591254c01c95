namespace BrireRa.Util.DECrypt
{
    /// <summary>
    /// 加密的方法定义
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public delegate string EncryptHandler(string value);
}
