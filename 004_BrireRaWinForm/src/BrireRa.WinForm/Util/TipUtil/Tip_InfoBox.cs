/*
 * Static front end over one shared FrmInfo window. Every call goes through the FrmInfo property,
 * which creates a new window when none exists or the previous one was disposed. Messages,
 * exceptions, progress-bar updates, and box showing and hiding are forwarded to that window.
 * Save-path defaults are written straight into its fields and persist until DeInitSavePath runs or
 * the window is recreated.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BrireRa.WinForm.Util.General;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 信息对话框
    /// </summary>
    public sealed class Tip_InfoBox
    {
        private static FrmInfo m_FrmInfo;

        private static FrmInfo FrmInfo
        {
            get
            {
                // A disposed window is replaced rather than reused, so state set on the old one,
                // such as save-path defaults, does not carry over.
                if (m_FrmInfo == null || m_FrmInfo.IsDisposed)
                {
                    m_FrmInfo = new FrmInfo();
                }
                else if (m_FrmInfo.IsDisposed || System.Environment.HasShutdownStarted)
                {
                    // Once runtime shutdown has started, the calling thread is aborted instead of
                    // handing back the window. ThreadAbortException is raised in the caller.
                    System.Threading.Thread nowThread = System.Threading.Thread.CurrentThread;
                    if (nowThread != null && nowThread.IsAlive)
                    {
                        nowThread.Abort();
                    }
                }
                return m_FrmInfo;
            }
        }

        /// <summary>
        /// 显示提示消息
        /// </summary>
        /// <param name="msg">消息内容</param>
        public static void ShowMsg(string msg)
        {
            FrmInfo.ShowMsg(msg);
        }

        /// <summary>
        /// 显示异常消息
        /// </summary>
        /// <param name="ex">异常</param>
        public static void ShowException(Exception ex)
        {
            FrmInfo.ShowException(ex);
        }

        /// <summary>
        /// 初始化ProgressBar
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public static void InitProgressBar(int minValue, int maxValue)
        {
            // Passes a null caption. How the window treats null is decided by FrmInfo.
            InitProgressBar(minValue, maxValue, null);
        }
        /// <summary>
        /// 初始化ProgressBar
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="caption"></param>
        public static void InitProgressBar(int minValue, int maxValue, string caption)
        {
            FrmInfo.InitProgressBar(minValue, maxValue, caption);
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="position"></param>
        /// <param name="caption"></param>
        public static void ShowProgressBar( int position,string caption)
        {
            FrmInfo.ShowProgressBar(position,caption);
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="position"></param>
        public static void ShowProgressBar(int position)
        {
            // Passes a null caption through the two-argument overload.
            ShowProgressBar(position, null);
        }

        


        /// <summary>
        /// 初始化一个窗体
        /// </summary>
        public static void InitBox()
        {
            FrmInfo.InitBox();
        }

        /// <summary>
        /// 初始化保存文件过滤器
        /// </summary>
        /// <param name="filter"></param>
        public static void InitSavePath(string savePath,string filter, string fileName)
        {
            // Each line calls the property again. If the window were disposed between lines, the
            // fields would land on different instances.
            FrmInfo.m_DefaultSavePath = savePath;
            FrmInfo.m_DefaultFilter = filter;
            FrmInfo.m_DefaultFileName = fileName;
        }

        /// <summary>
        /// 取消以上方法已有的操作
        /// </summary>
        public static void DeInitSavePath()
        {
            // Resets to empty strings rather than null.
            FrmInfo.m_DefaultSavePath = string.Empty;
            FrmInfo.m_DefaultFilter = string.Empty;
            FrmInfo.m_DefaultFileName = string.Empty;
        }
        /// <summary>
        /// 显示窗体
        /// </summary>
        public static void ShowForm()
        {
            FrmInfo.ShowForm();
        }

        /// <summary>
        /// 隐藏窗体
        /// </summary>
        public static void HiddenForm()
        {
            FrmInfo.HiddenForm();
        }


    }


}
