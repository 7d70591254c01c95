using System.Text;

namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// Socket通信常量类(消息以"&lt;EOF&gt;"结尾)
    /// </summary>
    public static class SktSc
    {
        /// <summary>
        /// 接收缓冲区长度
        /// </summary>
        public const int ReceiveBufferLength = 1024;

        /// <summary>
        /// 通信编码
        /// </summary>
        public static readonly Encoding SktEncoding = Encoding.UTF8;
    }
}
