/*
 * A TCP client that sends and receives text messages, each ending with the "<EOF>" marker. Connect
 * needs SvrAddr and SvrPort set first. It resolves the host, tries each address in turn and starts
 * the receive loop on the first connection that succeeds. ReceiveCallback decodes incoming bytes
 * with a decoder kept across reads, appends them to CltInfo.ReceiveMsg, and raises
 * EvtReceiveSvrMsg once per complete message. It keeps any unfinished tail and then posts the next
 * receive. Send errors, receive errors and a zero-byte read raise EvtSvrClose and clear
 * IsConnected.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using BrireRa.Exce;

namespace BrireRa.Util.Net.Skt.Async
{
    /// <summary>
    /// 异步客户端
    /// </summary>
    public class AsyncClt
    {
        /// <summary>
        /// 接收服务端消息处理
        /// </summary>
        public event ReceiveMsgHandler EvtReceiveSvrMsg = null;

        /// <summary>
        /// 执行异常后处理
        /// </summary>
        public event ExecExceptionHandler EvtException = null;

        /// <summary>
        /// 服务器关闭处理
        /// </summary>
        public event SvrCloseHandler EvtSvrClose = null;


        private string srvAddr = null;

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string SvrAddr
        {
            get { return srvAddr; }
            set { srvAddr = value; }
        }

        /// <summary>
        /// Must be positive before Connect, which rejects zero or negative ports.
        /// </summary>
        private int srvPort = 0;

        /// <summary>
        /// 服务端口
        /// </summary>
        public int SvrPort
        {
            get { return srvPort; }
            set { srvPort = value; }
        }

        /// <summary>
        /// Holds the socket, the receive buffer and the text received so far. It is shared by
        /// Connect, Send and Receive, and passed as the async state to each receive callback.
        /// </summary>
        private CltInfo m_CltInfo = new CltInfo();

        /// <summary>
        /// 客户端信息
        /// </summary>
        public CltInfo CltInfo
        {
            get { return m_CltInfo; }
            private set { m_CltInfo = value; }
        }

        /// <summary>
        /// 接收解码器（保留跨两次接收的半个字符）
        /// </summary>
        private Decoder m_Decoder = SktSc.SktEncoding.GetDecoder();

        private bool isConnected = false;

        /// <summary>
        /// 是否连接着
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
            private set { isConnected = value; }
        }

        /// <summary>
        /// 连接到服务器
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(this.SvrAddr) || this.SvrPort <= 0)
            {
                throw new SktException("请先设定服务器的地址或者端口！");
            }
            // Each Connect creates a new IPv4 stream socket. An IPv6 address from DNS fails to
            // connect and is passed over by the empty catch.
            this.CltInfo.WorkSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPHostEntry hostEntry = Dns.GetHostEntry(this.SvrAddr);
            IPAddress[] addresses = hostEntry.AddressList;
            bool isValid = false;
            foreach (IPAddress address in addresses)
            {
                IPEndPoint ipEndPoint = new IPEndPoint(address, this.SvrPort);
                try
                {
                    this.CltInfo.WorkSocket.Connect(ipEndPoint);
                    if (this.CltInfo.WorkSocket.Connected)
                    {
                        isValid = true;
                        this.IsConnected = true;
                        // Starts the receive loop on the first connected address; later addresses
                        // are not tried.
                        this.Receive();
                        break;
                    }
                }
                catch
                { }
            }
            if (!isValid)
            {
                // Reached only when no address connected; the unused socket is closed before the
                // exception is thrown.
                this.CltInfo.WorkSocket.Close();
                throw new SktException("无可用的服务器连接！");
            }
        }

        /// <summary>
        /// 断开服务
        /// </summary>
        public void DisConnect()
        {
            // Shutdown is called only on a connected socket, while Close runs for any existing
            // socket.
            if (this.CltInfo.WorkSocket != null && this.CltInfo.WorkSocket.Connected)
            {
                this.CltInfo.WorkSocket.Shutdown(SocketShutdown.Both);
            }
            if (this.CltInfo.WorkSocket != null)
            {
                this.CltInfo.WorkSocket.Close();
            }
            this.IsConnected = false;
        }

        /// <summary>
        /// 接收消息
        /// </summary>
        public void Receive()
        {
            if (this.CltInfo.WorkSocket != null && this.CltInfo.WorkSocket.Connected)
            {
                try
                {
                    // Reads up to SktSc.ReceiveBufferLength bytes into the shared buffer. The
                    // callback receives CltInfo, and each successful read posts the next one.
                    this.CltInfo.WorkSocket.BeginReceive(this.CltInfo.ReceiveBuffer, 0, SktSc.ReceiveBufferLength, SocketFlags.None, new AsyncCallback(ReceiveCallback), this.CltInfo);
                }
                catch (Exception ex)
                {
                    if (this.EvtSvrClose != null)
                    {
                        this.EvtSvrClose(ex);
                    }
                    this.IsConnected = false;
                }
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                CltInfo cltInfo = (CltInfo)ar.AsyncState;
                Socket workSocket = cltInfo.WorkSocket;
                if (workSocket != null && workSocket.Connected)
                {
                    // A read of zero bytes means the server closed its side.
                    int len = workSocket.EndReceive(ar);
                    if (len > 0)
                    {
                        char[] dataChars = new char[SktSc.SktEncoding.GetMaxCharCount(len)];
                        // The Decoder is kept between reads, so a multi-byte character split
                        // across two reads is completed on the next one.
                        string strData = new string(dataChars, 0, m_Decoder.GetChars(cltInfo.ReceiveBuffer, 0, len, dataChars, 0));
                        cltInfo.ReceiveMsg.Append(strData);
                        string strMsg = cltInfo.ReceiveMsg.ToString();
                        // Everything before the last marker is complete. Example: "a<EOF>b<EOF>c"
                        // gives index 7, so "a" and "b" are raised and "c" is kept for the next
                        // read.
                        int eofIndex = strMsg.LastIndexOf("<EOF>", StringComparison.Ordinal);
                        if (eofIndex >= 0)
                        {
                            if (this.EvtReceiveSvrMsg != null)
                            {
                                foreach (string msg in strMsg.Substring(0, eofIndex).Split(new string[] { "<EOF>" }, StringSplitOptions.None))
                                {
                                    this.EvtReceiveSvrMsg(cltInfo, msg);
                                }
                            }
                            //保留最后一个结束标记之后未完的消息
                            cltInfo.ReceiveMsg = new StringBuilder(strMsg.Substring(eofIndex + "<EOF>".Length));
                        }

                        // The next read is posted only after a read that returned data.
                        this.Receive();
                    }
                    else
                    {
                        if (this.EvtSvrClose != null)
                        {
                            this.EvtSvrClose(new SktException("通信Socket已Shutdown"));
                        }
                        this.IsConnected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.EvtSvrClose != null)
                {
                    this.EvtSvrClose(ex);
                }
                this.IsConnected = false;
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="data">数据</param>
        public void Send(string data)
        {
            // The marker is appended to every message, so text that itself contains "<EOF>"
            // arrives as separate messages.
            byte[] buffer = SktSc.SktEncoding.GetBytes(data + "<EOF>");
            // When the socket is missing or not connected, Send does nothing and raises no event.
            if (this.CltInfo.WorkSocket != null && this.CltInfo.WorkSocket.Connected)
            {
                try
                {
                    this.CltInfo.WorkSocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(SendCallback), this.CltInfo.WorkSocket);

                }
                catch (Exception ex)
                {
                    if (this.EvtSvrClose != null)
                    {
                        this.EvtSvrClose(ex);
                    }
                    this.IsConnected = false;
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            // The send callback receives the socket itself, not CltInfo.
            Socket sck = (Socket)ar.AsyncState;
            if (sck != null && sck.Connected)
            {
                try
                {
                    int bytesSent = sck.EndSend(ar);
                }
                catch (Exception ex)
                {
                    if (this.EvtSvrClose != null)
                    {
                        this.EvtSvrClose(ex);
                    }
                    this.IsConnected = false;
                }
            }
        }

        /// <summary>
        /// 执行异常后处理
        /// </summary>
        /// <param name="ex">异常信息</param>
        protected void ExecException(Exception ex)
        {
            if (this.EvtException != null)
            {
                EvtException(ex);
            }
        }
    }
}
