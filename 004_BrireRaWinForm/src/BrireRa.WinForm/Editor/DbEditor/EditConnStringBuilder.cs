/*
 * A one-row user control for a single connection-string item. It has a read-only key box docked
 * left and an editable value box filling the rest. Key and Value read and write the two boxes
 * directly. On Load it docks itself to the top, so rows added to one parent stack vertically.
 * Outside design mode it also sizes the key box from KeyControlWidth and colours both boxes by its
 * index in the parent. KeyControlWidth therefore only takes effect if set before Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace BrireRa.WinForm.Editor.DbEditor
{
    /// <summary>
    /// 修改ConnectionStringBuilder的Item项，主要用于修改连接数据库的参数
    /// </summary>
    [ToolboxItem(false)]
    internal class EditConnStringBuilder : UserControl
    {
        private TextBox txt_ConnStringKey;
        private TextBox txt_ConnStringValue;
        /// <summary>
        /// -1 means the key box keeps its designer width of 75.
        /// </summary>
        int m_KeyControlWidth = -1;
        private System.ComponentModel.IContainer components = null;

        public EditConnStringBuilder()
        {
            InitializeComponent();
        }

        private void EditConnStringBuilder_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Top;

            if (!this.DesignMode)
            {
                if (KeyControlWidth != -1)
                {
                    // The value is scaled by 10. For example, 12 gives a key box 120 pixels wide.
                    txt_ConnStringKey.Width = KeyControlWidth * 10;
                }

                if (this.Parent != null)
                {
                    int curIndex = this.Parent.Controls.IndexOf(this);
                    // Even indexes 0, 2 and 4 get Silver and odd ones get InactiveCaption, so
                    // stacked rows alternate colours.
                    if (curIndex % 2 == 0)
                    {
                        txt_ConnStringValue.BackColor = txt_ConnStringKey.BackColor = Color.Silver;
                    }
                    else
                    {
                        txt_ConnStringValue.BackColor =
                            txt_ConnStringKey.BackColor = SystemColors.InactiveCaption;
                    }
                }
            }
        }

        /// <summary>
        /// 项目名
        /// </summary>
        public String Key
        {
            get { return txt_ConnStringKey.Text; }
            set
            {
                txt_ConnStringKey.Text = value; 
            }
        }

        /// <summary>
        /// 项目值
        /// </summary>
        public String Value
        {
            get { return txt_ConnStringValue.Text; }
            set
            {
                txt_ConnStringValue.Text = value; 
            }
        }

        /// <summary>
        /// 项目名的控件长度
        /// </summary>
        public int KeyControlWidth
        {
            get { return m_KeyControlWidth; }
            set { m_KeyControlWidth = value; }
        }


        #region 自动生成代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_ConnStringKey = new System.Windows.Forms.TextBox();
            this.txt_ConnStringValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txt_ConnStringKey
            // 
            this.txt_ConnStringKey.BackColor = System.Drawing.SystemColors.Control;
            this.txt_ConnStringKey.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ConnStringKey.Dock = System.Windows.Forms.DockStyle.Left;
            this.txt_ConnStringKey.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_ConnStringKey.Location = new System.Drawing.Point(0, 0);
            this.txt_ConnStringKey.Multiline = true;
            this.txt_ConnStringKey.Name = "txt_ConnStringKey";
            this.txt_ConnStringKey.ReadOnly = true;
            this.txt_ConnStringKey.Size = new System.Drawing.Size(75, 20);
            this.txt_ConnStringKey.TabIndex = 5;
            this.txt_ConnStringKey.Text = "Key:";
            this.txt_ConnStringKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_ConnStringValue
            // 
            this.txt_ConnStringValue.BackColor = System.Drawing.SystemColors.Control;
            this.txt_ConnStringValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ConnStringValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_ConnStringValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_ConnStringValue.Location = new System.Drawing.Point(75, 0);
            this.txt_ConnStringValue.Margin = new System.Windows.Forms.Padding(4);
            this.txt_ConnStringValue.Multiline = true;
            this.txt_ConnStringValue.Name = "txt_ConnStringValue";
            this.txt_ConnStringValue.Size = new System.Drawing.Size(75, 20);
            this.txt_ConnStringValue.TabIndex = 6;
            this.txt_ConnStringValue.Text = "Value";
            // 
            // EditConnStringBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_ConnStringValue);
            this.Controls.Add(this.txt_ConnStringKey);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EditConnStringBuilder";
            this.Size = new System.Drawing.Size(150, 20);
            this.Load += new System.EventHandler(this.EditConnStringBuilder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
