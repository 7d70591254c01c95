using System.Drawing;
using System.Windows.Forms;

namespace BrireRa.WinForm.Editor.IntellisenseEditor
{
    partial class IntellisenseContext
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ListBox lst_KeyWords;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lst_KeyWords = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lst_KeyWords
            // 
            this.lst_KeyWords.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lst_KeyWords.Dock = DockStyle.Fill;
            this.lst_KeyWords.FormattingEnabled = true;
            this.lst_KeyWords.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lst_KeyWords.ItemHeight = 12;
            this.lst_KeyWords.Location = new System.Drawing.Point(0, 0);
            this.lst_KeyWords.Name = "lst_KeyWords";
            this.lst_KeyWords.ScrollAlwaysVisible = true;
            this.lst_KeyWords.Size = new System.Drawing.Size(150, 150);
            this.lst_KeyWords.Sorted = true;
            this.lst_KeyWords.TabIndex = 0;
            this.lst_KeyWords.DoubleClick += new System.EventHandler(this.edit_KeyWords_DoubleClick);
            this.lst_KeyWords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edit_KeyWords_KeyDown);

            // 
            // IntellisenseContext
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lst_KeyWords);
            this.Name = "IntellisenseContext";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
