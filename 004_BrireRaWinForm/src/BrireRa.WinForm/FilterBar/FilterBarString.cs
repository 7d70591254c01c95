/*
 * String variant of FilterBar that holds two EditString boxes. The boxes back the base class's
 * Filter1Value and Filter2Value. Width and read-only settings are always applied to both boxes
 * together, while the matching getters read Filter1 only.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 过滤框
    /// </summary>
    [Description("字符串过滤栏")]
    [ToolboxItem(true)]
    public class FilterBarString : FilterBar
    {
        private WinForm.Editor.EditString Filter1, Filter2;
        public FilterBarString()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Filter2 = new BrireRa.WinForm.Editor.EditString();
            this.Filter1 = new BrireRa.WinForm.Editor.EditString();
            this.SuspendLayout();
            // Filter2
            this.Filter2.Location = new System.Drawing.Point(71, 52);
            this.Filter2.Name = "Filter2";
            this.Filter2.Size = new System.Drawing.Size(185, 21);
            this.Filter2.TabIndex = 5;
            // Filter1
            this.Filter1.Location = new System.Drawing.Point(71, 23);
            this.Filter1.Name = "Filter1";
            this.Filter1.Size = new System.Drawing.Size(185, 21);
            this.Filter1.TabIndex = 4;
            this.Controls.Add(this.Filter2);
            this.Controls.Add(this.Filter1);
            this.FilterSelected = false;
            this.FilterName = null;
            this.FilterTable = null;
            this.Name = "FilterBarString";
            this.Size = new System.Drawing.Size(924, 22);
            this.Controls.SetChildIndex(this.Filter1, 0);
            this.Controls.SetChildIndex(this.Filter2, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 获取和设置第一个过滤栏输入框的值
        /// </summary>

        [Browsable(false)]
        public override object Filter1Value
        {
            get
            {
                return this.Filter1.Value;
            }
            set
            {
                // Convert.ToString maps null to an empty string, so clearing a filter with null
                // leaves an empty box.
                this.Filter1.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// 获取和设置第二个过滤栏输入框的值
        /// </summary>

        [Browsable(false)]
        public override object Filter2Value
        {
            get
            {
                return this.Filter2.Value;
            }
            set
            {
                this.Filter2.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Description("获取或者设置过滤栏输入框的长度"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("过滤栏选项")]
        public override int FilterBarBoxLength
        {
            get
            {
                return Filter1.Width;
            }
            set
            {
                // The chained assignment gives both boxes the same width.
                Filter1.Width = Filter2.Width = value;
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框是否只读
        /// </summary>
        [Description("获取或者设置过滤栏输入框是否只读"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("过滤栏选项")]
        public override bool FilterBarBoxReadOnly
        {
            get
            {
                // Read-only is implemented by disabling the boxes, and the state is reported from
                // Filter1 alone.
                return !Filter1.Enabled;
            }
            set
            {
                Filter1.Enabled = Filter2.Enabled = !value;
            }
        }
    }
}
