/*
 * Runs a blocking TCP client that sends text messages ending in an <EOF> marker and splits
 * received text back into messages. Connect opens CltInfo.WorkSocket to the first reachable
 * address of SvrAddr, after which Send and Receive act on that socket. Each Receive call reads
 * until at least one full message has arrived, then returns. Read or send failures and a
 * server-side close are reported through EvtSvrClose and clear IsConnected, while DisConnect shuts
 * the socket down and closes it.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;

using BrireRa.Exce;

namespace BrireRa.Util.Net.Skt.Sync
{

    /// <summary>
    /// 客户端
    /// </summary>
    public class SyncClt
    {

        /// <summary>
        /// 接收来自服务器端的消息
        /// </summary>
        public event ReceiveMsgHandler EvtReceiveSvrMsg = null;

        /// <summary>
        /// 异常触发器
        /// </summary>
        public event ExecExceptionHandler EvtException = null;

        /// <summary>
        /// 服务器关闭触发器
        /// </summary>
        public event SvrCloseHandler EvtSvrClose = null;

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string SvrAddr { get; set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        public int SvrPort { get; set; }

        /// <summary>
        /// 客户端信息
        /// </summary>
        public CltInfo CltInfo
        {

            get { return m_CltInfo; }
            private set { m_CltInfo = value; }

        }

        private CltInfo m_CltInfo = new CltInfo();

        /// <summary>
        /// 接收解码器（保留跨两次接收的半个字符）
        /// </summary>
        private Decoder m_Decoder = SktSc.SktEncoding.GetDecoder();

        /// <summary>
        /// 客户端是否已经连接
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// 连接服务器
        /// </summary>
        public void Connect()
        {
            // The address and a positive port must be set first. Each call creates a new socket,
            // which replaces any earlier one held in CltInfo.
            if (string.IsNullOrEmpty(SvrAddr) || SvrPort <= 0)
            {
                throw new SktException("请先设定服务器的地址或者端口！");
            }

            // InterNetwork makes this an IPv4 socket, so only IPv4 entries from the DNS result can
            // connect.
            CltInfo.WorkSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPHostEntry svrHostEntry = Dns.GetHostEntry(SvrAddr);

            IPAddress[] svrIpAddrArr = svrHostEntry.AddressList;

            bool isConnectSucc = false;

            // Addresses are tried in DNS order. Any connect failure is swallowed and the next
            // address is tried, and the first success sets IsConnected.
            foreach (IPAddress svrIpAddr in svrIpAddrArr)
            {

                IPEndPoint svrIpEnd = new IPEndPoint(svrIpAddr, SvrPort);

                try
                {

                    CltInfo.WorkSocket.Connect(svrIpEnd);

                    if (CltInfo.WorkSocket.Connected)
                    {
                        isConnectSucc = true;
                        IsConnected = true;
                        break;
                    }

                }
                catch
                {
                    continue;
                }

            }

            // When no address accepts, the socket is closed before the exception is thrown.
            if (!isConnectSucc)
            {
                CltInfo.WorkSocket.Close();

                throw new SktException("无可用的服务器连接！");
            }

        }

        /// <summary>
        /// 断开与服务器的连接
        /// </summary>
        public void DisConnect()
        {

            // Shutdown is called only on a connected socket, because it throws otherwise. Close
            // runs whenever a socket exists, and a later Connect builds a fresh socket.
            if (CltInfo.WorkSocket != null && CltInfo.WorkSocket.Connected)
            {
                CltInfo.WorkSocket.Shutdown(SocketShutdown.Both);
            }

            if (CltInfo.WorkSocket != null)
            {
                CltInfo.WorkSocket.Close();
            }

            IsConnected = false;

        }

        /// <summary>
        ///  阻塞方法，接收服务器返回的信息
        /// </summary>
        public void Receive()
        {

            if (CltInfo.WorkSocket != null && CltInfo.WorkSocket.Connected)
            {
                try
                {

                    int bytes = 0;

                    while (true)
                    {

                        // Each read fills CltInfo.ReceiveBuffer from offset 0 with up to
                        // SktSc.ReceiveBufferLength bytes, blocking until data arrives or the
                        // connection closes.
                        bytes = CltInfo.WorkSocket.Receive(CltInfo.ReceiveBuffer, 0, SktSc.ReceiveBufferLength, SocketFlags.None);

                        if (bytes > 0)
                        {

                            // The stateful decoder holds back a trailing partial multibyte
                            // character until the next read, so text split across reads decodes
                            // correctly. GetMaxCharCount sizes the array for the worst case.
                            char[] readChars = new char[SktSc.SktEncoding.GetMaxCharCount(bytes)];

                            string readData = new string(readChars, 0, m_Decoder.GetChars(CltInfo.ReceiveBuffer, 0, bytes, readChars, 0));

                            CltInfo.ReceiveMsg.Append(readData);

                            string receiveData = CltInfo.ReceiveMsg.ToString();

                            // Searching for the last marker handles several messages in one read.
                            // For text a<EOF>b<EOF>c, the part before the last marker is a<EOF>b,
                            // which splits into a and b for two events, and c stays buffered.
                            int eofIndex = receiveData.LastIndexOf("<EOF>", StringComparison.Ordinal);

                            // Without a marker the loop keeps reading, so a call returns only
                            // after a full message, a close or an error.
                            if (eofIndex >= 0)
                            {

                                if (EvtReceiveSvrMsg != null)
                                {
                                    foreach (string msg in receiveData.Substring(0, eofIndex).Split(new string[] { "<EOF>" }, StringSplitOptions.None))
                                    {
                                        EvtReceiveSvrMsg(CltInfo, msg);
                                    }
                                }

                                //保留最后一个结束标记之后未完的消息
                                CltInfo.ReceiveMsg = new StringBuilder(receiveData.Substring(eofIndex + "<EOF>".Length));

                                break;

                            }

                        }

                        else
                        {

                            // A zero-byte read means the server has finished sending. The close
                            // event receives a new SktException, and the socket is not closed
                            // here.
                            if (EvtSvrClose != null)
                            {
                                EvtSvrClose(new SktException("通信Socket已Shutdown"));
                            }

                            IsConnected = false;

                            break;

                        }

                    }
                }
                catch (Exception ex)
                {

                    // Read errors are raised through EvtSvrClose, not EvtException.
                    if (EvtSvrClose != null)
                    {
                        EvtSvrClose(ex);
                    }

                    IsConnected = false;
                    return;

                }


            }

        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">数据</param>
        public void Send(string data)
        {

            // Every message gets the <EOF> suffix that Receive splits on. When the socket is
            // absent or disconnected, nothing is sent and no error is raised.
            byte[] byteArr = SktSc.SktEncoding.GetBytes(data + "<EOF>");

            if (CltInfo.WorkSocket != null && CltInfo.WorkSocket.Connected)
            {
                try
                {

                    CltInfo.WorkSocket.Send(byteArr);

                }
                catch (Exception ex)
                {

                    if (EvtSvrClose != null)
                    {
                        EvtSvrClose(ex);
                    }

                    IsConnected = false;

                    return;

                }

            }

        }

        /// <summary>
        /// 触发异常事件
        /// </summary>
        /// <param name="ex">异常信息</param>
        protected void ExecException(Exception ex)
        {

            // Raises EvtException only when a handler is attached; otherwise the exception is
            // dropped.
            if (EvtException != null)
            {
                EvtException(ex);
            }

        }

    }

}
