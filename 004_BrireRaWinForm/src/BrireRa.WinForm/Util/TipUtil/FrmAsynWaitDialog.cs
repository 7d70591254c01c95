/*
 * Runs a delegate on a background thread while the wait form is shown. The calling UI thread stays
 * responsive by pumping messages until the worker ends. It then hides and disposes the form and
 * rethrows any worker exception on the caller's thread.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BrireRa.Util.General;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 异步等待框：后台线程执行操作期间显示等待框
    /// </summary>
    internal class FrmAsynWaitDialog : FrmWaitDialog
    {
        /// <summary>
        /// 在后台线程执行操作，执行期间显示等待框，结束后关闭等待框
        /// </summary>
        /// <param name="method">要执行的操作</param>
        internal void ExecMethod(ActionHandler method)
        {
            Exception error = null;
            Thread thread = new Thread(delegate()
            {
                try
                {
                    method();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.IsBackground = true;
            ShowForm();
            thread.Start();
            while (thread.IsAlive)
            {
                // Pumping every 20 ms keeps the wait form painting while this method blocks its
                // caller.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            HiddenForm();
            Dispose();
            if (error != null)
            {
                // Rethrows with the worker's original stack trace kept.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
