/*
 * Topmost tool-window progress form whose bar and caption can be set from any thread. Both update
 * methods marshal themselves onto the UI thread with Invoke, then show the form and pump messages
 * so the change paints at once. A private FrmState flag lets ShowForm and HiddenForm call Show and
 * Hide only on a real change. A user's close request becomes a hide, so the same instance can be
 * reused.
 */
using System.Windows.Forms;
using BrireRa.WinForm.BaseFrm;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示进度条窗体
    /// </summary>
    internal class FrmShowProgress : FrmBase
    {
        #region 控件
        /// <summary>
        /// 进度条窗格
        /// </summary>
        protected Panel pnl_Progress;

        /// <summary>
        /// 进度条标题框
        /// </summary>
        protected GroupBox gpx_Title;

        /// <summary>
        /// 进度条
        /// </summary>
        protected ProgressBar pgb_Show;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        internal FrmShowProgress()
        {
            InitializeComponent();
            // Matches the not-yet-shown form, so the first ShowForm really calls Show.
            FrmState = FrmState.Hidden;
        }
        #endregion

        #region 进度条
        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="caption">标题</param>
        internal void InitProgressBar(int minValue, int maxValue, string caption)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has re-run this method,
                // where InvokeRequired is false.
                Invoke(new InitProgressBarHandler(InitProgressBar), new object[] { minValue, maxValue, caption });
            }
            else
            {
                // Minimum goes first. ProgressBar raises Maximum to a larger new Minimum, so a
                // range of 200..300 over the default 0..100 still works.
                pgb_Show.Minimum = minValue;
                pgb_Show.Maximum = maxValue;
                pgb_Show.Value = minValue;
                gpx_Title.Text = caption;
                ShowForm();
                // Lets the form paint immediately while the caller keeps its thread busy.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="position">进度条当前值</param>
        /// <param name="caption">进度条信息</param>
        internal void ShowProgressBar(int position, string caption)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowProgressHandler(ShowProgressBar), new object[] { position, caption });
            }
            else
            {
                // The position must lie within the range set by InitProgressBar, or ProgressBar
                // throws ArgumentOutOfRangeException.
                pgb_Show.Value = position;
                // A null caption keeps the current title, while an empty string clears it.
                if (caption != null)
                {
                    gpx_Title.Text = caption;
                }
                // Reshows the form if the user closed it since the last update.
                ShowForm();
                Application.DoEvents();
            }
        }
        #endregion

        #region 显示与隐藏
        /// <summary>
        /// 框架状态
        /// </summary>
        private FrmState FrmState { get; set; }

        /// <summary>
        /// 显示框架
        /// </summary>
        internal void ShowForm()
        {
            if (FrmState != FrmState.Show)
            {
                Show();
                FrmState = FrmState.Show;
            }
        }

        /// <summary>
        /// 隐藏框架
        /// </summary>
        internal void HiddenForm()
        {
            if (FrmState == FrmState.Show)
            {
                Hide();
                FrmState = FrmState.Hidden;
            }
        }

        /// <summary>
        /// 用户关闭时只隐藏窗体
        /// </summary>
        private void FrmShowProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are cancelled. Other close reasons, such as application exit or
            // Windows shutdown, go ahead, so the form cannot block exit.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                HiddenForm();
                e.Cancel = true;
            }
        }
        #endregion

        #region 初始化组件
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_Progress = new System.Windows.Forms.Panel();
            this.gpx_Title = new System.Windows.Forms.GroupBox();
            this.pgb_Show = new System.Windows.Forms.ProgressBar();
            this.pnl_Progress.SuspendLayout();
            this.gpx_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Progress
            // 
            this.pnl_Progress.Controls.Add(this.gpx_Title);
            this.pnl_Progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Progress.Location = new System.Drawing.Point(0, 0);
            this.pnl_Progress.Name = "pnl_Progress";
            this.pnl_Progress.Size = new System.Drawing.Size(360, 48);
            this.pnl_Progress.TabIndex = 0;
            // 
            // gpx_Title
            // 
            this.gpx_Title.Controls.Add(this.pgb_Show);
            this.gpx_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpx_Title.Location = new System.Drawing.Point(0, 0);
            this.gpx_Title.Name = "gpx_Title";
            this.gpx_Title.Size = new System.Drawing.Size(360, 48);
            this.gpx_Title.TabIndex = 0;
            this.gpx_Title.TabStop = false;
            // 
            // pgb_Show
            // 
            this.pgb_Show.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgb_Show.Location = new System.Drawing.Point(3, 17);
            this.pgb_Show.Name = "pgb_Show";
            this.pgb_Show.Size = new System.Drawing.Size(354, 28);
            this.pgb_Show.TabIndex = 0;
            // 
            // FrmShowProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 48);
            this.ControlBox = false;
            this.Controls.Add(this.pnl_Progress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShowProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "进度";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowProgress_FormClosing);
            this.gpx_Title.ResumeLayout(false);
            this.pnl_Progress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
