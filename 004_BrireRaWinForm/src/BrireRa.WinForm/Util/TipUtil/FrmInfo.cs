/*
 * Message window built on the progress form that collects text in a read-only rich text box.
 * ShowMsg appends a line, while ShowException replaces the content with a formatted exception
 * block. Both hop to the UI thread when called from another thread, then show the form and pump
 * pending messages. The bottom bar can clear the text, save it to a file using the default path,
 * filter and file name fields, hide the window, or keep it on top, and Ctrl+Shift shortcuts change
 * case or lock the text.
 */
using System;
using System.Windows.Forms;
using BrireRa.Util.General;
using BrireRa.WinForm.BaseFrm;
using System.ComponentModel;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 信息显示框
    /// </summary>
    internal class FrmInfo : FrmShowProgress
    {
        /// <summary>
        /// 显示框底部窗格
        /// </summary>
        private Panel panel_Bottom;

        /// <summary>
        /// 显示框填充窗格
        /// </summary>
        private Panel panel_Fill;

        /// <summary>
        /// 信息显示框
        /// </summary>
        private RichTextBox edit_Msg;

        /// <summary>
        /// 信息保存按钮
        /// </summary>
        private Button btn_SaveAs;

        /// <summary>
        /// 信息删除按钮
        /// </summary>
        private Button btn_Clear;

        /// <summary>
        /// 确认按钮
        /// </summary>
        private Button btn_Ok;

        /// <summary>
        /// 置顶复选框
        /// </summary>
        private CheckBox edit_TopMost;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called from Dispose, then lets the base
            // form release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.edit_TopMost = new System.Windows.Forms.CheckBox();
            this.btn_SaveAs = new System.Windows.Forms.Button();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.panel_Fill = new System.Windows.Forms.Panel();
            this.edit_Msg = new System.Windows.Forms.RichTextBox();
            this.gpx_Title.SuspendLayout();
            this.pnl_Progress.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Fill.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpx_Title
            // 
            this.gpx_Title.Size = new System.Drawing.Size(426, 48);
            // 
            // pnl_Progress
            // 
            this.pnl_Progress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Progress.Size = new System.Drawing.Size(426, 48);
            // 
            // pgb_Show
            // 
            this.pgb_Show.Size = new System.Drawing.Size(420, 28);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.btn_Ok);
            this.panel_Bottom.Controls.Add(this.edit_TopMost);
            this.panel_Bottom.Controls.Add(this.btn_SaveAs);
            this.panel_Bottom.Controls.Add(this.btn_Clear);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 382);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(426, 34);
            this.panel_Bottom.TabIndex = 1;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Ok.Location = new System.Drawing.Point(346, 6);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(63, 23);
            this.btn_Ok.TabIndex = 10;
            this.btn_Ok.Text = "Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // edit_TopMost
            // 
            this.edit_TopMost.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.edit_TopMost.AutoSize = true;
            this.edit_TopMost.Location = new System.Drawing.Point(261, 9);
            this.edit_TopMost.Name = "edit_TopMost";
            this.edit_TopMost.Size = new System.Drawing.Size(72, 16);
            this.edit_TopMost.TabIndex = 9;
            this.edit_TopMost.Text = "总在最前";
            this.edit_TopMost.UseVisualStyleBackColor = true;
            this.edit_TopMost.CheckedChanged += new System.EventHandler(this.edit_TopMost_CheckedChanged);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_SaveAs.Location = new System.Drawing.Point(87, 6);
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(63, 23);
            this.btn_SaveAs.TabIndex = 8;
            this.btn_SaveAs.Text = "保存";
            this.btn_SaveAs.UseVisualStyleBackColor = true;
            this.btn_SaveAs.Click += new System.EventHandler(this.btn_SaveAs_Click);
            // 
            // btn_Clear
            // 
            this.btn_Clear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_Clear.Location = new System.Drawing.Point(12, 6);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(63, 23);
            this.btn_Clear.TabIndex = 7;
            this.btn_Clear.Text = "清除";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // panel_Fill
            // 
            this.panel_Fill.Controls.Add(this.edit_Msg);
            this.panel_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Fill.Location = new System.Drawing.Point(0, 48);
            this.panel_Fill.Name = "panel_Fill";
            this.panel_Fill.Size = new System.Drawing.Size(426, 334);
            this.panel_Fill.TabIndex = 4;
            // 
            // edit_Msg
            // 
            this.edit_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edit_Msg.Location = new System.Drawing.Point(0, 0);
            this.edit_Msg.Name = "edit_Msg";
            this.edit_Msg.ReadOnly = true;
            this.edit_Msg.Size = new System.Drawing.Size(426, 334);
            this.edit_Msg.TabIndex = 0;
            this.edit_Msg.Text = "";
            this.edit_Msg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edit_Msg_KeyDown);
            // 
            // FrmInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 416);
            this.ControlBox = true;
            this.Controls.Add(this.panel_Fill);
            this.Controls.Add(this.panel_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmInfo";
            this.ShowHelp = true;
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.Text = "消息窗口";
            this.TopMost = false;
            this.EvtAbout += new System.EventHandler(this.FrmInfo_EvtAbout);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.pnl_Progress, 0);
            this.Controls.SetChildIndex(this.panel_Fill, 0);
            this.gpx_Title.ResumeLayout(false);
            this.pnl_Progress.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Fill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// default save path
        /// </summary>
        internal string m_DefaultSavePath = string.Empty;

        /// <summary>
        /// default filter
        /// </summary>
        internal string m_DefaultFilter = string.Empty;

        /// <summary>
        /// default filename
        /// </summary>
        internal string m_DefaultFileName = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal FrmInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="msg">信息</param>
        internal void ShowMsg(string msg)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // Runs the same method again on the UI thread; any exception from the call,
                    // for example after the form has been disposed, is swallowed and the message
                    // is lost.
                    this.Invoke(new ShowMsgHandler(ShowMsg), msg);
                }
                catch { }
            }
            else
            {
                // Messages accumulate, each ending with a newline, until the box is cleared.
                edit_Msg.Text += msg + System.Environment.NewLine;
                ShowForm();
                // Processes pending window messages so the new text is painted even while the
                // calling code keeps the UI thread busy.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// 显示异常
        /// </summary>
        /// <param name="ex">异常</param>
        internal void ShowException(Exception ex)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ShowExceptionHandler(ShowException), ex);
                }
                catch { }
            }
            else
            {
                // The box is cleared first, so only the latest exception is visible, unlike
                // ShowMsg which appends.
                InitBox();
                edit_Msg.Text += "-----Exception Begin-----" + System.Environment.NewLine;
                edit_Msg.Text += "异常信息：" + ex.Message + System.Environment.NewLine;
                edit_Msg.Text += "异常类型：" + ex.GetType().Name + System.Environment.NewLine;
                edit_Msg.Text += "异常资源：" + ex.Source + System.Environment.NewLine;
                // The stack trace starts on its own line after the label.
                edit_Msg.Text += "异常路径：\r\n" + ex.StackTrace + System.Environment.NewLine;
                edit_Msg.Text += "-----Exception End-----" + System.Environment.NewLine;
                ShowForm();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// 清除按钮点击事件处理函数
        /// </summary>
        /// <param name="sender">信息框</param>
        /// <param name="e">参数</param>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            edit_Msg.Text = string.Empty;
        }

        /// <summary>
        /// 另存为按钮点击事件处理函数
        /// </summary>
        /// <param name="sender">信息框</param>
        /// <param name="e">参数</param>
        private void btn_SaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "另存为：";
            // Each default is applied only when non-empty; without a filter the dialog offers text
            // files.
            if (!string.IsNullOrEmpty(m_DefaultSavePath))
            {
                dialog.InitialDirectory = m_DefaultSavePath;
            }
            if (!string.IsNullOrEmpty(this.m_DefaultFilter))
            {
                dialog.Filter = m_DefaultFilter;
            }
            else
            {
                dialog.Filter = "(文本文件(*.txt))|*.txt";
            }
            if (!string.IsNullOrEmpty(m_DefaultFileName))
            {
                dialog.FileName = m_DefaultFileName;
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // A failed write is reported through Alert with the exception message; a
                    // successful one is reported next to the save button.
                    FileUtil.FileWrite(dialog.FileName, true, edit_Msg.Text);
                    Success(btn_SaveAs, "保存成功");
                }
                catch (Exception ex)
                {
                    Alert(ex.Message);
                }
            }
            // Reached on cancel, success and a failed write alike, since every exception from the
            // write is caught above.
            dialog.Dispose();
        }

        /// <summary>
        /// 确定按钮点击事件处理函数
        /// </summary>
        /// <param name="sender">信息框</param>
        /// <param name="e">参数</param>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Calls the base form's HiddenForm; the text box content is not cleared, so it remains
            // there for later calls.
            HiddenForm();
        }

        /// <summary>
        /// 初始化信息框
        /// </summary>
        internal void InitBox()
        {
            // Called from ShowException before writing a new block.
            this.edit_Msg.Text = string.Empty;
        }

        /// <summary>
        /// 置顶复选框值改变事件处理函数
        /// </summary>
        /// <param name="sender">信息框</param>
        /// <param name="e">参数</param>
        private void edit_TopMost_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps TopMost in step with the check box, which starts unchecked while the form
            // starts with TopMost false.
            this.TopMost = this.edit_TopMost.Checked;
        }

        /// <summary>
        /// Shows the about dialog modally when the base form raises EvtAbout.
        /// </summary>
        private void FrmInfo_EvtAbout(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.Product = "消息窗口.";
            frm.Description = "该窗口作为应用程序的提示环境,集成 信息\\异常\\进度栏等功能.";
            frm.ShowDialog();
        }

        /// <summary>
        /// 快捷键的实现
        /// </summary>
        /// <param name="sender">信息文本框</param>
        /// <param name="e">参数</param>
        private void edit_Msg_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+U and Ctrl+Shift+L rewrite the whole text in upper or lower case;
            // Ctrl+Shift+R and Ctrl+Shift+W lock and unlock editing.
            if (e.Control && e.Shift && e.KeyCode == Keys.U)
            {
                edit_Msg.Text = edit_Msg.Text.ToUpper();
            }
            else if (e.Control && e.Shift && e.KeyCode == Keys.L)
            {
                edit_Msg.Text = edit_Msg.Text.ToLower();
            }
            else if (e.Control && e.Shift && e.KeyCode == Keys.R)
            {
                edit_Msg.ReadOnly = true;
            }
            else if (e.Control && e.Shift && e.KeyCode == Keys.W)
            {
                edit_Msg.ReadOnly = false;
            }
        }

    }
}
