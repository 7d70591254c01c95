/*
 * A filter row for a query form: a check box switches the condition on, a drop-down picks the
 * comparison operator, and derived bars add the value editors. The check state and the chosen
 * operator set the control's height: 22 when unchecked, 50 when checked, and 80 for "介于", which
 * leaves room for a second value row. The operator is held twice, in m_FilterType and as the
 * combo's selected index. The FilterType setter pushes the value into the combo under a lock, and
 * a user selection on a checked bar copies the index back. ToString(DataBaseType) passes the bar
 * itself to FilterUtil to build the condition text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using BrireRa.Util.Filter;
using BrireRa.DataBase.Env;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// Holds no value editor itself, so Filter1Value, Filter2Value, FilterBarBoxLength and
    /// FilterBarBoxReadOnly stay plain stored values until a derived bar overrides them.
    /// </summary>
    [DefaultProperty("FilterBarLabel")]
    [ToolboxItem(false)]
    public class FilterBar : UserControl, IFilterBar, IFilter
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        private System.Windows.Forms.CheckBox chk_FilterBar;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        private System.Windows.Forms.ComboBox cbo_FilterBarOperType;

        public FilterBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Item order must match FilterType's numeric values, because the code casts SelectedIndex
        /// to FilterType and back; "介于" sits at index 6. The 256x18 size set here is replaced at
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.chk_FilterBar = new System.Windows.Forms.CheckBox();
            this.cbo_FilterBarOperType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chk_FilterBar
            // 
            this.chk_FilterBar.Location = new System.Drawing.Point(4, 1);
            this.chk_FilterBar.Name = "chk_FilterBar";
            this.chk_FilterBar.Size = new System.Drawing.Size(159, 19);
            this.chk_FilterBar.TabIndex = 0;
            this.chk_FilterBar.CheckedChanged += new System.EventHandler(this.chk_FilterBar_CheckedChanged);
            // 
            // cbo_FilterBarOperType
            // 
            this.cbo_FilterBarOperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FilterBarOperType.Items.AddRange(new object[] {
            "等于",
            "不等于",
            "大于",
            "大等于",
            "小于",
            "小等于",
            "介于",
            "包含",
            "左包含",
            "右包含"});
            this.cbo_FilterBarOperType.Location = new System.Drawing.Point(4, 23);
            this.cbo_FilterBarOperType.Name = "cbo_FilterBarOperType";
            this.cbo_FilterBarOperType.Size = new System.Drawing.Size(60, 20);
            this.cbo_FilterBarOperType.TabIndex = 1;
            this.cbo_FilterBarOperType.SelectedIndexChanged += new System.EventHandler(this.cbo_FilterBarOperType_SelectedIndexChanged);
            // 
            // FilterBar
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.cbo_FilterBarOperType);
            this.Controls.Add(this.chk_FilterBar);
            this.Name = "FilterBar";
            this.Size = new System.Drawing.Size(256, 18);
            this.Load += new System.EventHandler(this.FilterBar_Load);
            this.ResumeLayout(false);
        }

        //默认操作类型改变锁，用来禁止操作符改变重设默认操作符类型
        bool m_LockFilterTypeChange = false;
        
        //默认操作符类型
        FilterType m_FilterType = FilterType.Equal;

        /// <summary>
        /// Layout runs at Load rather than in the constructor, after designer-set properties such
        /// as FilterSelected and FilterType have been applied.
        /// </summary>
        private void FilterBar_Load(object sender, EventArgs e)
        {
            this.Dock = DockStyle.Top;
            FilterBarCheckedChange();

            // Assigning the current value back to itself runs the setter, which selects the
            // matching combo item; that fires SelectedIndexChanged and resizes a checked bar for
            // its operator.
            FilterType filterType = this.FilterType;
            this.FilterType = filterType;
        }

        #region 状态变化操作
        /// <summary>
        /// 检测过滤栏选中状态，并据此调整控件大小
        /// </summary>
        public virtual void FilterBarCheckedChange()
        {
            if (chk_FilterBar.Checked)
            {
                // Checked: the height depends on the operator text, and derived overrides of
                // FilterTypeCheckChange also run here.
                FilterTypeCheckChange(cbo_FilterBarOperType.Text);
            }
            else
            {
                // The combo starts at y=23, so a 22-pixel height leaves only the check box row
                // visible.
                this.Size = new Size(170,22);
            }
        }

        /// <summary>
        /// 检测过滤操作类型，并修改控件状态
        /// </summary>
        public virtual void FilterTypeCheckChange(String filterOperateType)
        {
            // Example: "介于" gives 170x80 for two value rows; any other operator gives 170x50 for
            // one row.
            switch (filterOperateType)
            {
                case "介于":
                    this.Size = new Size(170, 80);
                    break;
                default:
                    this.Size = new Size(170, 50);
                    break;
            }
        }
        #endregion

        #region 委托事件处理
        #region 过滤栏是否选中
        /// <summary>
        /// 过滤栏选中状态改变时更新控件状态
        /// </summary>
        void chk_FilterBar_CheckedChanged(object sender, EventArgs e)
        {
            FilterBarCheckedChange();
        }
        #endregion

        #region 操作类型变化

        /// <summary>
        /// 检测操作类型是否改变，并改变相应控件状态
        /// </summary>
        void cbo_FilterBarOperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the bar is unchecked, nothing happens, so m_FilterType is not updated from the
            // combo.
            if (chk_FilterBar.Checked)
            {
                FilterTypeCheckChange(cbo_FilterBarOperType.Text);

                // The lock is true only while the FilterType setter is writing the index, which
                // keeps a programmatic change from being written back through the setter.
                if (!m_LockFilterTypeChange)
                {
                    this.FilterType = (FilterType)cbo_FilterBarOperType.SelectedIndex;
                }
            }
        }
        #endregion

        #endregion

        #region 对外属性

        #region 过滤栏标签
        [Description("获取或设这过滤栏的标签")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FilterBarLabel
        {
            get
            {
                return this.chk_FilterBar.Text;
            }
            set
            {
                this.chk_FilterBar.Text = value;
            }
        }
        #endregion

        #region 是否参与过滤
        [Description("获取过滤器是否处于选中状态(只有选中状态的过滤器才参与过滤查询,默认为FALSE)")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool FilterSelected
        {
            get { return this.chk_FilterBar.Checked; }
            set{this.chk_FilterBar.Checked=value;}
        }
        #endregion

        #region 过滤栏对应表名
        string m_FilterTable;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取过滤器对应的表名(可为空)")]
        [Category("过滤栏选项")]
        public string FilterTable
        {
            get { return m_FilterTable; }
            set { m_FilterTable = value; }
        }
        #endregion

        #region 过滤栏对应过滤列名
        string m_FilterName;
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取过滤器对应的属性名或者列名")]
        public string FilterName
        {
            get { return m_FilterName; }
            set { m_FilterName = value; }
        }
        #endregion

        #region 过滤操作类型
        [Description("获取或者设置过滤器的过滤类型")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("过滤栏选项")]
        public FilterType FilterType
        {
            get { return m_FilterType; }
            set
            {
                m_FilterType = value;
                // Raising the lock before setting SelectedIndex keeps the SelectedIndexChanged
                // handler to resizing only; the lock is lowered once the event has run.
                m_LockFilterTypeChange = true;
                this.cbo_FilterBarOperType.SelectedIndex = (int)value;
                m_LockFilterTypeChange = false;
            }
        }
        #endregion

        #region 值1
        [Browsable(false)]
        public virtual object Filter1Value
        {
            get;
            set;
        }
        #endregion

        #region 值2
        [Browsable(false)]
        public virtual object Filter2Value
        {
            get;
            set;
        }
        #endregion

        #region 是否能改变操作符类型
        [Description("获取或设置是否能改变操作类型")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool FilterTypeAllowChange
        {
            get { return this.cbo_FilterBarOperType.Enabled; }
            set { this.cbo_FilterBarOperType.Enabled = value; }
        }
        #endregion

        #region 是否能选中作为过滤条件
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置是否能选中作为过滤条件")]
        public bool FilterBarAllowSelect
        {
            get { return this.chk_FilterBar.Enabled; }
            set { this.chk_FilterBar.Enabled = value; }
        }
        #endregion

        #region 过滤栏输入框长度
        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Category("过滤栏选项")]
        [Description("获取或者设置过滤栏输入框的长度")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int FilterBarBoxLength
        {
            get;
            set;
        }
        #endregion

        #region 过滤栏输入框是否可写
        /// <summary>
        /// 获取或者设置过滤栏输入框是否只读
        /// </summary>
        [Description("获取或者设置过滤栏输入框是否只读")]
        [Category("过滤栏选项")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool FilterBarBoxReadOnly
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 获取过滤条件字符串
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public string ToString(DataBaseType dbType)
        {
            // The bar itself is passed, so the condition is built from its current FilterName,
            // FilterTable, FilterType and values.
            return FilterUtil.GetFilterValue(this, dbType);
        }
        #endregion
    }
}
