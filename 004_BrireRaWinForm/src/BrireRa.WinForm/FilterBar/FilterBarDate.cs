/*
 * A date filter bar with two date editors, the lower and upper values of the condition. The editor
 * in the upper row stays visible whenever the bar is checked. The one in the lower row shows only
 * at the 80-pixel height that the base class gives "介于". For that operator it also shows a unit
 * list and "<" / ">" buttons that shift both dates together by one unit. The value, width,
 * read-only and format properties forward to both editors. Getters read Filter1 only, so the two
 * editors agree as long as changes go through these properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using BrireRa.WinForm.Editor;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// Listed in the toolbox, unlike the FilterBar base.
    /// </summary>
    [ToolboxItem(true)]
    [Description("日期过滤栏")]
    public class FilterBarDate : FilterBar
    {
        private EditDate Filter1;
        private System.Windows.Forms.Button btn_DateAdd;
        private System.Windows.Forms.Button btn_DateReduce;
        private System.Windows.Forms.ComboBox edit_TransDateType;
        private EditDate Filter2;

        public FilterBarDate()
        {
            InitializeComponent();
            // The base constructor has already built the check box and operator combo; this sets
            // "日" as the default shift unit.
            if (!this.DesignMode)
            {
                edit_TransDateType.SelectedItem = "日";
            }
        }

        /// <summary>
        /// Filter1 at y=22 fits the 50-pixel height, while Filter2 at y=51 shows only at the
        /// 80-pixel "介于" height. The shift controls sit on the check box row, to its right.
        /// </summary>
        private void InitializeComponent()
        {
            this.Filter2 = new EditDate();
            this.Filter1 = new EditDate();
            this.btn_DateAdd = new System.Windows.Forms.Button();
            this.btn_DateReduce = new System.Windows.Forms.Button();
            this.edit_TransDateType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // Filter2
            // 
            this.Filter2.CanEdit = true;
            this.Filter2.SelectDateTypeEnabled = true;
            this.Filter2.Location = new System.Drawing.Point(68, 51);
            this.Filter2.Name = "Filter2";
            this.Filter2.SelectDateType = "日";
            this.Filter2.Size = new System.Drawing.Size(215, 21);
            this.Filter2.TabIndex = 4;
            // 
            // Filter1
            // 
            this.Filter1.CanEdit = true;
            this.Filter1.SelectDateTypeEnabled = true;
            this.Filter1.Location = new System.Drawing.Point(68, 22);
            this.Filter1.Name = "Filter1";
            this.Filter1.SelectDateType = "日";
            this.Filter1.Size = new System.Drawing.Size(215, 21);
            this.Filter1.TabIndex = 5;
            // 
            // btn_DateAdd
            // 
            this.btn_DateAdd.Location = new System.Drawing.Point(190, 0);
            this.btn_DateAdd.Name = "btn_DateAdd";
            this.btn_DateAdd.Size = new System.Drawing.Size(22, 21);
            this.btn_DateAdd.TabIndex = 11;
            this.btn_DateAdd.Text = ">";
            this.btn_DateAdd.Visible = false;
            this.btn_DateAdd.Click += new System.EventHandler(this.btn_DateAdd_Click);
            // 
            // btn_DateReduce
            // 
            this.btn_DateReduce.Location = new System.Drawing.Point(162, 0);
            this.btn_DateReduce.Name = "btn_DateReduce";
            this.btn_DateReduce.Size = new System.Drawing.Size(20, 21);
            this.btn_DateReduce.TabIndex = 10;
            this.btn_DateReduce.Text = "<";
            this.btn_DateReduce.Visible = false;
            this.btn_DateReduce.Click += new System.EventHandler(this.btn_DateReduce_Click);
            // 
            // edit_TransDateType
            // 
            this.edit_TransDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edit_TransDateType.Items.AddRange(new object[] {
            "年",
            "月",
            "周",
            "日",
            "时",
            "分",
            "秒"});
            this.edit_TransDateType.Location = new System.Drawing.Point(220, 0);
            this.edit_TransDateType.Name = "edit_TransDateType";
            this.edit_TransDateType.Size = new System.Drawing.Size(42, 20);
            this.edit_TransDateType.TabIndex = 9;
            this.edit_TransDateType.Visible = false;
            // 
            // FilterBarDate
            // 
            this.Controls.Add(this.btn_DateAdd);
            this.Controls.Add(this.btn_DateReduce);
            this.Controls.Add(this.edit_TransDateType);
            this.Controls.Add(this.Filter1);
            this.Controls.Add(this.Filter2);
            this.Name = "FilterBarDate";
            this.Size = new System.Drawing.Size(1068, 22);
            this.Controls.SetChildIndex(this.Filter2, 0);
            this.Controls.SetChildIndex(this.Filter1, 0);
            this.Controls.SetChildIndex(this.edit_TransDateType, 0);
            this.Controls.SetChildIndex(this.btn_DateReduce, 0);
            this.Controls.SetChildIndex(this.btn_DateAdd, 0);
            this.ResumeLayout(false);
        }

        #region 检测过滤栏是否选中
        /// <summary>
        /// 检测过滤栏是否选中
        /// </summary>
        public override void FilterBarCheckedChange()
        {
            // Hides the shift controls when unchecked. When checked, the base call reaches
            // FilterTypeCheckChange below, which sets them again, so they end up visible only when
            // the bar is checked and the operator is "介于".
            btn_DateAdd.Visible=btn_DateReduce.Visible = edit_TransDateType.Visible=FilterSelected;

            // The base call sets the height, which decides how many editor rows show.
            base.FilterBarCheckedChange();
        }
        #endregion

        #region 检测操作类型变化
        /// <summary>
        /// 检测操作类型是否改变，并修改相应控件状态
        /// </summary>
        /// <param name="filterOperateType"></param>
        public override void FilterTypeCheckChange(string filterOperateType)
        {
            // Visibility is set before the base call resizes the control, so the buttons and the
            // second row change together.
            switch (filterOperateType)
            {
                case "介于":
                    btn_DateAdd.Visible=btn_DateReduce.Visible = edit_TransDateType.Visible=true;
                    break;
                default:
                    btn_DateAdd.Visible = btn_DateReduce.Visible = edit_TransDateType.Visible = false;
                    break;
            }
            base.FilterTypeCheckChange(filterOperateType);
        }
        #endregion

        #region 日期按所选单位增减事件
        /// <summary>
        /// 按所选单位增加日期事件
        /// </summary>
        private void btn_DateAdd_Click(object sender, EventArgs e)
        {
            // A date already at DateTime.MaxValue in either editor stops the shift, so both
            // editors stay in step. Nothing can exceed MaxValue, so the comparison only matches
            // equality.
            if (this.Filter1.Value >= DateTime.MaxValue || this.Filter2.Value >= DateTime.MaxValue)
            {
                return;
            }
            // Both dates move by the same unit, so a span of three days moved by "周" stays three
            // days long and moves seven days later. An unmatched unit text changes nothing.
            switch (edit_TransDateType.Text)
            {
                case "年":
                    this.Filter1.Value = this.Filter1.Value.AddYears(1);
                    this.Filter2.Value = this.Filter2.Value.AddYears(1);
                    return;
                case "月":
                    this.Filter1.Value = this.Filter1.Value.AddMonths(1);
                    this.Filter2.Value = this.Filter2.Value.AddMonths(1);
                    return;
                case "周":
                    this.Filter1.Value = this.Filter1.Value.AddDays(7);
                    this.Filter2.Value = this.Filter2.Value.AddDays(7);
                    return;
                case "日":
                    this.Filter1.Value = this.Filter1.Value.AddDays(1);
                    this.Filter2.Value = this.Filter2.Value.AddDays(1);
                    return;
                case "时":
                    this.Filter1.Value = this.Filter1.Value.AddHours(1);
                    this.Filter2.Value = this.Filter2.Value.AddHours(1);
                    return;
                case "分":
                    this.Filter1.Value = this.Filter1.Value.AddMinutes(1);
                    this.Filter2.Value = this.Filter2.Value.AddMinutes(1);
                    return;
                case "秒":
                    this.Filter1.Value = this.Filter1.Value.AddSeconds(1);
                    this.Filter2.Value = this.Filter2.Value.AddSeconds(1);
                    return;
            }
        }

        /// <summary>
        /// 按所选单位减少日期事件
        /// </summary>
        private void btn_DateReduce_Click(object sender, EventArgs e)
        {
            // This mirrors the add guard: either date at DateTime.MinValue leaves both editors
            // unchanged.
            if (this.Filter1.Value <= DateTime.MinValue || this.Filter2.Value <= DateTime.MinValue)
            {
                return;
            }
            switch (edit_TransDateType.Text)
            {
                case "年":
                    this.Filter1.Value = this.Filter1.Value.AddYears(-1);
                    this.Filter2.Value = this.Filter2.Value.AddYears(-1);
                    return;
                case "月":
                    this.Filter1.Value = this.Filter1.Value.AddMonths(-1);
                    this.Filter2.Value = this.Filter2.Value.AddMonths(-1);
                    return;
                case "周":
                    this.Filter1.Value = this.Filter1.Value.AddDays(-7);
                    this.Filter2.Value = this.Filter2.Value.AddDays(-7);
                    return;
                case "日":
                    this.Filter1.Value = this.Filter1.Value.AddDays(-1);
                    this.Filter2.Value = this.Filter2.Value.AddDays(-1);
                    return;
                case "时":
                    this.Filter1.Value = this.Filter1.Value.AddHours(-1);
                    this.Filter2.Value = this.Filter2.Value.AddHours(-1);
                    return;
                case "分":
                    this.Filter1.Value = this.Filter1.Value.AddMinutes(-1);
                    this.Filter2.Value = this.Filter2.Value.AddMinutes(-1);
                    return;
                case "秒":
                    this.Filter1.Value = this.Filter1.Value.AddSeconds(-1);
                    this.Filter2.Value = this.Filter2.Value.AddSeconds(-1);
                    return;
            }
        }
        #endregion

        #region 对外属性

        #region 过滤值1
        /// <summary>
        /// 获取或设置过滤栏的值
        /// </summary>
        [Browsable(false)]
        public override object Filter1Value
        {
            get
            {
                // Returns the editor's value boxed, not null, even when the user has not picked a
                // date.
                return Filter1.Value;
            }
            set
            {
                // Convert.ToDateTime returns DateTime.MinValue for null. It parses strings with
                // the current culture and throws for values it cannot convert.
                Filter1.Value = Convert.ToDateTime(value);
            }
        }
        #endregion

        #region 过滤值2
        /// <summary>
        /// 获取或设置过滤栏的值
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
                Filter2.Value = Convert.ToDateTime(value);
            }
        }
        #endregion

        #region 过滤栏输入框长度
        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Category("过滤栏选项")]
        [Description("获取或者设置过滤栏输入框的长度")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override int FilterBarBoxLength
        {
            get
            {
                // Reads only Filter1; the setter keeps both editors the same width.
                return this.Filter1.Width;
            }
            set
            {
                this.Filter1.Width = this.Filter2.Width=value;
            }
        }
        #endregion

        #region 过滤栏输入框是否可写
        /// <summary>
        /// 获取或者设置过滤栏输入框是否只读
        /// </summary>
        [Description("获取或者设置过滤栏输入框是否只读")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool FilterBarBoxReadOnly
        {
            get
            {
                // Read-only is stored as the inverse of Enabled: setting true disables both
                // editors.
                return !Filter1.Enabled;
            }
            set
            {
                Filter1.Enabled = this.Filter2.Enabled = !value;
            }
        }
        #endregion

        #region 日期格式
        /// <summary>
        /// 获取或设置自定义日期/时间格式字符串
        /// </summary>
        [DefaultValue("yyyy-MM-dd HH:mm:ss")]
        [Category("FilterBarDate")]
        [Localizable(true)]
        [Description("获取或设置自定义日期/时间格式字符串")]
        public string CustomFormat
        {
            get
            {
                return Filter1.CustomFormat;
            }
            set
            {
                // Both editors get the same format, so the lower and upper values always display
                // alike.
                Filter1.CustomFormat = Filter2.CustomFormat = value;
            }
        }

        /// <summary>
        /// 获取或设置控件中显示的日期和时间格式
        /// </summary>
        [DefaultValue(DateTimePickerFormat.Custom)]
        [Description("获取或设置控件中显示的日期和时间格式")]
        [Category("FilterBarDate")]
        public DateTimePickerFormat Format
        {
            get
            {
                return Filter1.Format;
            }
            set
            {
                Filter1.Format = Filter2.Format = value;
            }
        }
        #endregion

        #region 日期类型
        /// <summary>
        /// 获取或者设置能否选择日期类型
        /// </summary>
        [Description("获取或者设置能否选择日期类型")]
        [Category("FilterBarDate")]
        public bool SelectDateTypeEnabled
        {
            get
            {
                // Same pattern as the format properties: set on both editors, read from Filter1.
                return Filter1.SelectDateTypeEnabled;
            }
            set
            {
                Filter1.SelectDateTypeEnabled = Filter2.SelectDateTypeEnabled = value;
            }
        }

        /// <summary>
        /// 选择的日期类型
        /// </summary>
        [Description("选择的日期类型")]
        [Category("FilterBarDate")]
        public string SelectDateType
        {
            get
            {
                return Filter1.SelectDateType;
            }
            set
            {
                Filter1.SelectDateType = Filter2.SelectDateType = value;
            }
        }
        #endregion
        #endregion
    }
}
