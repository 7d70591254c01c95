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
        private static BlockingCollection<Action> m_Queue;

        public static void Run(Action body)
        {
            lock (typeof(Ui))
            {
                if (m_Queue == null)
                {
                    BlockingCollection<Action> queue = new BlockingCollection<Action>();
                    Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    m_Queue = queue;
                }
            }
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            m_Queue.Add(() =>
            {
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
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(90)))
            {
                m_Queue = null;
                throw new TimeoutException("WinForms test body did not finish (a modal window left open?)");
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>处理消息若干毫秒</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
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
