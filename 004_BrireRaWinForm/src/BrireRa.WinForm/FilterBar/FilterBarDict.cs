/*
 * A filter bar holding two dictionary edit boxes, Filter1 above Filter2, where each setting made
 * through this class is copied to both boxes so they stay configured alike. The dictionary name
 * and display member model are pushed into each box, the filter values are read straight from the
 * boxes and written after conversion to Int32, and width and read-only state are set on both but
 * read back from Filter1 alone.
 */
using System;
using System.ComponentModel;
using BrireRa.WinForm.Editor.DictEditor;
using BrireRa.WinForm.Properties;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 字典过滤栏
    /// </summary>
    [ToolboxItem(true)]
    [Description("字典过滤栏")]
    public class FilterBarDict : FilterBar
    {
        private EditDict Filter1;
        private EditDict Filter2;

        public FilterBarDict()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Filter1 = new EditDict();
            this.Filter2= new EditDict();
            this.SuspendLayout();
            // 
            // Filter1
            // 
            this.Filter1.Location = new System.Drawing.Point(71, 23);
            this.Filter1.Name = "Filter1";
            this.Filter1.Size = new System.Drawing.Size(184, 20);
            this.Filter1.TabIndex = 6;
            // 
            // Filter2
            // 
            this.Filter2.Location = new System.Drawing.Point(71, 51);
            this.Filter2.Name = "Filter2";
            this.Filter2.Size = new System.Drawing.Size(184, 20);
            this.Filter2.TabIndex = 7;

            this.Controls.Add(this.Filter2);
            this.Controls.Add(this.Filter1);
            this.FilterSelected = false;
            this.FilterName = null;
            this.FilterTable = null;
            this.Name = "FilterBarDict";
            this.Size = new System.Drawing.Size(996, 22);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 字典名称
        /// </summary>
        private string m_DictName;

        /// <summary>
        /// 获取或者设置字典名称
        /// </summary>
        [Browsable(false)]
        public string DictName
        {
            get { return m_DictName; }
            set
            {
                // The name is forwarded to both boxes before it is stored locally, so the getter
                // returns the last value set here.
                this.Filter1.DictName = value;
                this.Filter2.DictName = value;
                m_DictName = value;
            }
        }

        public void SetDisplayMemberModel(EntryMember displayMember)
        {
            this.Filter1.SetDisplayMemberModel(displayMember);
            this.Filter2.SetDisplayMemberModel(displayMember);
        }

        /// <summary>
        /// 获取或者设置过滤参数1
        /// </summary>
        [Browsable(false)]
        public override object Filter1Value
        {
            get { return Filter1.Value; }
            set
            {
                // Convert.ToInt32 turns null into 0 and throws FormatException for a non-numeric
                // string, e.g. "12" becomes 12 while "abc" fails.
                Filter1.Value = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 获取或者设置过滤参数2
        /// </summary>
        [Browsable(false)]
        public override object Filter2Value
        {
            get { return Filter2.Value; }
            set
            {
                Filter2.Value = Convert.ToInt32(value);
            }
        }


        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或者设置过滤栏输入框的长度")]
        public override int FilterBarBoxLength
        {
            // Only Filter1 is read; the setter keeps both widths equal, so this matches Filter2
            // unless a box is resized elsewhere.
            get { return Filter1.Width; }
            set
            {
                Filter1.Width = Filter2.Width = value;
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框是否只读
        /// </summary>
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或者设置过滤栏输入框是否只读")]
        public override bool FilterBarBoxReadOnly
        {
            // Read-only is the inverse of Enabled: setting true disables both boxes, while the
            // getter reports Filter1 only.
            get { return !Filter1.Enabled; }
            set
            {
                Filter1.Enabled = Filter2.Enabled = !value;
            }
        }
    }
}
