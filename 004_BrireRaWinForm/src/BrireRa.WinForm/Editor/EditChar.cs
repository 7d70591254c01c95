/*
 * Single-character TextBox with an EditBool checkbox docked inside its right edge. The checkbox
 * gates editing: unchecking it makes the box read-only and clears the text. The checkbox is hidden
 * by default, and while it is hidden it is forced checked, so the box stays editable. Value
 * converts the text to a char and only writes when editing is allowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrireRa.WinForm.Util.General;

namespace BrireRa.WinForm.Editor
{
    /// <summary>
    /// 字符编辑框，即只能输入一个字符的编辑框
    /// </summary>
    [ToolboxItem(true)]
    public class EditChar : TextBox
    {
        public EditChar()
        {
            this.MaxLength = 1;
            this.Width = 50;
            this.InitCanEdit();
        }

        #region 字符是否可编辑

        /// <summary>
        /// The checkbox is added to the text box's own Controls, so it draws inside the box.
        /// Handlers are attached before Visible is set false, so visibility changes from here on
        /// run the hidden-means-checked rule.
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
        /// <summary>
        /// Keeps a hidden checkbox from leaving the box locked: whenever visibility changes while
        /// CanEditVisible is false, the box is checked again.
        /// </summary>
        private void Chk_CanEdit_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!CanEditVisible)
            {
                Chk_CanEdit.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking both locks and clears the box. Re-checking unlocks it but does not restore
        /// the old text.
        /// </summary>
        private void Chk_CanEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ReadOnly = !Chk_CanEdit.Checked;

            if (!Chk_CanEdit.Checked)
            {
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
            // The requested value only takes effect while the checkbox is visible. When it is
            // hidden, any assignment results in checked (true).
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
        [Category("CanEdit"), Description("获取或者设置屏蔽控件是否可见")]
        public bool CanEditVisible
        {
            get
            {
                return this.m_CanEditVisible;
            }
            // The field is set before Visible so that the VisibleChanged handler reads the new
            // value. Hiding the checkbox therefore also re-checks it.
            set
            {
                this.m_CanEditVisible = value;
                this.Chk_CanEdit.Visible = value;
            }
        }

        #endregion

        [Browsable(false)]
        public char Value
        {
            // Empty text yields '\0'. Otherwise char.Parse requires Text to be exactly one
            // character and throws FormatException for longer text set from code, since MaxLength
            // only limits typing.
            get
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return '\0';
                }
                else
                    return char.Parse(this.Text);
            }
            // Writes are ignored silently while CanEdit is false.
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
