/*
 * TextBox that accepts only decimal text. Every text change is checked with CheckInput.IsDecimal,
 * and rejected text is replaced with the last accepted text. An EditBool checkbox docked inside
 * the right edge gates editing: unchecking it makes the box read-only and clears it. While the
 * checkbox is hidden, which is the default, it is forced checked. Value parses the text to
 * decimal, with empty text meaning 0.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BrireRa.Util.Validate;

namespace BrireRa.WinForm.Editor
{
    /// <summary>
    /// 浮点数编辑框
    /// </summary>
    [ToolboxItem(true)]
    public class EditDecimal : TextBox
    {
        public EditDecimal()
        {
            // Disables the input method editor so composed non-numeric characters cannot be
            // entered through it.
            this.ImeMode = ImeMode.Disable;
            this.Width = 100;
            this.Text = "0.0";
            this.InitCanEdit();
        }

        #region  CanEdit

        /// <summary>
        /// 数字是否可编辑
        /// </summary>
        private void InitCanEdit()
        {
            this.Chk_CanEdit = new EditBool();
            this.Chk_CanEdit.Dock = DockStyle.Right;
            this.Chk_CanEdit.BackColor = this.BackColor;
            this.Chk_CanEdit.ForeColor = this.ForeColor;
            this.Chk_CanEdit.Width = 15;
            this.Chk_CanEdit.Cursor = Cursors.Default;
            this.Chk_CanEdit.Text = string.Empty;
            this.Chk_CanEdit.CheckedChanged += new System.EventHandler(this.Chk_CanEdit_CheckedChanged);
            this.Chk_CanEdit.VisibleChanged += new System.EventHandler(this.Chk_CanEdit_VisibleChanged);
            this.Controls.Add(this.Chk_CanEdit);
            this.Chk_CanEdit.Visible = false;
        }

        private EditBool m_Chk_CanEdit;
        private EditBool Chk_CanEdit
        {
            get { return m_Chk_CanEdit; }
            set { m_Chk_CanEdit = value; }
        }
        private void Chk_CanEdit_VisibleChanged(object sender, System.EventArgs e)
        {
            // Keeps a hidden checkbox from leaving the box locked: when visibility changes while
            // CanEditVisible is false, it is re-checked.
            if (!CanEditVisible)
            {
                Chk_CanEdit.Checked = true;
            }
        }

        private void Chk_CanEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ReadOnly = !Chk_CanEdit.Checked;
            if (!Chk_CanEdit.Checked)
            {
                // Clearing produces empty text, which the decimal filter accepts, so it is not
                // reverted.
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// 获取或者设置屏蔽控件是否选中
        /// </summary>
        [Category("CanEdit"), Description("获取或者设置屏蔽控件是否选中")]
        public bool CanEdit
        {
            get
            {
                return this.Chk_CanEdit.Checked;
            }
            // The requested value only applies while the checkbox is visible. When hidden, CanEdit
            // is forced to true.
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

        private bool m_CanEditVisible = false;

        /// <summary>
        /// 获取或者设置屏蔽控件是否可见
        /// </summary>
        [Description("获取或者设置屏蔽控件是否可见"), Category("CanEdit")]
        public bool CanEditVisible
        {
            get
            {
                return this.m_CanEditVisible;
            }
            set
            {
                // The field is set before Visible so the VisibleChanged handler sees the new
                // state.
                this.m_CanEditVisible = value;
                this.Chk_CanEdit.Visible = value;
            }
        }
        #endregion





        #region 只可以输入小数
        
        /// <summary>
        /// Example: with "1.5" accepted, typing "a" gives "1.5a", which fails IsDecimal, so Text is
        /// set back to "1.5". Empty text is always accepted, so the box can be cleared.
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // In the designer, text is not filtered and m_OriginalValue is not updated.
            if (!DesignMode)
            {
                if (!m_LockEditDecimal)
                {
                    string sValue = Text;
                    if (!string.IsNullOrEmpty(sValue))
                    {
                        if (!CheckInput.IsDecimal(sValue))
                        {
                            // The lock makes the nested OnTextChanged, raised by restoring Text,
                            // skip validation. That prevents re-validating or overwriting
                            // m_OriginalValue mid-restore.
                            m_LockEditDecimal = true;
                            Text = m_OriginalValue;
                            m_LockEditDecimal = false;
                            // Assigning Text resets the caret, so it is moved to the end of the
                            // restored value.
                            SelectionStart = Text.Length;
                        }
                    }
                    // Recorded after any restore, so it always holds the last accepted text.
                    m_OriginalValue = Text;
                }
            }
            // Runs for both the nested restore and the outer change. A rejected keystroke
            // therefore raises TextChanged twice, and both times Text already holds the restored
            // value.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Starts empty. A value rejected before any text has been accepted reverts to an empty
        /// box.
        /// </summary>
        private string m_OriginalValue = string.Empty;
        private bool m_LockEditDecimal = false;
        #endregion

        [Browsable(false)]
        public decimal Value
        {
            // Empty text yields 0. Otherwise decimal.Parse uses the current culture and throws if
            // the text is not in a form it accepts.
            get
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return 0.0m;
                }
                else
                return decimal.Parse(this.Text);
            }
            // Writes are ignored while CanEdit is false. value.ToString uses the current culture,
            // and the result then passes through the OnTextChanged filter.
            set
            {
                if (this.CanEdit)
                {
                    this.Text = value.ToString();
                }
            }
        }
    }
}
