/*
 * Composite date editor: a DateTimePicker docked to fill the control, beside a 42-pixel drop-down
 * list of date units (年 to 秒) docked on the right. Every public property forwards straight to one
 * of the two inner controls, so the editor keeps no state of its own.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrireRa.WinForm.Editor
{
    /// <summary>
    /// 日期编辑器：日期选择框加日期类型(年/月/周/日/时/分/秒)选择框
    /// </summary>
    [ToolboxItem(true)]
    public class EditDate : UserControl
    {
        #region 控件
        /// <summary>
        /// 日期选择框
        /// </summary>
        private DateTimePicker edit_Date;

        /// <summary>
        /// 日期类型选择框
        /// </summary>
        private ComboBox edit_DateType;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public EditDate()
        {
            // Builds both inner controls. The picker starts with the custom format yyyy-MM-dd
            // HH:mm:ss and the unit list starts on 日.
            InitializeComponent();
        }
        #endregion

        #region 初始化组件
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.edit_Date = new System.Windows.Forms.DateTimePicker();
            this.edit_DateType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // edit_Date
            // 
            this.edit_Date.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.edit_Date.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edit_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edit_Date.Name = "edit_Date";
            this.edit_Date.TabIndex = 0;
            // 
            // edit_DateType
            // 
            this.edit_DateType.Dock = System.Windows.Forms.DockStyle.Right;
            this.edit_DateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edit_DateType.Items.AddRange(new object[] {
            "年",
            "月",
            "周",
            "日",
            "时",
            "分",
            "秒"});
            this.edit_DateType.Name = "edit_DateType";
            this.edit_DateType.Width = 42;
            this.edit_DateType.TabIndex = 1;
            this.edit_DateType.SelectedItem = "日";
            // 
            // EditDate
            // 
            this.Controls.Add(this.edit_Date);
            this.Controls.Add(this.edit_DateType);
            this.Name = "EditDate";
            this.Size = new System.Drawing.Size(215, 21);
            this.ResumeLayout(false);
        }
        #endregion

        #region 对外属性

        #region 是否能输入
        /// <summary>
        /// 获取或者设置能否输入日期
        /// </summary>
        [Description("获取或者设置能否输入日期")]
        [Category("CanEdit")]
        public bool CanEdit
        {
            get
            {
                return edit_Date.Enabled;
            }
            set
            {
                // Disabling greys out only the picker. The unit list stays usable until
                // SelectDateTypeEnabled is cleared as well.
                edit_Date.Enabled = value;
            }
        }
        #endregion

        #region 日期类型
        /// <summary>
        /// 获取或者设置能否选择日期类型
        /// </summary>
        [Description("获取或者设置能否选择日期类型")]
        [Category("EditDate")]
        public bool SelectDateTypeEnabled
        {
            get
            {
                return edit_DateType.Enabled;
            }
            set
            {
                edit_DateType.Enabled = value;
            }
        }

        /// <summary>
        /// 获取或者设置选择的日期类型(年/月/周/日/时/分/秒)
        /// </summary>
        [Description("获取或者设置选择的日期类型(年/月/周/日/时/分/秒)")]
        [Category("EditDate")]
        public string SelectDateType
        {
            get
            {
                return edit_DateType.Text;
            }
            set
            {
                // A string that is not one of the seven items leaves the current choice unchanged.
                // With DropDownList, the getter returns that item's text.
                edit_DateType.SelectedItem = value;
            }
        }
        #endregion

        #region 值
        /// <summary>
        /// 获取或者设置日期值
        /// </summary>
        [Browsable(false)]
        public DateTime Value
        {
            get
            {
                return edit_Date.Value;
            }
            set
            {
                // DateTimePicker throws if the value lies outside its MinDate..MaxDate range.
                edit_Date.Value = value;
            }
        }
        #endregion

        #region 日期格式
        /// <summary>
        /// 获取或设置自定义日期/时间格式字符串
        /// </summary>
        [DefaultValue("yyyy-MM-dd HH:mm:ss")]
        [Category("EditDate")]
        [Description("获取或设置自定义日期/时间格式字符串")]
        public string CustomFormat
        {
            get
            {
                return edit_Date.CustomFormat;
            }
            set
            {
                // The format string takes effect only while Format is Custom. The Long, Short and
                // Time formats ignore it.
                edit_Date.CustomFormat = value;
            }
        }

        /// <summary>
        /// 获取或设置控件中显示的日期和时间格式
        /// </summary>
        [DefaultValue(DateTimePickerFormat.Custom)]
        [Category("EditDate")]
        [Description("获取或设置控件中显示的日期和时间格式")]
        public DateTimePickerFormat Format
        {
            get
            {
                return edit_Date.Format;
            }
            set
            {
                edit_Date.Format = value;
            }
        }
        #endregion

        #endregion
    }
}
