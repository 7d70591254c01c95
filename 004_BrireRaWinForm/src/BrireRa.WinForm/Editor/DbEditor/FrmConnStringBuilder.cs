/*
 * Dialog that edits the caller's DbConnectionStringBuilder in place. On Load it adds one
 * EditConnStringBuilder row per builder key to a scrolling panel. On Ok it writes each row's value
 * back under the key parsed from the row label. DialogResult becomes OK only if every assignment
 * succeeds; otherwise the error is logged and shown, and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using BrireRa.WinForm.BaseFrm;

namespace BrireRa.WinForm.Editor.DbEditor
{
    /// <summary>
    /// 此窗体用于编辑数据库连接串
    /// </summary>
    internal class FrmConnStringBuilder : FrmBase
    {
        private Panel pnl_Bottom;
        private Panel pnl_ConnStringBuilder;
        private Button btn_Save;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the same builder object the caller passed in, so saved edits are visible to the
        /// caller without any copy being returned.
        /// </summary>
        private DbConnectionStringBuilder ConnStringBuilder { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.btn_Save = new System.Windows.Forms.Button();
            this.pnl_ConnStringBuilder = new System.Windows.Forms.Panel();
            this.pnl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.AutoSize = true;
            this.pnl_Bottom.Controls.Add(this.btn_Save);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 494);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(515, 34);
            this.pnl_Bottom.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.AutoSize = true;
            this.btn_Save.Image = global::BrireRa.WinForm.Properties.Resources.right;
            this.btn_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Save.Location = new System.Drawing.Point(425, 6);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(66, 25);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "Ok";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // pnl_ConnStringBuilder
            // 
            this.pnl_ConnStringBuilder.AutoScroll = true;
            this.pnl_ConnStringBuilder.AutoSize = true;
            this.pnl_ConnStringBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ConnStringBuilder.Location = new System.Drawing.Point(0, 0);
            this.pnl_ConnStringBuilder.Name = "pnl_ConnStringBuilder";
            this.pnl_ConnStringBuilder.Size = new System.Drawing.Size(515, 494);
            this.pnl_ConnStringBuilder.TabIndex = 1;
            // 
            // FrmConnStringBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(515, 528);
            this.Controls.Add(this.pnl_ConnStringBuilder);
            this.Controls.Add(this.pnl_Bottom);
            this.Name = "FrmConnStringBuilder";
            this.ShowHelp = false;
            this.Text = "连接串生成器";
            this.Load += new System.EventHandler(this.FrmConnStringBuilder_Load);
            this.pnl_Bottom.ResumeLayout(false);
            this.pnl_Bottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        public FrmConnStringBuilder(DbConnectionStringBuilder connStringBuilder)
        {
            InitializeComponent();
            if (connStringBuilder != null)
            {
                this.ConnStringBuilder = connStringBuilder;
                
            }
            else
            {
                // A null builder is rejected after the controls have already been created, so the
                // form object is never returned to the caller.
                throw new BrireRa.Exce.XyDbException("参数:DbConnectionStringBuilder不能为空.");
            }
        }

        #region 窗体事件
        private void FrmConnStringBuilder_Load(object sender, EventArgs e)
        {
            // The length of the longest key in characters. Every row receives this same value as
            // KeyControlWidth.
            int maxLength = -1;
            foreach (object k in this.ConnStringBuilder.Keys)
            {
                string str = (string)k;
                if (str.Length >= maxLength)
                {
                    maxLength=str.Length;
                }
            }

            foreach (object k in this.ConnStringBuilder.Keys)
            {
                string str = (string)k;
                EditConnStringBuilder editConnStringBuilder = new EditConnStringBuilder();
                editConnStringBuilder.KeyControlWidth = maxLength;
                // The label gets a ": " suffix. Save recovers the key by cutting at the last ':',
                // so "Data Source: " becomes "Data Source", and keys that themselves contain ':'
                // stay intact.
                editConnStringBuilder.Key = str + ": ";
                // string.Concat turns a null value into an empty string for display.
                editConnStringBuilder.Value = string.Concat(ConnStringBuilder[str]);
                this.pnl_ConnStringBuilder.Controls.Add(editConnStringBuilder);
            }
        }
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // The cast requires that the panel contains only EditConnStringBuilder rows. Any other
            // child control would throw InvalidCastException here, outside the try block.
            foreach (EditConnStringBuilder ecs in this.pnl_ConnStringBuilder.Controls)
            {
                try
                {
                    this.ConnStringBuilder[ecs.Key.Substring(0, ecs.Key.LastIndexOf(':'))] = ecs.Value;
                }
                catch (Exception ex)
                {
                    // Assignment stops at the first rejected key. Keys already written stay
                    // changed in the builder, and DialogResult is left unset.
                    BrireRa.Util.General.Logger.SaveLog(BrireRa.Util.General.Logger.LogDefaultFolder,ex);
                    Alert(ex.Message);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
        #endregion
    }


}
