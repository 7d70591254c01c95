/*
 * Tests network helpers against servers started inside each test on the loopback interface.
 * StartEchoServer and the inline sender each listen on a free port, serve one client on a
 * background task and then stop, and the clients are pointed at that port. Messages end with
 * "<EOF>", and the clients are expected to raise EvtReceiveSvrMsg once per message with the
 * terminator removed. The email theory plays a minimal SMTP server on port 25 and returns the DATA
 * text for the assertions.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BrireRa.Exce;
using BrireRa.Util.General;
using BrireRa.Util.Net.Skt.Async;
using BrireRa.Util.Net.Skt.Sync;
using Xunit;

namespace BrireRa.Tests.Util
{
    /// <summary>
    /// EmailUtil 经本机 SMTP 监听发信；SyncClt/AsyncClt 与本机回显服务收发 "&lt;EOF&gt;" 结尾的消息
    /// </summary>
    public class NetTests
    {
        /// <summary>
        /// 本机回显服务：每收到一条 "&lt;EOF&gt;" 结尾的消息回 "echo:消息&lt;EOF&gt;"，客户端断开后停止
        /// </summary>
        private static int StartEchoServer()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // after Start, so no fixed port has to be free.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (Socket socket = listener.AcceptSocket())
                {
                    byte[] buffer = new byte[4096];
                    string text = string.Empty;
                    int count, end;
                    // Text is buffered until a terminator arrives, then one reply goes out per
                    // complete message. Skipping 5 characters (the length of "<EOF>") keeps any
                    // partial next message. Receive returning 0 means the client closed its
                    // sending side, which ends the loop, closes the socket and stops the listener.
                    while ((count = socket.Receive(buffer)) > 0)
                    {
                        text += Encoding.UTF8.GetString(buffer, 0, count);
                        while ((end = text.IndexOf("<EOF>")) >= 0)
                        {
                            socket.Send(Encoding.UTF8.GetBytes("echo:" + text.Substring(0, end) + "<EOF>"));
                            text = text.Substring(end + 5);
                        }
                    }
                }
                listener.Stop();
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void SyncClientSendsAndReceivesALongMessage()
        {
            // The message is over 3000 bytes long, so the echoed reply must be gathered into a
            // single event.
            SyncClt clt = new SyncClt { SvrAddr = "127.0.0.1", SvrPort = StartEchoServer() };
            string received = null;
            clt.EvtReceiveSvrMsg += (info, msg) => received = msg;
            string message = "你好," + new string('x', 3000);

            clt.Connect();
            clt.Send(message);
            // The sync client is read through an explicit Receive call, and the reply must reach
            // the handler before the assertion.
            clt.Receive();
            clt.DisConnect();

            Assert.Equal("echo:" + message, received);
            Assert.False(clt.IsConnected);
        }

        [Fact]
        public void ClientsSplitMessagesOfOneReadAndJoinCharactersSplitAcrossReads()
        {
            //前 1024 字节在第三条消息的一个汉字中间断开
            string text = new string('你', 1000);
            // "one<EOF>2<EOF>" takes 14 bytes, leaving 1010 bytes of the first 1024 for the third
            // message. Each 你 takes 3 bytes in UTF-8, and 1010 is not a multiple of 3.
            byte[] data = Encoding.UTF8.GetBytes("one<EOF>2<EOF>" + text + "<EOF>");
            // Each call starts a listener that sends all the bytes at once to its first client and
            // closes; one is started per client.
            Func<int> startSender = () =>
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Task.Run(() => { using (Socket socket = listener.AcceptSocket()) { socket.Send(data); } listener.Stop(); });
                return ((IPEndPoint)listener.LocalEndpoint).Port;
            };
            BlockingCollection<string> received = new BlockingCollection<string>();
            string reply;

            SyncClt syncClt = new SyncClt { SvrAddr = "127.0.0.1", SvrPort = startSender() };
            syncClt.EvtReceiveSvrMsg += (info, msg) => received.Add(msg);
            syncClt.Connect();
            // Two Receive calls are expected to deliver all three messages, with the character cut
            // by the first read joined in the second.
            syncClt.Receive();
            syncClt.Receive();
            syncClt.DisConnect();
            AsyncClt asyncClt = new AsyncClt { SvrAddr = "127.0.0.1", SvrPort = startSender() };
            asyncClt.EvtReceiveSvrMsg += (info, msg) => received.Add(msg);
            // The async client reads by itself after Connect, so its messages arrive on another
            // thread; the BlockingCollection hands them to the test thread.
            asyncClt.Connect();

            // Six replies in order, three from the sync client and then three from the async one,
            // hence i % 3; TryTake waits up to 5 s for each.
            for (int i = 0; i < 6; i++)
            {
                Assert.True(received.TryTake(out reply, 5000));
                Assert.Equal(new[] { "one", "2", text }[i % 3], reply);
            }
        }

        [Fact]
        public void AsyncClientReceivesEachMessageAndSeesTheServerClose()
        {
            // The echo server answers each message, so the two sends expect "echo:one" and
            // "echo:two" in turn.
            AsyncClt clt = new AsyncClt { SvrAddr = "127.0.0.1", SvrPort = StartEchoServer() };
            BlockingCollection<string> received = new BlockingCollection<string>();
            string reply;
            ManualResetEventSlim closed = new ManualResetEventSlim();
            clt.EvtReceiveSvrMsg += (info, msg) => received.Add(msg);
            clt.EvtSvrClose += ex => closed.Set();

            clt.Connect();
            clt.Send("one");
            Assert.True(received.TryTake(out reply, 5000) && reply == "echo:one");
            clt.Send("two");
            Assert.True(received.TryTake(out reply, 5000) && reply == "echo:two");
            // Shutting down the client's sending side makes the echo server's Receive return 0, so
            // the server closes its socket and the async client sees the close.
            clt.CltInfo.WorkSocket.Shutdown(SocketShutdown.Send);

            Assert.True(closed.Wait(5000));
            //EvtSvrClose 先于 IsConnected 置否触发
            Assert.True(SpinWait.SpinUntil(() => !clt.IsConnected, 5000));
        }

        [Theory]
        [InlineData("sender@brireratest.com", "127.0.0.1")]
        [InlineData("sender@brireratest.org", "127.0.0.2")]
        public async Task EmailGoesToTheSmtpHostOfTheSendersDomain(string sender, string smtpAddress)
        {
            // The server task finishes only when a client connects to this address. Each theory
            // row expects EmailUtil to reach the listener on the loopback address paired with the
            // sender's domain.
            TcpListener listener = new TcpListener(IPAddress.Parse(smtpAddress), 25);
            listener.Start();
            Task<string> server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    StringBuilder data = new StringBuilder();
                    string line;
                    writer.WriteLine("220 smtp.brireratest.com");
                    // Answers 250 to every command and 354 to DATA, collecting data lines up to
                    // the lone "." that ends them. QUIT or a closed stream ends the dialogue.
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            while ((line = reader.ReadLine()) != null && line != ".")
                            {
                                data.AppendLine(line);
                            }
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                    return data.ToString();
                }
            });
            try
            {
                EmailUtil.SendEmail(sender, "pwd", "to@example.com", "Subject", "<b>hello</b>", null, MailPriority.High);

                string data = await server;
                Assert.Contains("From: " + sender, data);
                Assert.Contains("To: to@example.com", data);
                // The HTML body is expected base64-encoded from UTF-8, so the check looks for its
                // base64 form rather than the raw markup.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("<b>hello</b>")), data);
            }
            finally
            {
                // Stopping the listener in finally frees port 25 for the next row even when an
                // assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void EmailToABadAddressIsRejected()
        {
            // A recipient without an @ is expected to be rejected with CheckInputException.
            Assert.Throws<CheckInputException>(() => EmailUtil.SendEmail("sender@brireratest.com", "pwd", "no-at-sign", "Subject", "x", null, MailPriority.Normal));
        }
    }
}
