/*
 * Filter bar with two integer edit boxes. It passes their values through as objects and keeps
 * width and read-only settings the same for both.
 */
using System;
using System.ComponentModel;
using BrireRa.WinForm.Editor;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 整数型过滤栏
    /// </summary>
    [ToolboxItem(true)]
    [Description("整数过滤栏")]
    public class FilterBarInt : FilterBar
    {
        /// <summary>
        /// 过滤框1
        /// </summary>
        private EditInt Filter1;

        /// <summary>
        /// 过滤框2
        /// </summary>
        private EditInt Filter2;

        /// <summary>
        /// FilterBarInt构造函数
        /// </summary>
        public FilterBarInt()
        {
            // Builds both boxes with input method editing disabled and clears FilterSelected,
            // FilterName and FilterTable on the base bar.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.Filter2 = new BrireRa.WinForm.Editor.EditInt();
            this.Filter1 = new BrireRa.WinForm.Editor.EditInt();
            this.SuspendLayout();
            // 
            // Filter2
            // 
            this.Filter2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Filter2.Location = new System.Drawing.Point(70, 52);
            this.Filter2.Name = "Filter2";
            this.Filter2.Size = new System.Drawing.Size(185, 21);
            this.Filter2.TabIndex = 5;
            // 
            // Filter1
            // 
            this.Filter1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Filter1.Location = new System.Drawing.Point(70, 23);
            this.Filter1.Name = "Filter1";
            this.Filter1.Size = new System.Drawing.Size(185, 21);
            this.Filter1.TabIndex = 4;
            // 
            // FilterBarInt
            // 
            this.Controls.Add(this.Filter2);
            this.Controls.Add(this.Filter1);
            this.FilterSelected = false;
            this.FilterName = null;
            this.FilterTable = null;
            this.Name = "FilterBarInt";
            this.Size = new System.Drawing.Size(941, 22);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 过滤栏输入框1的输入值
        /// </summary>
        [Browsable(false)]
        public override object Filter1Value
        {
            get
            {
                return Filter1.Value;
            }
            set
            {
                // Convert.ToInt32 turns null into 0 and parses a numeric string such as "12";
                // "abc" throws FormatException, and values beyond the int range throw
                // OverflowException.
                Filter1.Value = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 过滤栏输入框2的输入值
        /// </summary>
        [Browsable(false)]
        public override object Filter2Value
        {
            get
            {
                return Filter2.Value;
            }
            set
            {
                // Same conversion as the first box, so a bound such as 3.6 is rounded to 4 rather
                // than cut off.
                Filter2.Value = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或者设置过滤栏输入框的长度")]
        [Category("过滤栏选项")]
        public override int FilterBarBoxLength
        {
            get
            {
                // The setter writes both widths, so reading the first box gives the common width.
                return Filter1.Width;
            }
            set
            {
                Filter1.Width = Filter2.Width = value;
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏是否只读
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或者设置过滤栏输入框是否只读")]
        [Category("过滤栏选项")]
        public override bool FilterBarBoxReadOnly
        {
            get
            {
                // Read-only maps onto Enabled, inverted, for both boxes together.
                return !this.Filter1.Enabled;
            }
            set
            {
                Filter1.Enabled = Filter2.Enabled = !value;
            }
        }

    }
}
