/*
 * A ComboBox that lists dictionary entries loaded by name and exposes the selected entry's name,
 * Chinese name and integer value. Assigning DictName calls DictUtil.LoadDictEntries and binds the
 * returned list as DataSource, keeping the current value and display members. The read-only
 * properties and Value then read from SelectedItem or SelectedValue. DictName must be set before
 * the Value setter has any effect. In design mode nothing is loaded and the readers return empty
 * strings or int.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;


using BrireRa.Util;
using BrireRa.Util.Dict;
using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.WinForm.Editor.DictEditor
{
    /// <summary>
    /// 数据字典编辑器
    /// </summary>
    [ToolboxItem(true)]
    public class EditDict : ComboBox
    {
        /// <summary>
        /// 编辑字典项成员自定义控件
        /// </summary>
        public EditDict()
        {
            // DropDownList keeps the user to the listed entries. The member strings are the enum
            // names "EntryValue" and "EntryCnName", which binding looks up as properties on each
            // bound entry.
            this.Width = 150;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ValueMember = EntryMember.EntryValue.ToString();
            this.DisplayMember = EntryMember.EntryCnName.ToString();
        }

        private string m_DictName;
        private List<IDictEntry> DictEntries { get; set; }

        /// <summary>
        /// 设置显示成员
        /// </summary>
        /// <param name="displayMember">显示成员</param>
        public void SetDisplayMemberModel(EntryMember displayMember)
        {
            // The enum name becomes the property name, e.g. EntryMember.EntryName sets
            // DisplayMember to "EntryName".
            this.DisplayMember = displayMember.ToString();
        }

        /// <summary>
        /// 值成员
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string ValueMember
        {
            // These redeclared members only pass through to the base ComboBox; they exist to carry
            // attributes that hide them from the property grid and designer serialization.
            get
            {
                return base.ValueMember;
            }
            set
            {
                base.ValueMember = value;
            }
        }
        /// <summary>
        /// 显示成员
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string DisplayMember
        {
            get
            {
                return base.DisplayMember;
            }
            set
            {
                base.DisplayMember = value;
            }
        }

        /// <summary>
        /// 选中项
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                base.SelectedItem = value;
            }
        }

        /// <summary>
        /// 选中值
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object SelectedValue
        {
            get
            {
                return base.SelectedValue;
            }
            set
            {
                base.SelectedValue = value;
            }
        }

        /// <summary>
        /// 字典项名称
        /// </summary>
        [Browsable(false)]
        public string DictName
        {
            set
            {
                // Loading is skipped in design mode, for a null or empty name, and when the same
                // name is assigned again, so an unchanged name does not rebind.
                if (!DesignMode && !string.IsNullOrEmpty(value)
                    && !value.Equals(this.m_DictName))
                {
                    DictEntries = DictUtil.LoadDictEntries(value);
                    if (DictEntries != null)
                    {
                        // The members are saved before DataSource is reset and restored afterwards
                        // in case rebinding cleared them. Assigning null first forces a fresh bind
                        // even if the list object is the same.
                        string valMbV = this.ValueMember;
                        string disMbV = this.DisplayMember;
                        this.DataSource = null;
                        this.DataSource = DictEntries;
                        if (!string.IsNullOrEmpty(valMbV))
                        {
                            ValueMember = valMbV;
                        }
                        if (!string.IsNullOrEmpty(disMbV))
                        {
                            this.DisplayMember = disMbV;
                        }
                    }
                    // The name is recorded even when LoadDictEntries returned null, so assigning
                    // that name again will not retry the load.
                    m_DictName = value;
                }
            }
            get
            {
                return m_DictName;
            }
        }

        /// <summary>
        /// 字典项名称
        /// </summary>
        [Browsable(false)]
        public string EntryName
        {
            get
            {
                if (!DesignMode)
                {
                    // The cast yields null when nothing is selected or the item is not an
                    // IDictEntry, and the getter then falls through to an empty string.
                    IDictEntry entry = this.SelectedItem as IDictEntry;
                    if (entry != null)
                    {
                        return entry.EntryName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 字典项中文名称
        /// </summary>
        [Browsable(false)]
        public string EntryCnName
        {
            get
            {
                if (!DesignMode)
                {
                    IDictEntry entry = this.SelectedItem as IDictEntry;
                    if (entry != null)
                    {
                        return entry.EntryCnName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 字典项的值
        /// </summary>
        [Browsable(false)]
        public int Value
        {
            get
            {
                if (!DesignMode)
                {
                    // Convert.ToInt32 returns 0 for a null SelectedValue, so "no selection" reads
                    // as 0.
                    return Convert.ToInt32(this.SelectedValue);
                }
                // int.MinValue is returned only in design mode.
                return int.MinValue;
            }
            set
            {
                // The setter does nothing until DictName has been set, and the extremes
                // int.MinValue and int.MaxValue are never applied.
                if (!DesignMode && !string.IsNullOrEmpty(m_DictName)
                    && value < int.MaxValue && value > int.MinValue)
                {
                    this.SelectedValue = value;
                }
            }
        }
    }
}
