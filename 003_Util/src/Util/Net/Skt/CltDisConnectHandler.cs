namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// 客户端断开连接之后的操作
    /// </summary>
    /// <param name="cltInfo">客户端信息</param>
    public delegate void CltDisConnectHandler(CltInfo cltInfo);
}
