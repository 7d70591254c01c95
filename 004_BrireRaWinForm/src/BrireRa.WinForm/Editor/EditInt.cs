using System;
using System.Windows.Forms;
using System.ComponentModel;
using BrireRa.Util.Validate;

namespace BrireRa.WinForm.Editor
{
    [ToolboxItem(true)]
    public class EditInt:TextBox
    {
        /// <summary>
        /// The initial "0" goes through the OnTextChanged validation like any other edit.
        /// </summary>
        public EditInt()
        {
            this.ImeMode = ImeMode.Disable;
            this.Width = 100;
            this.Text = "0";
            InitCanEdit();
        }

        #region 初始化CanEdit控件
        /// <summary>
        /// The check box sits inside the text box at its right edge. Handlers are attached before
        /// it is hidden, so if hiding raises VisibleChanged the box is forced checked while
        /// CanEditVisible is still false.
        /// </summary>
        void InitCanEdit()
        {
            this.Chk_CanEdit = new EditBool();
            this.Chk_CanEdit.Dock = DockStyle.Right;
            this.Chk_CanEdit.BackColor = this.BackColor;
            this.Chk_CanEdit.ForeColor = this.ForeColor;
            this.Chk_CanEdit.Width = 15;
            this.Chk_CanEdit.Cursor = Cursors.Default;
            this.Chk_CanEdit.Text = String.Empty;
            this.Chk_CanEdit.CheckedChanged += new EventHandler(Chk_CanEdit_CheckedChanged);
            this.Chk_CanEdit.VisibleChanged += new EventHandler(Chk_CanEdit_VisibleChanged);
            this.Controls.Add(Chk_CanEdit);
            this.Chk_CanEdit.Visible = false;
        }
        #endregion

        #region 控件绑定事件
        /// <summary>
        /// CanEdit控件
        /// </summary>
        EditBool Chk_CanEdit
        {
            get;
            set;
        }

        /// <summary>
        /// CANEdit控件可见状态改变事件
        /// </summary>
        void Chk_CanEdit_VisibleChanged(object sender, EventArgs e)
        {
            // A hidden check box is always kept checked, so it can never leave the text box
            // read-only.
            if (this.CanEditVisible == false)
            {
                this.Chk_CanEdit.Checked = true;
            }
        }

        /// <summary>
        /// CanEdit控件值改变事件
        /// </summary>
        void Chk_CanEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked means read-only and empty, and Value then reads 0.
            this.ReadOnly = !this.Chk_CanEdit.Checked;
            if (!this.Chk_CanEdit.Checked)
            {
                this.Text = String.Empty;
            }
        }
        #endregion

        #region 对外属性及方法

        #region 是否能输入
        /// <summary>
        /// 获取或者设置屏蔽控件是否选中
        /// </summary>
        [Description("获取或者设置屏蔽控件是否选中")]
        [Category("CanEdit")]
        public bool CanEdit
        {
            get
            {
                return Chk_CanEdit.Checked;
            }
            // While the check box is hidden, the requested value is ignored and CanEdit stays
            // true.
            set
            {
                if (this.CanEditVisible)
                {
                    this.Chk_CanEdit.Checked = value;
                }
                else
                {
                    this.Chk_CanEdit.Checked = true;
                }
            }
        }
        #endregion

        #region 是否可见
        bool m_CanEditVisible = false;
        /// <summary>
        /// 获取或者设置屏蔽控件是否可见
        /// </summary>
        [Description("获取或者设置屏蔽控件是否可见")]
        [Category("CanEdit")]
        public bool CanEditVisible
        {
            get
            {
                return m_CanEditVisible;
            }
            set
            {
                // The field is stored before Visible changes so the VisibleChanged handler sees
                // the new value. Hiding therefore also forces CanEdit to true.
                m_CanEditVisible = value;
                Chk_CanEdit.Visible = value;
            }
        }
        #endregion

        #region 值
        bool m_LockEditInt = false;

        String m_OriginalValue=String.Empty;
        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (!m_LockEditInt)
                {
                    string value = this.Text;
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Rejected text is replaced by the last accepted text. The lock makes the
                        // nested OnTextChanged skip validation, and the caret moves to the end.
                        // Empty text is always accepted.
                        if (!CheckInput.IsInteger(value))
                        {
                            m_LockEditInt = true;
                            this.Text = this.m_OriginalValue;
                            m_LockEditInt = false;
                            this.SelectionStart = this.Text.Length;
                        }
                    }
                    // This also runs after a rejection, so it then holds the restored text.
                    m_OriginalValue = this.Text;
                }
            }
            base.OnTextChanged(e);
        }

        [Browsable(false)]
        public int Value
        {
            get
            {
                // Empty text reads as 0. int.Parse throws FormatException or OverflowException for
                // other text it cannot read as an Int32.
                if (String.IsNullOrEmpty(this.Text))
                {
                    return 0;
                }
                else
                    return int.Parse(this.Text);
            }
            set
            {
                // Writes are dropped while CanEdit is false, so a read-only box stays empty.
                if (this.CanEdit)
                {
                    this.Text = value.ToString();
                }
            }
        }
        #endregion

        #endregion
    }
}
