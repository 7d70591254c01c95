/*
 * Provides a static front for a single shared FrmShowProgress window. Callers initialise a range,
 * then report positions and show or hide the window. Every method goes through the FrmShowProgress
 * property, which creates the window on first use or after it has been disposed, so all callers
 * share one instance. Since that state is static, a range set by one caller applies to the next
 * caller's positions as well.
 */
using System;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示进度条窗体
    /// </summary>
    public static class Tip_ProgressBarBox
    {
        private static FrmShowProgress m_FrmShowProgress;
        /// <summary>
        /// 获取显示进度条窗体
        /// </summary>
        private static FrmShowProgress FrmShowProgress
        {
            get
            {
                // A missing or disposed window is replaced with a new one before it is returned.
                if (m_FrmShowProgress == null || m_FrmShowProgress.IsDisposed)
                {
                    m_FrmShowProgress = new FrmShowProgress();
                }
                else if (m_FrmShowProgress.IsDisposed || Environment.HasShutdownStarted)
                {
                    // When the window still exists but process shutdown has begun, the calling
                    // thread is aborted instead of touching the form.
                    System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
                    if (thread != null && thread.IsAlive)
                    {
                        thread.Abort();
                    }
                }
                return m_FrmShowProgress;
            }
        }
        /// <summary>
        /// 初始化显示进度条
        /// </summary>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        public static void InitProgressBar(int minValue, int maxValue)
        {
            // The two-argument form passes a null caption.
            InitProgressBar(minValue, maxValue, null);
        }

        /// <summary>
        /// 初始化显示进度条
        /// </summary>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="caption">进度条显示的标题</param>
        public static void InitProgressBar(int minValue, int maxValue, string caption)
        {
            FrmShowProgress.InitProgressBar(minValue, maxValue, caption);
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="position">位置显示</param>
        /// <param name="caption">显示的消息</param>
        public static void ShowProgressBar(int position, string caption)
        {
            FrmShowProgress.ShowProgressBar(position, caption);
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="position">位置显示</param>
        public static void ShowProgressBar(int position)
        {
            ShowProgressBar(position, null);
        }

        /// <summary>
        /// 显示进度条窗体
        /// </summary>
        public static void ShowForm()
        {
            FrmShowProgress.ShowForm();
        }

        /// <summary>
        /// 隐藏进度条窗体
        /// </summary>
        public static void HiddenForm()
        {
            FrmShowProgress.HiddenForm();
        }
    }
}
