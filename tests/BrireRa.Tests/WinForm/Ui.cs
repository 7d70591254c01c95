/*
 * Runs each test body on one long-lived STA thread fed by a queue, and blocks the calling test
 * until the body finishes, fails or times out. Inside a body, Pump and Shown let pending messages
 * run. Answer closes a modal window by polling from a WinForms timer, which keeps ticking inside
 * the modal loop that blocks the body.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// 在一个常驻 STA 线程上运行 WinForms 测试体(库里的提示窗体是单例，须始终在同一线程)，
    /// 消息循环中抛出的异常(Application.ThreadException)也算作测试失败
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Created once under the lock. It is set back to null when a body never returns, so the
        /// next Run starts a new thread.
        /// </summary>
        private static BlockingCollection<Action> m_Queue;

        /// <summary>在测试线程上创建的控件，超时时借它把关闭模态窗体的操作送进测试线程</summary>
        private static Control m_Invoker;

        public static void Run(Action body)
        {
            // The lock keeps concurrent callers from starting two threads.
            lock (typeof(Ui))
            {
                if (m_Queue == null)
                {
                    BlockingCollection<Action> queue = new BlockingCollection<Action>();
                    ManualResetEventSlim started = new ManualResetEventSlim();
                    Thread thread = new Thread(() =>
                    {
                        m_Invoker = new Control();
                        // The control gets its handle on this thread before started is set, so
                        // BeginInvoke on it later runs on this thread.
                        m_Invoker.CreateControl();
                        started.Set();
                        foreach (Action a in queue.GetConsumingEnumerable()) a();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    // A background thread does not keep the test process alive after the runner
                    // finishes.
                    thread.IsBackground = true;
                    thread.Start();
                    started.Wait();
                    m_Queue = queue;
                }
            }
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            m_Queue.Add(() =>
            {
                // Only the first exception is kept. The handler stays attached through the final
                // pump, so exceptions from late messages also count.
                ThreadExceptionEventHandler handler = (s, e) => { if (error == null) error = e.Exception; };
                Application.ThreadException += handler;
                try
                {
                    body();
                    Pump(50);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Application.ThreadException -= handler;
                    // Set in finally so the caller is released even when the body throws.
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
            {
                // 关掉留下的模态窗体(每秒一次，测试体可能接着再弹出)，让测试线程回到队列，后面的测试不受牵连
                for (int i = 0; i < 15 && !done.IsSet; i++)
                {
                    // Up to 15 attempts, one second apart. BeginInvoke posts the close to the test
                    // thread, which runs it from inside the modal loop it is blocked in.
                    m_Invoker.BeginInvoke((Action)CloseModals);
                    done.Wait(TimeSpan.FromSeconds(1));
                }
                if (!done.IsSet)
                {
                    m_Queue = null;
                }
                throw new TimeoutException("WinForms test body did not finish: a modal window was left open" + (error == null ? "" : " (" + error.Message + ")"));
            }
            if (error != null)
            {
                // Rethrows on the caller's thread and keeps the original stack trace.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static void CloseModals()
        {
            // The open forms are copied to a list first, so closing dialogs does not change the
            // collection while it is being walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>处理消息若干毫秒</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // The do-while runs DoEvents at least once, even for 0 ms.
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>显示窗体并让它画一遍</summary>
        public static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>
        /// 下一个模态窗体(类型名为 formTypeName)出现时调用 answer 关闭它；返回记录了窗体标题与按钮的结果
        /// </summary>
        public static ModalAnswer Answer(string formTypeName, Action<Form> answer)
        {
            ModalAnswer result = new ModalAnswer();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == formTypeName && f.Visible);
                if (form != null)
                {
                    // Stops on the first match, so only one window is answered. Caption and
                    // Buttons are filled before answer runs, so the caller can read them once its
                    // blocking call returns.
                    timer.Stop();
                    timer.Dispose();
                    result.Caption = form.Text;
                    result.Buttons = string.Join(",", form.Controls.OfType<Button>().Select(b => b.Text));
                    answer(form);
                }
            };
            timer.Start();
            return result;
        }

        /// <summary>下一个消息框出现时按下文字为 buttonText 的按钮</summary>
        public static ModalAnswer AnswerMessageBox(string buttonText)
        {
            return Answer("MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick());
        }

        internal class ModalAnswer
        {
            public string Caption;
            public string Buttons;
        }
    }
}
