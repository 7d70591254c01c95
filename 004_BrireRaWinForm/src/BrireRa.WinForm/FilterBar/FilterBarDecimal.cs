/*
 * Provides a filter bar with two decimal inputs as the first and second filter values,
 * implementing the base FilterBar's value, width and read-only members. Values are passed as
 * object and converted with Convert.ToDecimal when set. Width and read-only settings always apply
 * to both boxes together, while the getters read only the first box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrireRa.WinForm.Editor;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 小数过滤栏
    /// </summary>
    [Description( "小数过滤栏" )]
    [ToolboxItem( true )]
    public class FilterBarDecimal : FilterBar
    {
        private EditDecimal Filter1;
        private EditDecimal Filter2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FilterBarDecimal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filter1 sits above Filter2 (y 23 and 52). The base filter state starts unselected, with
        /// no name or table.
        /// </summary>
        private void InitializeComponent()
        {
            Filter1 = new EditDecimal();
            Filter2 = new EditDecimal();
            this.SuspendLayout();
            // 
            // Filter1
            // 
            this.Filter1.ImeMode = ImeMode.Disable;
            this.Filter1.Location = new System.Drawing.Point( 71, 23 );
            this.Filter1.Name = "Filter1";
            this.Filter1.Size = new System.Drawing.Size( 186, 21 );
            this.Filter1.TabIndex = 2;
            // 
            // Filter2
            // 
            this.Filter2.ImeMode = ImeMode.Disable;
            this.Filter2.Location = new System.Drawing.Point( 71, 52 );
            this.Filter2.Name = "Filter2";
            this.Filter2.Size = new System.Drawing.Size( 186, 21 );
            this.Filter2.TabIndex = 3;
            // 
            // FilterBarDecimal
            // 
            this.Controls.Add( this.Filter2 );
            this.Controls.Add( this.Filter1 );
            this.FilterSelected = false;
            this.FilterName = null;
            this.FilterTable = null;
            this.Name = "FilterBarDecimal";
            this.Size = new System.Drawing.Size( 941, 22 );
            this.ResumeLayout( false );
        }

        #region IFilterBar 成员

        /// <summary>
        /// 获取或者设置第一个过滤值
        /// </summary>
        [Browsable( false )]
        public override object Filter1Value
        {
            get
            {
                return Filter1.Value;
            }
            set
            {
                // Convert.ToDecimal turns null into 0 and throws FormatException for text that is
                // not a number.
                Filter1.Value = Convert.ToDecimal( value );
            }
        }

        /// <summary>
        /// 获取或者设置第二个过滤值
        /// </summary>
        [Browsable( false )]
        public override object Filter2Value
        {
            get
            {
                return Filter2.Value;
            }
            set
            {
                Filter2.Value = Convert.ToDecimal( value );
            }
        }

        /// <summary>
        /// 获取或者设置过滤栏输入框的长度
        /// </summary>
        [Description( "获取或者设置过滤栏输入框的长度" )]
        [Category( "过滤栏选项" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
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
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Category( "过滤栏选项" )]
        [Description( "获取或者设置过滤栏输入框是否只读" )]
        public override bool FilterBarBoxReadOnly
        {
            get
            {
                // Read-only is shown by disabling the boxes. Reading only Filter1 works because
                // the setter always changes both.
                return !Filter1.Enabled;
            }
            set
            {
                Filter1.Enabled = Filter2.Enabled = !value;
            }
        }

        #endregion
    }
}
