/*
 * Lists dictionary records in a paged, read-only grid filtered by dictionary name, and lets the
 * user add, edit or delete them. The search button asks the pager to reload its current page. The
 * pager's EvtChangePage handler then queries DictBo with the filter list, the page number and a
 * page size of 30, and rebinds the grid. Add and edit open FrmDict modally and, on OK, offer to
 * reload. Delete removes each selected dictionary and its entries inside one DictDb transaction
 * and rolls back on any exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrireRa.Util.Filter;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Dict.Bo;
using BrireRa.WinForm.Dict.Db;
using BrireRa.WinForm.Dict.Dao;
using BrireRa.WinForm.Dict.Eo;

namespace BrireRa.WinForm.Dict.Frm
{
    /// <summary>
    /// 字典表列表窗体
    /// </summary>
    public class FrmDictList : FrmBase
    {
        /// <summary>
        /// Dictionary and entry business objects, each built once per form over its own DAO.
        /// </summary>
        private DictBo m_DictBo = new DictBo(new DictDao());
        private DictEntryBo m_DictEntryBo = new DictEntryBo(new DictEntryDao());
        public FrmDictList()
        {
            InitializeComponent();

            // The three columns are declared in the designer and bound by DataPropertyName, so
            // automatic columns are turned off to keep only those three.
            dgrd_DictList.AutoGenerateColumns = false;
        }
        #region override Methods

        #endregion

        #region
        /// <summary>
        /// Created on first use around the single name filter bar and reused for every page query.
        /// </summary>
        private FilterList FilterBars
        {
            get
            {
                if (m_FilterBars == null)
                {
                    m_FilterBars = new FilterList(fltb_DictName);

                }
                return m_FilterBars;
            }
        }
        #endregion

        #region Methods 
        /// <summary>
        /// Points the filter bar at the dict_name field of the DICT table; the designer leaves both
        /// empty. Called from the Load handler.
        /// </summary>
        public void InitFilterBar()
        {
            fltb_DictName.FilterTable = "DICT";
            fltb_DictName.FilterName = "dict_name";
        }
        #endregion

        #region Event Handlers
        private void btn_Search_Click(object sender, EventArgs e)
        {
            // Loading goes through the pager instead of querying here; the other handlers call
            // this with null arguments to refresh.
            pge_DictList.LoadCurrentPage();
        }
        /// <summary>
        /// 更新字典表列表
        /// </summary>
        /// <param name="dicts"></param>
        private void UpdateDicts(System.Data.DataTable dicts)
        {
            // Setting null first drops the old binding before the new table is attached.
            dgrd_DictList.DataSource = null;
            dgrd_DictList.DataSource = dicts;
        }

        private void btn_AddDict_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDict frmDict = new FrmDict();
                // Open(null) prepares FrmDict for a new record. The list is reloaded only if the
                // dialog returns OK and the user then confirms.
                frmDict.Open(null);
                if (frmDict.ShowDialog() == DialogResult.OK)
                {
                    if (Confirm("增加字典", "操作成功,是否更新"))
                    {
                        btn_Search_Click(null, null);
                    }
                }
                frmDict.Dispose();
            }
            catch (Exception ex)
            {
                ShowInfoBox(ex);
            }
        }

        private void btn_UpdateDict_Click(object sender, EventArgs e)
        {
            // Uses the grid's current row, not the selection, and does nothing when there is none.
            // The row's id is passed to Open so the existing record is loaded.
            DataRow cuRow = CurrentRow;
            if (cuRow != null)
            {
                FrmDict frmDict = new FrmDict();
                frmDict.Open(cuRow["id"].ToString());
                if (frmDict.ShowDialog() == DialogResult.OK)
                {
                    if (Confirm("修改字典", "操作成功,是否更新"))
                    {
                        btn_Search_Click(null, null);
                    }
                }
                frmDict.Dispose();
            }
        }

        private void btn_DeleteDict_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dgrd_DictList.SelectedRows;
            // Works on every selected row, skipping rows without a DataRowView or with an empty
            // id. For each id the dictionary is loaded and deleted, then its entries are deleted
            // by dictionary id. Everything is inside one transaction, so a failure on any row also
            // rolls back the rows deleted before it.
            if (selectedRows != null && selectedRows.Count > 0)
            {
                if (Confirm("删除字典,请慎重", string.Format("是否删除选中的{0}项字典及其子项?", selectedRows.Count)))
                {
                    try
                    {
                        DictDb.Value.BeginTransaction();
                        for (int i = 0; i < selectedRows.Count; i++)
                        {

                            DataRowView drv = selectedRows[i].DataBoundItem as DataRowView;
                            if (drv != null)
                            {
                                DataRow dr = drv.Row;
                                if (dr != null)
                                {
                                    string id = dr["id"].ToString();
                                    if (!string.IsNullOrEmpty(id))
                                    {
                                        // Shows the zero-based position within the selection; the
                                        // third selected row shows 2.
                                        ShowTip("删除字典:" + i);
                                        //删除字典
                                        DictEo de = m_DictBo.LoadDict(id);
                                        m_DictBo.Delete(de);
                                        //删除字典项
                                        m_DictEntryBo.DeleteDictEntryByDictId(id);
                                    }
                                }
                            }
                        }
                        // Reached only when every selected row has been processed without an
                        // exception.
                        DictDb.Value.CommitTrancation();
                    }
                    catch (Exception ex)
                    {
                        // The tip is hidden before the rollback and the exception box, and the
                        // return skips the refresh prompt.
                        HideTip();
                        DictDb.Value.RollBackTrancation();
                        ShowInfoBox(ex);
                        return;
                    }
                    HideTip();
                    if (Confirm("删除字典", "操作成功,是否更新"))
                    {
                        btn_Search_Click(null, null);
                    }
                }
            }
        }
        #endregion

        #region attributes
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Panel pnl_Left;
        private System.Windows.Forms.ToolStrip tlsp_DictList;
        private System.Windows.Forms.ToolStripButton btn_Search;
        private System.Windows.Forms.ToolStripButton btn_AddDict;
        private System.Windows.Forms.ToolStripButton btn_DeleteDict;
        private System.Windows.Forms.ToolStripButton btn_UpdateDict;
        private BrireRa.WinForm.FilterBar.FilterBarString fltb_DictName;
        private System.Windows.Forms.DataGridView dgrd_DictList;
        private BrireRa.WinForm.Util.Paging.EditPageObject pge_DictList;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DictName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DictCnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DictEntryCount;
        private FilterList m_FilterBars;
        #endregion

        #region Properties
        /// <summary>
        /// Null when the grid has no current row, or when that row is not bound to a DataRowView.
        /// </summary>
        private DataRow CurrentRow
        {
            get
            {
                if (dgrd_DictList != null && dgrd_DictList.CurrentRow != null && dgrd_DictList.CurrentRow.DataBoundItem != null)
                {
                    DataRowView drv = dgrd_DictList.CurrentRow.DataBoundItem as DataRowView;
                    if (drv != null)
                    {
                        return drv.Row;
                    }
                }
                return null;
            }
        }
        #endregion
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar at the top, the filter bar on the left, the pager at the bottom and
        /// the grid filling the rest. It also wires the buttons, the pager event, EvtAbout and
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.tlsp_DictList = new System.Windows.Forms.ToolStrip();
            this.btn_Search = new System.Windows.Forms.ToolStripButton();
            this.btn_AddDict = new System.Windows.Forms.ToolStripButton();
            this.btn_UpdateDict = new System.Windows.Forms.ToolStripButton();
            this.btn_DeleteDict = new System.Windows.Forms.ToolStripButton();
            this.pnl_Left = new System.Windows.Forms.Panel();
            this.fltb_DictName = new BrireRa.WinForm.FilterBar.FilterBarString();
            this.dgrd_DictList = new System.Windows.Forms.DataGridView();
            this.col_DictName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_DictCnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_DictEntryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pge_DictList = new BrireRa.WinForm.Util.Paging.EditPageObject();
            this.pnl_Top.SuspendLayout();
            this.tlsp_DictList.SuspendLayout();
            this.pnl_Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_DictList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.tlsp_DictList);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(673, 51);
            this.pnl_Top.TabIndex = 1;
            // 
            // tlsp_DictList
            // 
            this.tlsp_DictList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlsp_DictList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsp_DictList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Search,
            this.btn_AddDict,
            this.btn_UpdateDict,
            this.btn_DeleteDict});
            this.tlsp_DictList.Location = new System.Drawing.Point(0, 0);
            this.tlsp_DictList.Name = "tlsp_DictList";
            this.tlsp_DictList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tlsp_DictList.Size = new System.Drawing.Size(673, 51);
            this.tlsp_DictList.TabIndex = 3;
            this.tlsp_DictList.Text = "toolStrip1";
            // 
            // btn_Search
            // 
            this.btn_Search.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_Search.Image = global::BrireRa.WinForm.Properties.Resources.connect;
            this.btn_Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_Search.Size = new System.Drawing.Size(93, 48);
            this.btn_Search.Text = "   加载字典   ";
            this.btn_Search.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_AddDict
            // 
            this.btn_AddDict.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_AddDict.Image = global::BrireRa.WinForm.Properties.Resources.add;
            this.btn_AddDict.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_AddDict.Name = "btn_AddDict";
            this.btn_AddDict.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_AddDict.Size = new System.Drawing.Size(89, 48);
            this.btn_AddDict.Text = "  增加字典   ";
            this.btn_AddDict.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_AddDict.Click += new System.EventHandler(this.btn_AddDict_Click);
            // 
            // btn_UpdateDict
            // 
            this.btn_UpdateDict.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_UpdateDict.Image = global::BrireRa.WinForm.Properties.Resources.edit;
            this.btn_UpdateDict.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_UpdateDict.Name = "btn_UpdateDict";
            this.btn_UpdateDict.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_UpdateDict.Size = new System.Drawing.Size(89, 48);
            this.btn_UpdateDict.Text = "  字典详情   ";
            this.btn_UpdateDict.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_UpdateDict.Click += new System.EventHandler(this.btn_UpdateDict_Click);
            // 
            // btn_DeleteDict
            // 
            this.btn_DeleteDict.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_DeleteDict.Image = global::BrireRa.WinForm.Properties.Resources.delete;
            this.btn_DeleteDict.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DeleteDict.Name = "btn_DeleteDict";
            this.btn_DeleteDict.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_DeleteDict.Size = new System.Drawing.Size(89, 48);
            this.btn_DeleteDict.Text = "  删除字典   ";
            this.btn_DeleteDict.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn_DeleteDict.Click += new System.EventHandler(this.btn_DeleteDict_Click);
            // 
            // pnl_Left
            // 
            this.pnl_Left.Controls.Add(this.fltb_DictName);
            this.pnl_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Left.Location = new System.Drawing.Point(0, 51);
            this.pnl_Left.Name = "pnl_Left";
            this.pnl_Left.Size = new System.Drawing.Size(216, 318);
            this.pnl_Left.TabIndex = 2;
            // 
            // fltb_DictName
            // 
            this.fltb_DictName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fltb_DictName.Dock = System.Windows.Forms.DockStyle.Top;
            this.fltb_DictName.FilterBarAllowSelect = true;
            this.fltb_DictName.FilterBarLabel = "字典名称";
            this.fltb_DictName.FilterName = "";
            this.fltb_DictName.FilterSelected = true;
            this.fltb_DictName.FilterTable = "";
            this.fltb_DictName.FilterType = BrireRa.Util.Filter.FilterType.Include;
            this.fltb_DictName.FilterTypeAllowChange = false;
            this.fltb_DictName.Filter1Value = "";
            this.fltb_DictName.Filter2Value = "";
            this.fltb_DictName.Location = new System.Drawing.Point(0, 0);
            this.fltb_DictName.Name = "fltb_DictName";
            this.fltb_DictName.Size = new System.Drawing.Size(216, 50);
            this.fltb_DictName.TabIndex = 3;
            // 
            // dgrd_DictList
            // 
            this.dgrd_DictList.AllowUserToAddRows = false;
            this.dgrd_DictList.AllowUserToDeleteRows = false;
            this.dgrd_DictList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgrd_DictList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgrd_DictList.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgrd_DictList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrd_DictList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_DictName,
            this.col_DictCnName,
            this.col_DictEntryCount});
            this.dgrd_DictList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrd_DictList.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgrd_DictList.Location = new System.Drawing.Point(216, 51);
            this.dgrd_DictList.Name = "dgrd_DictList";
            this.dgrd_DictList.ReadOnly = true;
            this.dgrd_DictList.RowHeadersWidth = 30;
            this.dgrd_DictList.RowTemplate.Height = 23;
            this.dgrd_DictList.Size = new System.Drawing.Size(457, 318);
            this.dgrd_DictList.TabIndex = 7;
            // 
            // col_DictName
            // 
            this.col_DictName.DataPropertyName = "dict_name";
            this.col_DictName.HeaderText = "字典名称";
            this.col_DictName.Name = "col_DictName";
            this.col_DictName.ReadOnly = true;
            // 
            // col_DictCnName
            // 
            this.col_DictCnName.DataPropertyName = "dict_cn_name";
            this.col_DictCnName.HeaderText = "字典中文名";
            this.col_DictCnName.Name = "col_DictCnName";
            this.col_DictCnName.ReadOnly = true;
            // 
            // col_DictEntryCount
            // 
            this.col_DictEntryCount.DataPropertyName = "dict_entry_count";
            this.col_DictEntryCount.HeaderText = "字典项数";
            this.col_DictEntryCount.Name = "col_DictEntryCount";
            this.col_DictEntryCount.ReadOnly = true;
            // 
            // pge_DictList
            // 
            this.pge_DictList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pge_DictList.Location = new System.Drawing.Point(0, 369);
            this.pge_DictList.Name = "pge_DictList";
            this.pge_DictList.ShowRecord = true;
            this.pge_DictList.Size = new System.Drawing.Size(673, 33);
            this.pge_DictList.TabIndex = 8;
            this.pge_DictList.EvtChangePage += new BrireRa.WinForm.Util.Paging.ChangePageHandler(this.pge_DictList_EvtChangePage);
            // 
            // FrmDictList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 402);
            this.Controls.Add(this.dgrd_DictList);
            this.Controls.Add(this.pnl_Left);
            this.Controls.Add(this.pge_DictList);
            this.Controls.Add(this.pnl_Top);
            this.Name = "FrmDictList";
            this.Text = "字典列表";
            this.EvtAbout += new System.EventHandler(this.FrmDictList_EvtAbout);
            this.Load += new System.EventHandler(this.FrmDictList_Load);
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.tlsp_DictList.ResumeLayout(false);
            this.tlsp_DictList.PerformLayout();
            this.pnl_Left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_DictList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Subscribing here replaces FrmBase's default About dialog with one carrying this form's
        /// product text. FrmBase raises EvtAbout only while ShowHelp is true.
        /// </summary>
        private void FrmDictList_EvtAbout(object sender, EventArgs e)
        {
            BaseFrm.FrmAbout about = new BaseFrm.FrmAbout();
            about.Product = "字典数据管理器.";
            about.Description = "提供对字典数据的管理.";
            about.ShowDialog();
            about.Dispose();
        }

        private void FrmDictList_Load(object sender, EventArgs e)
        {
            InitFilterBar();
        }

        /// <summary>
        /// Handles the pager's page change. QueryDataTableByPage writes pageCount and recordCount
        /// directly through out, using a fixed page size of 30. On an exception the grid keeps its
        /// previous rows, and HideTip runs in both cases.
        /// </summary>
        private void pge_DictList_EvtChangePage(BrireRa.WinForm.Util.Paging.EditPageObject sender, int currentPage, ref int pageCount, ref int recordCount)
        {
            ShowTip("加载字典...");
            try
            {
                DataTable dicts = m_DictBo.QueryDataTableByPage(FilterBars, currentPage, 30, out pageCount, out recordCount);
                UpdateDicts(dicts);
            }
            catch (Exception ex)
            {
                ShowInfoBox(ex);
            }
            HideTip();
        }
    }
}
