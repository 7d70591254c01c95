/*
 * A TextBox with a small check box docked inside its right edge that switches editing on and off.
 * Unchecking makes the box read-only and clears its text. The check box is hidden by default, and
 * while it is hidden it is forced to checked, so the text stays editable. Value writes are ignored
 * while editing is off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrireRa.WinForm.Editor
{
    [ToolboxItem( true )]
    public class EditString : TextBox
    {
        EditBool m_Chk_CanEdit;

        public EditString()
        {
            this.Width = 100;
            InitCanEdit();
        }

        private void InitCanEdit()
        {
            Chk_CanEdit = new EditBool();
            Chk_CanEdit.Dock = DockStyle.Right;
            // Copies the text box colours and uses a 15-pixel width with no caption, so only the
            // tick area shows inside the text box.
            Chk_CanEdit.BackColor = this.BackColor;
            Chk_CanEdit.ForeColor = this.ForeColor;
            Chk_CanEdit.Width = 15;
            Chk_CanEdit.Cursor = Cursors.Default;
            Chk_CanEdit.Text = string.Empty;
            Chk_CanEdit.CheckedChanged += new EventHandler( Chk_CanEdit_CheckedChanged );
            Chk_CanEdit.VisibleChanged += new EventHandler( Chk_CanEdit_VisibleChanged );
            this.Controls.Add( Chk_CanEdit );
            Chk_CanEdit.Visible = false;
        }

        EditBool Chk_CanEdit
        {
            get { return m_Chk_CanEdit; }
            set { m_Chk_CanEdit = value; }
        }

        /// <summary>
        /// When the check box is hidden the user has no way to re-enable editing, so it is forced
        /// to checked.
        /// </summary>
        void Chk_CanEdit_VisibleChanged( object sender, EventArgs e )
        {
            if ( !CanEditVisible )
            {
                Chk_CanEdit.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking locks the box and also clears its text, so a disabled field holds no value.
        /// </summary>
        void Chk_CanEdit_CheckedChanged( object sender, EventArgs e )
        {
            this.ReadOnly = !Chk_CanEdit.Checked;
            if ( !Chk_CanEdit.Checked )
            {
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// 获取或者设置是否能够编辑
        /// </summary>
        [Description( "获取或者设置是否能够编辑" )]
        [Category( "CanEdit" )]
        public bool CanEdit
        {
            get { return Chk_CanEdit.Checked; }
            set
            {
                // While the check box is hidden, any assignment ends up true. For example, CanEdit
                // = false with CanEditVisible false leaves the box editable.
                if ( CanEditVisible )
                {
                    Chk_CanEdit.Checked = value;
                }
                else
                {
                    Chk_CanEdit.Checked = true;
                }
            }
        }

        bool m_CanEditVisible = false;

        /// <summary>
        /// 获取或者设置屏蔽控件是否可见
        /// </summary>
        [Category( "CanEdit" )]
        [Description( "获取或者设置屏蔽控件是否可见" )]
        public bool CanEditVisible
        {
            get
            {
                return m_CanEditVisible;
            }
            set
            {
                m_CanEditVisible = value;
                // Hiding the check box fires VisibleChanged, which forces it to checked.
                Chk_CanEdit.Visible = value;
            }
        }

        [Browsable( false )]
        public string Value
        {
            get { return this.Text; }
            // Ignored while CanEdit is false. Setting Text directly still changes the content.
            set
            {
                if ( CanEdit )
                {
                    this.Text = value;
                }
            }
        }
    }
}
