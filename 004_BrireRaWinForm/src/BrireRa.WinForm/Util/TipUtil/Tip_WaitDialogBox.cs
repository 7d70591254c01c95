/*
 * Offers two ways of showing a wait message. ShowWaitDialog builds a new FrmAsynWaitDialog for
 * each call, sets its title and message, and hands it the action to run, with calls serialised by
 * a static lock. ShowTip, AutoTip and HideTip instead reuse one FrmWaitDialog held in a static
 * field and created lazily. AutoTip shows that form, blocks the calling thread for the given
 * milliseconds, then hides it.
 */
using System;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 简单操作等待窗体
    /// </summary>
    public static class Tip_WaitDialogBox
    {
        static object m_LockWaitDialog = new object();

        /// <summary>
        /// 显示等待模式的对话框操作,并进行相应的操作
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="method"></param>
        public static void ShowWaitDialog(string title, string msg, BrireRa.Util.General.ActionHandler method)
        {
            // The lock lets only one caller at a time create and run a dialog; a second caller
            // waits until the first ExecMethod call returns.
            lock (Tip_WaitDialogBox.m_LockWaitDialog)
            {
                FrmAsynWaitDialog dialog = new FrmAsynWaitDialog();
                dialog.SetTM(title, msg);
                dialog.ExecMethod(method);
            }
        }

        private static FrmWaitDialog m_WaitDialog = null;

        /// <summary>
        /// 获取消息提示窗体对象
        /// </summary>
        private static FrmWaitDialog WaitDialog
        {
            get
            {
                // A missing or disposed form is replaced with a new one before it is returned.
                if (m_WaitDialog == null || m_WaitDialog.IsDisposed)
                {
                    m_WaitDialog = new FrmWaitDialog();
                }
                else if (m_WaitDialog.IsDisposed || Environment.HasShutdownStarted)
                {
                    // When the form still exists but process shutdown has begun, the calling
                    // thread is aborted instead of using the form.
                    System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
                    if (thread != null && thread.IsAlive)
                    {
                        thread.Abort();
                    }
                }
                return m_WaitDialog;
            }
        }

        /// <summary>
        /// 显示消息提示窗体
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="msg">消息提示</param>
        public static void ShowTip(string title, string msg)
        {
            WaitDialog.SetTM(title, msg);
        }

        /// <summary>
        /// 显示消息提示窗口，过一段时间自动退出
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="milliseconds"></param>
        public static void AutoTip(string title, string msg, int milliseconds)
        {
            ShowTip(title, msg);
            // Sleep blocks the calling thread for the whole period, so on the UI thread nothing
            // else is processed until the tip is hidden.
            System.Threading.Thread.Sleep(milliseconds);
            HideTip();
        }

        /// <summary>
        /// 退出消息提示窗体
        /// </summary>
        public static void HideTip()
        {
            WaitDialog.HiddenForm();
        }
    }
}
