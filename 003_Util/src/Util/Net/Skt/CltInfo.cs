/*
 * Holds the state for one client socket connection. That is its socket, a receive buffer of
 * SktSc.ReceiveBufferLength bytes made once per client, and the text received so far for a message
 * that is not yet complete.
 */
using System.Net.Sockets;
using System.Text;

namespace BrireRa.Util.Net.Skt
{
    /// <summary>
    /// 客户端信息
    /// </summary>
    public class CltInfo
    {
        private Socket m_WorkSocket;

        /// <summary>
        /// There is no setter, so the same array is reused for every receive on this client.
        /// </summary>
        private byte[] m_ReceiveBuffer = new byte[SktSc.ReceiveBufferLength];

        private StringBuilder m_ReceiveMsg = new StringBuilder();

        /// <summary>
        /// 通信Socket
        /// </summary>
        public Socket WorkSocket
        {
            get { return m_WorkSocket; }
            set { m_WorkSocket = value; }
        }

        /// <summary>
        /// 接收缓冲区
        /// </summary>
        public byte[] ReceiveBuffer
        {
            get { return m_ReceiveBuffer; }
        }

        /// <summary>
        /// 已接收但未结束的消息
        /// </summary>
        public StringBuilder ReceiveMsg
        {
            get { return m_ReceiveMsg; }
            set { m_ReceiveMsg = value; }
        }
    }
}
