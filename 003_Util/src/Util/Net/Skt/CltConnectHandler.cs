namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// 客户端连接成功之后的操作
    /// </summary>
    /// <param name="cltInfo">客户端信息</param>
    public delegate void CltConnectHandler(CltInfo cltInfo);
}
