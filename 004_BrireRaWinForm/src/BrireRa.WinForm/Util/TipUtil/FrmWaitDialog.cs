/*
 * A borderless, top-most wait box showing a title and a message, kept for reuse: a user close
 * hides it instead, and the private FrmState records whether it is showing so Show and Hide are
 * not repeated. SetTM is the entry point from any thread; it marshals onto the UI thread, fills
 * defaults for empty text, shows the box and pumps pending messages so the text paints.
 * ChangeDialogLocation centres the box on a given form or, with null, on the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Properties;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 等待框
    /// </summary>
    internal class FrmWaitDialog : FrmBase
    {
        private System.ComponentModel.IContainer components = null;

        public FrmWaitDialog()
        {
            InitializeComponent();
            // Starts as Hidden so the first ShowForm call actually shows the form.
            FrmState = FrmState.Hidden;
        }

        /// <summary>
        /// 某个等待界面加载事件
        /// </summary>
        /// <remarks>由于.net框架的问题，采用第三方调用获取label宽度出错，故采用加载时完成布局</remarks>
        private void FrmWaitDialog_Load(object sender, EventArgs e)
        {
            // Null centres on the screen at load; a later call with a parent form moves it.
            ChangeDialogLocation(null);
        }

        /// <summary>
        /// 更换对话框位置
        /// </summary>
        /// <param name="parent">父窗体</param>
        /// <remarks>
        /// 即使父窗体为NULL，依然让其居中
        /// </remarks>
        internal void ChangeDialogLocation(Form parent)
        {
            if (parent == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                // Centres on the parent: an 800-wide parent at Left 100 with this form 288 wide
                // gives Left = 100 + (800 - 288) / 2 = 356.
                Left = parent.Left + (parent.Width - Width) / 2;
                Top = parent.Top + (parent.Height - Height) / 2;
            }
        }

        internal void SetTM(string title, string tipMsg)
        {
            if (InvokeRequired)
            {
                // Off the UI thread the call is re-run on the UI thread, and Invoke blocks until
                // it finishes.
                Invoke(new ShowTMHandler(SetTM), new object[] {title, tipMsg});
            }
            else
            {
                if (string.IsNullOrEmpty(title))
                    title = "BrireRa";

                edit_Title.Text = title;

                if (string.IsNullOrEmpty(tipMsg))
                    tipMsg = "Operating...";

                edit_Msg.Text = tipMsg;

                ShowForm();
                // DoEvents processes queued messages so the box and its new text paint before the
                // caller continues with work on the UI thread.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 框架状态
        /// </summary>
        private FrmState FrmState { get; set; }

        /// <summary>
        /// 显示框架
        /// </summary>
        internal new void ShowForm()
        {
            // A repeated SetTM while already shown only updates the text.
            if (FrmState != FrmState.Show)
            {
                base.Show();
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

        private void FrmWaitDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is cancelled and turned into a hide, so the form stays usable; closes
            // for other reasons, such as application exit, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                HiddenForm();
                e.Cancel = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
		{
		    this.pnl_WaitDialog = new System.Windows.Forms.Panel();
		    this.pnl_Msg = new System.Windows.Forms.Panel();
		    this.edit_Msg = new System.Windows.Forms.Label();
		    this.pnl_ImageRightBottom = new System.Windows.Forms.Panel();
		    this.pic_BackGroundBottom = new System.Windows.Forms.PictureBox();
		    this.pnl_Title = new System.Windows.Forms.Panel();
		    this.edit_Title = new System.Windows.Forms.Label();
		    this.pnl_ImageLeft = new System.Windows.Forms.Panel();
		    this.pic_BackGroundLeft = new System.Windows.Forms.PictureBox();
		    this.pnl_WaitDialog.SuspendLayout();
		    this.pnl_Msg.SuspendLayout();
		    this.pnl_ImageRightBottom.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pic_BackGroundBottom)).BeginInit();
		    this.pnl_Title.SuspendLayout();
		    this.pnl_ImageLeft.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pic_BackGroundLeft)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // pnl_WaitDialog
		    // 
		    this.pnl_WaitDialog.BackColor = System.Drawing.SystemColors.Control;
		    this.pnl_WaitDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.pnl_WaitDialog.Controls.Add(this.pnl_Msg);
		    this.pnl_WaitDialog.Controls.Add(this.pnl_ImageRightBottom);
		    this.pnl_WaitDialog.Controls.Add(this.pnl_Title);
		    this.pnl_WaitDialog.Controls.Add(this.pnl_ImageLeft);
		    this.pnl_WaitDialog.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pnl_WaitDialog.Location = new System.Drawing.Point(0, 0);
		    this.pnl_WaitDialog.Name = "pnl_WaitDialog";
		    this.pnl_WaitDialog.Size = new System.Drawing.Size(288, 65);
		    this.pnl_WaitDialog.TabIndex = 0;
		    // 
		    // pnl_Msg
		    // 
		    this.pnl_Msg.Controls.Add(this.edit_Msg);
		    this.pnl_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pnl_Msg.Location = new System.Drawing.Point(60, 15);
		    this.pnl_Msg.Name = "pnl_Msg";
		    this.pnl_Msg.Size = new System.Drawing.Size(226, 38);
		    this.pnl_Msg.TabIndex = 14;
		    // 
		    // edit_Msg
		    // 
		    this.edit_Msg.BackColor = System.Drawing.Color.White;
		    this.edit_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.edit_Msg.Font = new System.Drawing.Font("Tahoma", 10F);
		    this.edit_Msg.ForeColor = System.Drawing.Color.Black;
		    this.edit_Msg.Location = new System.Drawing.Point(0, 0);
		    this.edit_Msg.Name = "edit_Msg";
		    this.edit_Msg.Size = new System.Drawing.Size(226, 38);
		    this.edit_Msg.TabIndex = 6;
		    this.edit_Msg.Text = "Operating...";
		    this.edit_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // pnl_ImageRightBottom
		    // 
		    this.pnl_ImageRightBottom.Controls.Add(this.pic_BackGroundBottom);
		    this.pnl_ImageRightBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.pnl_ImageRightBottom.Location = new System.Drawing.Point(60, 53);
		    this.pnl_ImageRightBottom.Name = "pnl_ImageRightBottom";
		    this.pnl_ImageRightBottom.Size = new System.Drawing.Size(226, 10);
		    this.pnl_ImageRightBottom.TabIndex = 13;
		    // 
		    // pic_BackGroundBottom
		    // 
		    this.pic_BackGroundBottom.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pic_BackGroundBottom.Image = global::BrireRa.WinForm.Properties.Resources.waitDialogBottom;
		    this.pic_BackGroundBottom.Location = new System.Drawing.Point(0, 0);
		    this.pic_BackGroundBottom.Name = "pic_BackGroundBottom";
		    this.pic_BackGroundBottom.Size = new System.Drawing.Size(226, 10);
		    this.pic_BackGroundBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		    this.pic_BackGroundBottom.TabIndex = 0;
		    this.pic_BackGroundBottom.TabStop = false;
		    // 
		    // pnl_Title
		    // 
		    this.pnl_Title.Controls.Add(this.edit_Title);
		    this.pnl_Title.Dock = System.Windows.Forms.DockStyle.Top;
		    this.pnl_Title.Location = new System.Drawing.Point(60, 0);
		    this.pnl_Title.Name = "pnl_Title";
		    this.pnl_Title.Size = new System.Drawing.Size(226, 15);
		    this.pnl_Title.TabIndex = 11;
		    // 
		    // edit_Title
		    // 
		    this.edit_Title.BackColor = System.Drawing.Color.White;
		    this.edit_Title.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.edit_Title.Font = new System.Drawing.Font("Tahoma", 8F);
		    this.edit_Title.ForeColor = System.Drawing.Color.Blue;
		    this.edit_Title.Location = new System.Drawing.Point(0, 0);
		    this.edit_Title.Name = "edit_Title";
		    this.edit_Title.Size = new System.Drawing.Size(226, 15);
		    this.edit_Title.TabIndex = 7;
		    this.edit_Title.Text = "BrireRa";
		    this.edit_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // pnl_ImageLeft
		    // 
		    this.pnl_ImageLeft.BackColor = System.Drawing.SystemColors.Control;
		    this.pnl_ImageLeft.Controls.Add(this.pic_BackGroundLeft);
		    this.pnl_ImageLeft.Dock = System.Windows.Forms.DockStyle.Left;
		    this.pnl_ImageLeft.Location = new System.Drawing.Point(0, 0);
		    this.pnl_ImageLeft.Name = "pnl_ImageLeft";
		    this.pnl_ImageLeft.Size = new System.Drawing.Size(60, 63);
		    this.pnl_ImageLeft.TabIndex = 10;
		    // 
		    // pic_BackGroundLeft
		    // 
		    this.pic_BackGroundLeft.BackColor = System.Drawing.SystemColors.Control;
		    this.pic_BackGroundLeft.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pic_BackGroundLeft.Image = global::BrireRa.WinForm.Properties.Resources.waitDialogLeft2;
		    this.pic_BackGroundLeft.ImageLocation = "";
		    this.pic_BackGroundLeft.Location = new System.Drawing.Point(0, 0);
		    this.pic_BackGroundLeft.Name = "pic_BackGroundLeft";
		    this.pic_BackGroundLeft.Size = new System.Drawing.Size(60, 63);
		    this.pic_BackGroundLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		    this.pic_BackGroundLeft.TabIndex = 0;
		    this.pic_BackGroundLeft.TabStop = false;
		    // 
		    // FrmWaitDialog
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		    this.AutoScroll = true;
		    this.AutoSize = true;
		    this.BackColor = System.Drawing.SystemColors.Control;
		    this.ClientSize = new System.Drawing.Size(288, 65);
		    this.ControlBox = false;
		    this.Controls.Add(this.pnl_WaitDialog);
		    this.Cursor = System.Windows.Forms.Cursors.Default;
		    this.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		    this.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    this.ImeMode = System.Windows.Forms.ImeMode.Disable;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "FrmWaitDialog";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.Text = "BrireRa";
		    this.TopMost = true;
		    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitDialog_FormClosing);
		    this.Load += new System.EventHandler(this.FrmWaitDialog_Load);
		    this.pnl_WaitDialog.ResumeLayout(false);
		    this.pnl_Msg.ResumeLayout(false);
		    this.pnl_ImageRightBottom.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.pic_BackGroundBottom)).EndInit();
		    this.pnl_Title.ResumeLayout(false);
		    this.pnl_ImageLeft.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.pic_BackGroundLeft)).EndInit();
		    this.ResumeLayout(false);
		}
        private Panel pnl_WaitDialog;
        private Panel pnl_ImageLeft;
        private PictureBox pic_BackGroundLeft;
        private Panel pnl_Msg;
        internal Label edit_Msg;
        private Panel pnl_Title;
        internal Label edit_Title;
        private Panel pnl_ImageRightBottom;
        private PictureBox pic_BackGroundBottom;
    }
}
