/*
 * Edits one dictionary and its entries in a modal dialog. Open must run before the form is shown,
 * because every handler reads Dict, which stays null until then. Open creates a new DictEo when
 * the id is null or empty. Otherwise it loads the record and its entries, then fills the controls
 * and binds the grid. The add, edit and delete buttons change only the in-memory entry list.
 * Nothing is written until Save, which copies the controls back into Dict, refreshes the count and
 * runs SaveCheck. It then saves the dictionary and then the entries, and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrireRa.Util.General;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Dict.Eo;
using BrireRa.WinForm.Util;
using BrireRa.WinForm.Util.General;
using BrireRa.Util.Validate;
using BrireRa.Core.MineTo;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.WinForm.Dict.Bo;
using BrireRa.WinForm.Dict.Dao;

namespace BrireRa.WinForm.Dict.Frm
{
    /// <summary>
    /// 字典的窗体
    /// </summary>
    public class FrmDict:FrmBase
    {
        private ToolStrip tlsp_Dict;
        private ToolStripButton btn_Save;
        private ToolStripButton btn_AddDictEntry;
        private ToolStripButton btn_BuildEnum;
        private ToolStripSeparator separator_Save;
        private ToolStripButton btn_DeleteDictEntry;
        private ToolStripButton btn_UpdateDictEntry;
        private ToolStripSeparator separator_SUD;
        private DataGridView dgrd_DictEntries;
        private DictEo m_Dict; //字典的实体
        private Panel pnl_Top;
        private Panel pnl_Bottom;
        private Panel pnl_Fill;
        private DataGridViewTextBoxColumn col_EntryValue;
        private DataGridViewTextBoxColumn col_EntryName;
        private DataGridViewTextBoxColumn col_EntryCnName;
        private Label lbl_DictCnName;
        private Label lbl_DictName;
        private Editor.EditString edit_DictCnName;
        private Editor.EditString edit_DictName;

        /// <summary>
        /// Each form builds its own business objects, each over its own DAO.
        /// </summary>
        private DictBo m_DictBo = new DictBo(new DictDao());
        private DictEntryBo m_DictEntryBo = new DictEntryBo(new DictEntryDao());

        private System.ComponentModel.IContainer components = null;

        public FrmDict()
        {
            InitializeComponent();
            // The three designer columns bind through DataPropertyName. Turning auto-generation
            // off keeps the grid from adding an extra column for every public property of the
            // bound items.
            dgrd_DictEntries.AutoGenerateColumns = false;
        }

        public DictEo Dict
        {
            get { return m_Dict; }
            set { m_Dict = value; }
        }

        /// <summary>
        /// 根据ID打开一个窗口
        /// </summary>
        public void Open(string id)
        {
            // An empty string counts as no id, so the form opens a new dictionary.
            if (string.IsNullOrEmpty(id))
            {
                //新增
                Dict = new DictEo();
            }
            else
            {
                //修改
                Dict = m_DictBo.LoadDict(id);
                // The entries come from a separate query and replace the empty list that DictEo
                // created.
                Dict.DictEntries = m_DictEntryBo.LoadDictEntriesByDictId(id);
            }

            //更新界面
            Update2Ui();
            UpdateDictEntry();
        }

        /// <summary>
        /// 将码表数据更新到界面
        /// </summary>
        private void Update2Ui()
        {
            //横向映射属性
            BeanUtil4Win.CopyObj2Ctl(Dict, this);
        }

        /// <summary>
        /// 将界面更新码表的数据
        /// </summary>
        public void Update2Eo()
        {
            //横向映射属性
            BeanUtil4Win.CopyCtl2Obj(this, Dict);
        }

        /// <summary>
        /// 更新字典表的数据
        /// </summary>
        private void UpdateDictEntry()
        {
            // Assigning the same list reference again would not rebind the grid, so added or
            // removed entries would not show. Clearing to null first forces a full rebind.
            dgrd_DictEntries.DataSource = null;
            dgrd_DictEntries.DataSource = Dict.DictEntries.DataSource;
        }

        #region 按钮事件

        private void btn_AddDictEntry_Click(object sender, EventArgs e)
        {
            FrmDictEntry frm = new FrmDictEntry();

            //将现在的子项个数传递过去，这样可以产生默认值
            frm.CurrentEntryCount = Dict.DictEntries.DataSourceCount;

            // No entry object plus this dictionary's id tells the entry dialog to create a new
            // entry that belongs to this dictionary.
            frm.Open(null, Dict.Id);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Dict.DictEntries.Add(frm.DictEntry);
                //载入数据
                UpdateDictEntry();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on every path.
            frm.Dispose();
        }

        private void btn_UpdateDictEntry_Click(object sender, EventArgs e)
        {
            if (CurrentDictEntry != null)
            {
                FrmDictEntry frm = new FrmDictEntry();
                frm.Open(CurrentDictEntry, null);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The edited values are copied into the object already bound to the grid row
                    // rather than replacing it, so the list keeps the same instance.
                    BeanUtil.CopyObj2Obj(frm.DictEntry, CurrentDictEntry, true, false);
                    UpdateDictEntry();
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// 删除选中的字典项
        /// </summary>
        private void btn_DeleteDictEntry_Click(object sender, EventArgs e)
        {
            // Delete works on the fully selected rows, while edit works on CurrentRow, so the two
            // can affect different entries.
            DataGridViewSelectedRowCollection rows = dgrd_DictEntries.SelectedRows;

            if (rows != null && rows.Count > 0)
            {
                if (Confirm(string.Format("是否删除选中的{0}项字典项?", rows.Count)))
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        // Rows whose bound item is not a DictEntryEo, such as the grid's empty new
                        // row with a null item, are skipped.
                        DictEntryEo en = rows[i].DataBoundItem as DictEntryEo;
                        if (en != null)
                        {
                            Dict.DictEntries.Delete(en);
                        }
                        
                    }
                    UpdateDictEntry();
                }
            }
        }

        private void btn_BuildEnum_Click(object sender, EventArgs e)
        {
            // Uses the live text of the name boxes rather than Dict's properties, so unsaved name
            // edits appear in the generated text.
            string enumString = m_DictBo.BuildEnumString(edit_DictName.Text, edit_DictCnName.Text, Dict.DictEntries);
            Util.TipUtil.Tip_InfoBox.ShowMsg(enumString);
        }

        #endregion

        #region 保存逻辑

        /// <summary>
        /// 保存
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            //先从控件里面将值传递出来
            Update2Eo();

            // Recomputed from the in-memory list so the stored count matches the entries about to
            // be saved.
            Dict.DictEntryCount = Dict.DictEntries.DataSourceCount;

            // If the check fails, nothing is saved and the dialog stays open for corrections.
            if (SaveCheck())
            {
                try
                {
                    ShowTip("字典数据", "保存中...");
                    // The dictionary is saved before its entries. An exception from either call
                    // ends in the alert below, and DialogResult stays unset.
                    m_DictBo.SaveOrUpdate(Dict);
                    m_DictEntryBo.SaveOrUpdateOrDelete(Dict.DictEntries);

                    // Setting DialogResult on a modal form closes it and returns OK to the caller
                    // of ShowDialog.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    Alert("保存失败:\r\n" + ex.Message);
                }
                // Runs after both success and failure, so the tip never stays on screen.
                HideTip();
            }
        }

        /// <summary>
        /// 保存检查
        /// </summary>
        private bool SaveCheck()
        {
            //在内存中检查合法性
            try
            {
                // The in-memory rules run first. Any exception they throw becomes an alert and
                // fails the check.
                CheckEo.SaveOrUpdateEoCheck(Dict);
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }

            // Only new dictionaries are checked for a duplicate name, using the text box value.
            // Renaming an existing one is not checked here.
            if (Dict.State == PersistentState.New)
            {
                //如果是增加的处理
                //字典表名称的重复
                if (m_DictBo.CheckExistDictName(edit_DictName.Text))
                {
                    Alert(edit_DictName, "字典名称已经存在");
                    return false;
                }
            }

            //字典字段的名称没有重复, 并且要有一项字典子项
            bool hasDictEntry = false;
            // Names are checked before values. For example, entries (A,1),(B,1) fail on the value
            // 1, and entries (A,1),(A,2) fail on the name A at the second entry.
            List<string> l_EntryName = new List<string>();
            List<int> l_EntryValue = new List<int>();
            foreach (DictEntryEo en in Dict.DictEntries.DataSource)
            {
                hasDictEntry = true;
                if (l_EntryName.Contains(en.EntryName))
                {
                    Alert("字典项名称:" + en.EntryName + "已经存在");
                    return false;
                }
                l_EntryName.Add(en.EntryName);
                if (l_EntryValue.Contains(en.EntryValue))
                {
                    Alert("字典项值:" + en.EntryValue + "已经存在");
                    return false;
                }
                l_EntryValue.Add(en.EntryValue);
            }

            // An empty entry list fails even when every other check passes.
            if (!hasDictEntry)
            {
                Alert("至少要添加一项子项");
                return false;
            }
            return true;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Returns null when there is no grid, no current row, or the current row's item is missing
        /// or not a DictEntryEo. The edit button then does nothing.
        /// </summary>
        private DictEntryEo CurrentDictEntry
        {
            get
            {
                if (dgrd_DictEntries != null && dgrd_DictEntries.CurrentRow != null
                    && dgrd_DictEntries.CurrentRow.DataBoundItem != null)
                {
                    return dgrd_DictEntries.CurrentRow.DataBoundItem as DictEntryEo;
                }
                return null;
            }
        }
        #endregion

        #region windows创建生成的内容

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tlsp_Dict = new System.Windows.Forms.ToolStrip();
            this.btn_AddDictEntry = new System.Windows.Forms.ToolStripButton();
            this.btn_UpdateDictEntry = new System.Windows.Forms.ToolStripButton();
            this.btn_DeleteDictEntry = new System.Windows.Forms.ToolStripButton();
            this.separator_SUD = new System.Windows.Forms.ToolStripSeparator();
            this.btn_BuildEnum = new System.Windows.Forms.ToolStripButton();
            this.separator_Save = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Save = new System.Windows.Forms.ToolStripButton();
            this.dgrd_DictEntries = new System.Windows.Forms.DataGridView();
            this.col_EntryValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_EntryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_EntryCnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.edit_DictCnName = new BrireRa.WinForm.Editor.EditString();
            this.edit_DictName = new BrireRa.WinForm.Editor.EditString();
            this.lbl_DictCnName = new System.Windows.Forms.Label();
            this.lbl_DictName = new System.Windows.Forms.Label();
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.pnl_Fill = new System.Windows.Forms.Panel();
            this.tlsp_Dict.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_DictEntries)).BeginInit();
            this.pnl_Top.SuspendLayout();
            this.pnl_Bottom.SuspendLayout();
            this.pnl_Fill.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlsp_Dict
            // 
            this.tlsp_Dict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlsp_Dict.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsp_Dict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.separator_SUD,
            this.btn_Save,
            this.btn_BuildEnum,
            this.btn_DeleteDictEntry,
            this.separator_Save,
            this.btn_UpdateDictEntry,
            this.btn_AddDictEntry});
            this.tlsp_Dict.Location = new System.Drawing.Point(0, 0);
            this.tlsp_Dict.Name = "tlsp_Dict";
            this.tlsp_Dict.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tlsp_Dict.Size = new System.Drawing.Size(560, 38);
            this.tlsp_Dict.TabIndex = 0;
            this.tlsp_Dict.Text = "toolStrip1";
            // 
            // btn_AddDictEntry
            // 
            this.btn_AddDictEntry.Image = global::BrireRa.WinForm.Properties.Resources.add;
            this.btn_AddDictEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_AddDictEntry.Name = "btn_AddDictEntry";
            this.btn_AddDictEntry.Size = new System.Drawing.Size(80, 35);
            this.btn_AddDictEntry.Text = "  增加子项   ";
            this.btn_AddDictEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_AddDictEntry.Click += new System.EventHandler(this.btn_AddDictEntry_Click);
            // 
            // btn_UpdateDictEntry
            // 
            this.btn_UpdateDictEntry.Image = global::BrireRa.WinForm.Properties.Resources.edit;
            this.btn_UpdateDictEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_UpdateDictEntry.Name = "btn_UpdateDictEntry";
            this.btn_UpdateDictEntry.Size = new System.Drawing.Size(80, 35);
            this.btn_UpdateDictEntry.Text = "  编辑子项   ";
            this.btn_UpdateDictEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_UpdateDictEntry.Click += new System.EventHandler(this.btn_UpdateDictEntry_Click);
            // 
            // btn_DeleteDictEntry
            // 
            this.btn_DeleteDictEntry.Image = global::BrireRa.WinForm.Properties.Resources.delete;
            this.btn_DeleteDictEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DeleteDictEntry.Name = "btn_DeleteDictEntry";
            this.btn_DeleteDictEntry.Size = new System.Drawing.Size(80, 35);
            this.btn_DeleteDictEntry.Text = "  删除子项   ";
            this.btn_DeleteDictEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_DeleteDictEntry.Click += new System.EventHandler(this.btn_DeleteDictEntry_Click);
            // 
            // separator_SUD
            // 
            this.separator_SUD.Name = "separator_SUD";
            this.separator_SUD.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_BuildEnum
            // 
            this.btn_BuildEnum.Image = global::BrireRa.WinForm.Properties.Resources.load;
            this.btn_BuildEnum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_BuildEnum.Name = "btn_BuildEnum";
            this.btn_BuildEnum.Size = new System.Drawing.Size(80, 35);
            this.btn_BuildEnum.Text = "  生成枚举   ";
            this.btn_BuildEnum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_BuildEnum.Click += new System.EventHandler(this.btn_BuildEnum_Click);
            // 
            // separator_Save
            // 
            this.separator_Save.Name = "separator_Save";
            this.separator_Save.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_Save
            // 
            this.btn_Save.Image = global::BrireRa.WinForm.Properties.Resources.save;
            this.btn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(72, 35);
            this.btn_Save.Text = "    保 存    ";
            this.btn_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // dgrd_DictEntries
            // 
            this.dgrd_DictEntries.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgrd_DictEntries.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgrd_DictEntries.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgrd_DictEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrd_DictEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_EntryValue,
            this.col_EntryName,
            this.col_EntryCnName});
            this.dgrd_DictEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrd_DictEntries.Location = new System.Drawing.Point(0, 0);
            this.dgrd_DictEntries.Name = "dgrd_DictEntries";
            this.dgrd_DictEntries.RowHeadersWidth = 30;
            this.dgrd_DictEntries.RowTemplate.Height = 23;
            this.dgrd_DictEntries.Size = new System.Drawing.Size(560, 328);
            this.dgrd_DictEntries.TabIndex = 0;
            // 
            // col_EntryValue
            // 
            this.col_EntryValue.DataPropertyName = "EntryValue";
            this.col_EntryValue.HeaderText = "枚举值";
            this.col_EntryValue.Name = "col_EntryValue";
            this.col_EntryValue.ReadOnly = true;
            this.col_EntryValue.ToolTipText = "枚举值";
            // 
            // col_EntryName
            // 
            this.col_EntryName.DataPropertyName = "EntryName";
            this.col_EntryName.HeaderText = "字典项名称";
            this.col_EntryName.Name = "col_EntryName";
            this.col_EntryName.ReadOnly = true;
            this.col_EntryName.ToolTipText = "字典项名称";
            // 
            // col_EntryCnName
            // 
            this.col_EntryCnName.DataPropertyName = "EntryCnName";
            this.col_EntryCnName.HeaderText = "中文名称";
            this.col_EntryCnName.Name = "col_EntryCnName";
            this.col_EntryCnName.ReadOnly = true;
            this.col_EntryCnName.ToolTipText = "中文名称";
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.edit_DictCnName);
            this.pnl_Top.Controls.Add(this.edit_DictName);
            this.pnl_Top.Controls.Add(this.lbl_DictCnName);
            this.pnl_Top.Controls.Add(this.lbl_DictName);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(560, 34);
            this.pnl_Top.TabIndex = 9;
            // 
            // edit_DictCnName
            // 
            this.edit_DictCnName.CanEdit = true;
            this.edit_DictCnName.CanEditVisible = false;
            this.edit_DictCnName.Location = new System.Drawing.Point(345, 7);
            this.edit_DictCnName.Name = "edit_DictCnName";
            this.edit_DictCnName.Size = new System.Drawing.Size(150, 21);
            this.edit_DictCnName.TabIndex = 11;
            this.edit_DictCnName.Value = "";
            // 
            // edit_DictName
            // 
            this.edit_DictName.CanEdit = true;
            this.edit_DictName.CanEditVisible = false;
            this.edit_DictName.Location = new System.Drawing.Point(106, 7);
            this.edit_DictName.Name = "edit_DictName";
            this.edit_DictName.Size = new System.Drawing.Size(150, 21);
            this.edit_DictName.TabIndex = 10;
            this.edit_DictName.Value = "";
            // 
            // lbl_DictCnName
            // 
            this.lbl_DictCnName.AutoSize = true;
            this.lbl_DictCnName.Location = new System.Drawing.Point(281, 11);
            this.lbl_DictCnName.Name = "lbl_DictCnName";
            this.lbl_DictCnName.Size = new System.Drawing.Size(59, 12);
            this.lbl_DictCnName.TabIndex = 9;
            this.lbl_DictCnName.Text = "中文名称:";
            // 
            // lbl_DictName
            // 
            this.lbl_DictName.AutoSize = true;
            this.lbl_DictName.Location = new System.Drawing.Point(66, 11);
            this.lbl_DictName.Name = "lbl_DictName";
            this.lbl_DictName.Size = new System.Drawing.Size(35, 12);
            this.lbl_DictName.TabIndex = 8;
            this.lbl_DictName.Text = "名称:";
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.tlsp_Dict);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 362);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(560, 38);
            this.pnl_Bottom.TabIndex = 11;
            // 
            // pnl_Fill
            // 
            this.pnl_Fill.Controls.Add(this.dgrd_DictEntries);
            this.pnl_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Fill.Location = new System.Drawing.Point(0, 34);
            this.pnl_Fill.Name = "pnl_Fill";
            this.pnl_Fill.Size = new System.Drawing.Size(560, 328);
            this.pnl_Fill.TabIndex = 12;
            // 
            // FrmDict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.pnl_Fill);
            this.Controls.Add(this.pnl_Bottom);
            this.Controls.Add(this.pnl_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmDict";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字典详情";
            this.tlsp_Dict.ResumeLayout(false);
            this.tlsp_Dict.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_DictEntries)).EndInit();
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.pnl_Bottom.ResumeLayout(false);
            this.pnl_Bottom.PerformLayout();
            this.pnl_Fill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
