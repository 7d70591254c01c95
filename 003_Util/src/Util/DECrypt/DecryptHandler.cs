namespace BrireRa.Util.DECrypt
{
    /// <summary>
    /// 解密的方法定义
    /// </summary>
    /// <param name="encryptValue"></param>
    /// <returns></returns>
    public delegate string DecryptHandler(string encryptValue);
}
