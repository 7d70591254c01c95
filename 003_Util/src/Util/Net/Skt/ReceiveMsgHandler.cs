namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// 接收到消息之后的操作
    /// </summary>
    /// <param name="cltInfo">接收到消息的客户端</param>
    /// <param name="receMsg">客户端发过来的消息</param>
    public delegate void ReceiveMsgHandler(CltInfo cltInfo, string receMsg);
}
