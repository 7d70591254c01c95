/*
 * Filter bar with two single-character edit boxes. It exposes their values as objects through the
 * FilterBar overrides and applies width and read-only settings to both boxes at once.
 */
using System;
using System.ComponentModel;
using BrireRa.WinForm.Editor;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 字符型过滤栏
    /// </summary>
    [ToolboxItem(true)]
    [Description("字符过滤栏")]
    public class FilterBarChar : FilterBar
    {
        /// <summary>
        /// 过滤框1
        /// </summary>
        private EditChar Filter1;

        /// <summary>
        /// 过滤框2
        /// </summary>
        private EditChar Filter2;

        /// <summary>
        /// FilterBarChar构造函数
        /// </summary>
        public FilterBarChar()
        {
            // Builds both boxes with MaxLength 1 and an initial value of '\0', the second placed
            // below the first.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            Filter2 = new BrireRa.WinForm.Editor.EditChar();
            Filter1 = new BrireRa.WinForm.Editor.EditChar();
            this.SuspendLayout();
            // 
            // Filter2
            // 
            Filter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Filter2.CanEdit = true;
            Filter2.CanEditVisible = false;
            Filter2.Location = new System.Drawing.Point(71, 52);
            Filter2.MaxLength = 1;
            Filter2.Name = "Filter2";
            Filter2.Size = new System.Drawing.Size(185, 21);
            Filter2.TabIndex = 5;
            Filter2.Value = '\0';
            // 
            // Filter1
            // 
            Filter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Filter1.CanEdit = true;
            Filter1.CanEditVisible = false;
            Filter1.Location = new System.Drawing.Point(71, 23);
            Filter1.MaxLength = 1;
            Filter1.Name = "Filter1";
            Filter1.Size = new System.Drawing.Size(185, 21);
            Filter1.TabIndex = 4;
            Filter1.Value = '\0';
            // 
            // FilterBarChar
            // 
            this.Controls.Add(Filter2);
            this.Controls.Add(Filter1);
            this.Name = "FilterBarChar";
            this.Size = new System.Drawing.Size(990, 22);
            this.Controls.SetChildIndex(Filter1, 0);
            this.Controls.SetChildIndex(Filter2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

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
                // Convert.ToChar turns null into '\0' and accepts a one-character string, while a
                // longer string such as "ab" throws FormatException.
                Filter1.Value = Convert.ToChar(value);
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
                // Same conversion as the first box; the getter returns the char boxed as an
                // object.
                Filter2.Value = Convert.ToChar(value);
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Description("获取或者设置过滤栏输入框的长度")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("过滤栏选项")]
        public override int FilterBarBoxLength
        {
            get
            {
                // Both boxes share one width, so the first box alone answers for the pair.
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
        [Description("获取或者设置过滤栏输入框是否只读")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool FilterBarBoxReadOnly
        {
            get
            {
                // Read-only is expressed by disabling the boxes rather than by a read-only flag,
                // so disabled boxes also cannot take focus.
                return !this.Filter1.Enabled;
            }
            set
            {
                Filter1.Enabled = Filter2.Enabled = !value;
            }
        }

    }
}
