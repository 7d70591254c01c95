/*
 * A paging bar docked at the bottom of its parent that lets the user move between pages, while the
 * host supplies the data through the EvtChangePage event. Each navigation path, whether a button
 * or a pick in the page drop-down, sets CurrentPage and calls ChangePage, which raises the event
 * with the requested page and takes back page and record counts by ref. RefreshPageCore then
 * clamps the current page and rebuilds the label and drop-down from those counts. RefreshPageInfo
 * lets the host push counts without raising the event, and LoadCurrentPage reloads the current
 * page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrireRa.Util.Paging;
using BrireRa.WinForm.Properties;

namespace BrireRa.WinForm.Util.Paging
{
    /// <summary>
    /// 编辑区分页控件.
    /// </summary>
    [DefaultEvent("EvtChangePage")]
    [DefaultProperty("ShowRecord")]
    public class EditPageObject : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public EditPageObject()
        {
            InitializeComponent();
        }

        #region 属性,方法及事件声明

        /// <summary>
        /// 改变页时产生的事件
        /// </summary>
        [Category("PageSetEvt")]
        [Description("改变页时产生的事件")]
        public event ChangePageHandler EvtChangePage;

        /// <summary>
        /// 总页数
        /// </summary>
        private int PageCount = 0;

        /// <summary>
        /// 记录总数
        /// </summary>
        private int RecordCount = 0;

        /// <summary>
        /// 当前页数
        /// </summary>
        private int CurrentPage = 1;

        /// <summary>
        /// Set while RefreshPageCore refills the drop-down, so the SelectedIndexChanged it causes
        /// does not start another page change.
        /// </summary>
        private bool m_LockCurrentPageEvt = false;

        /// <summary>
        /// 记录单位
        /// </summary>
        public string RecordUnit = "条记录";

        #endregion

        #region 控件事件

        /// <summary>
        /// 控件加载
        /// </summary>
        private void EditPageObject_Load(object sender, EventArgs e)
        {
            // 固定到底部
            Dock = DockStyle.Bottom;
        }

        private void edit_CurrentPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_LockCurrentPageEvt)
            {
                // Drop-down items are built with page 1 at index 0, so index 2 means page 3.
                CurrentPage = edit_CurrentPage.SelectedIndex + 1;
                ChangePage();
            }
        }

        /// <summary>
        /// 首页按钮
        /// </summary>
        private void btn_FirstPage_Click(object sender, EventArgs e)
        {
            CurrentPage = 1;
            ChangePage();
        }

        /// <summary>
        /// 上一页按钮
        /// </summary>
        private void btn_PrevPage_Click(object sender, EventArgs e)
        {
            // On page 1 the click does nothing and no event is raised.
            if (CurrentPage > 1)
            {
                CurrentPage--;
                ChangePage();
            }
        }

        /// <summary>
        /// 下一页按钮
        /// </summary>
        private void btn_NextPage_Click(object sender, EventArgs e)
        {
            // With PageCount 0, as before any load, this click does nothing.
            if (CurrentPage < PageCount)
            {
                CurrentPage++;
                ChangePage();
            }
        }

        /// <summary>
        /// 最后一页按钮
        /// </summary>
        private void btn_LastPage_Click(object sender, EventArgs e)
        {
            if (PageCount > 0)
            {
                CurrentPage = PageCount;
                ChangePage();
            }
        }

        #endregion

        /// <summary>
        /// 改变页面
        /// </summary>
        private void ChangePage()
        {
            // Raising a page change with no handler attached throws, so the host must subscribe
            // before any navigation or LoadCurrentPage.
            if (EvtChangePage == null)
                throw new InitPageObjectException("请实现EvtChangePage事件.");
            EvtChangePage(this, CurrentPage, ref PageCount, ref RecordCount);
            // If the data shrank, e.g. page 5 was requested but only 3 pages now exist, the
            // handler runs a second time for page 3 so the shown data matches the counter.
            if (PageCount > 0 && CurrentPage > PageCount)
            {
                //记录变少后当前页已超出页数：改取最后一页
                CurrentPage = PageCount;
                EvtChangePage(this, CurrentPage, ref PageCount, ref RecordCount);
            }
            RefreshPageCore();
        }

        private void RefreshPageCore()
        {
            // With no pages the counter resets to 1 and the label reads 1页/0页; otherwise a page
            // past the end is pulled back to the last page.
            if (PageCount == 0)
            {
                CurrentPage = 1;
            }
            else if (CurrentPage > PageCount)
            {
                CurrentPage = PageCount;
            }
            lbl_PageRecordInfo.Text = string.Format("{0}页/{1}页.{2}{3}", CurrentPage, PageCount, RecordCount, RecordUnit);
            // The lock spans the clear and refill, because setting SelectedIndex fires
            // SelectedIndexChanged, which would otherwise re-enter ChangePage.
            m_LockCurrentPageEvt = true;
            edit_CurrentPage.Items.Clear();
            for (int i = 1; i <= PageCount; i++)
            {
                edit_CurrentPage.Items.Add(string.Format("第{0}页", i));
            }
            // With PageCount 0 the list stays empty and no selection is made, as index CurrentPage
            // - 1 would be out of range.
            if (edit_CurrentPage.Items.Count > 0)
            {
                edit_CurrentPage.SelectedIndex = CurrentPage - 1;
            }
            m_LockCurrentPageEvt = false;
        }

        #region 公共方法

        /// <summary>
        /// 刷新分页数据
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="recordCount">纪录总数</param>
        /// <param name="currentPage">当前页数</param>
        public void RefreshPageInfo(int pageCount, int recordCount, int currentPage)
        {
            // Zero pages and records are accepted but the current page must be at least 1; a page
            // above pageCount is clamped, e.g. (3, 25, 7) shows page 3.
            if (pageCount < 0 || recordCount < 0 || currentPage <= 0)
            {
                throw new InitPageObjectException("pageCount\\recordCount\\currentPage 属性不能为空");
            }
            PageCount = pageCount;
            RecordCount = recordCount;
            CurrentPage = currentPage;
            RefreshPageCore();
        }

        /// <summary>
        /// 装载当前页
        /// </summary>
        public void LoadCurrentPage()
        {
            ChangePage();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取或者设置是否显示记录信息
        /// </summary>
        [Category("PageObject")]
        [Description("获取或者设置是否显示记录信息")]
        public bool ShowRecord
        {
            // The record label starts hidden, so counts only appear once this is set to true.
            get { return lbl_PageRecordInfo.Visible; }
            set { lbl_PageRecordInfo.Visible = value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tool strip runs right to left, so reading left to right the items show as the record
        /// label, first, previous, next, last and the page drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlsp_PageSet = new System.Windows.Forms.ToolStrip();
            this.edit_CurrentPage = new System.Windows.Forms.ToolStripComboBox();
            this.btn_LastPage = new System.Windows.Forms.ToolStripButton();
            this.btn_NextPage = new System.Windows.Forms.ToolStripButton();
            this.btn_PrevPage = new System.Windows.Forms.ToolStripButton();
            this.btn_FirstPage = new System.Windows.Forms.ToolStripButton();
            this.lbl_PageRecordInfo = new System.Windows.Forms.ToolStripLabel();
            this.tlsp_PageSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlsp_PageSet
            // 
            this.tlsp_PageSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlsp_PageSet.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsp_PageSet.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tlsp_PageSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.edit_CurrentPage,
            this.btn_LastPage,
            this.btn_NextPage,
            this.btn_PrevPage,
            this.btn_FirstPage,
            this.lbl_PageRecordInfo});
            this.tlsp_PageSet.Location = new System.Drawing.Point(0, 0);
            this.tlsp_PageSet.Name = "tlsp_PageSet";
            this.tlsp_PageSet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tlsp_PageSet.Size = new System.Drawing.Size(636, 33);
            this.tlsp_PageSet.TabIndex = 5;
            this.tlsp_PageSet.Text = "PageSet";
            // 
            // edit_CurrentPage
            // 
            this.edit_CurrentPage.AutoToolTip = true;
            this.edit_CurrentPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edit_CurrentPage.DropDownWidth = 90;
            this.edit_CurrentPage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.edit_CurrentPage.ForeColor = System.Drawing.Color.Black;
            this.edit_CurrentPage.Name = "edit_CurrentPage";
            this.edit_CurrentPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.edit_CurrentPage.Size = new System.Drawing.Size(90, 33);
            this.edit_CurrentPage.SelectedIndexChanged += new System.EventHandler(this.edit_CurrentPage_SelectedIndexChanged);
            // 
            // btn_LastPage
            // 
            this.btn_LastPage.ForeColor = System.Drawing.Color.Black;
            this.btn_LastPage.Image = global::BrireRa.WinForm.Properties.Resources.last;
            this.btn_LastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_LastPage.Name = "btn_LastPage";
            this.btn_LastPage.Size = new System.Drawing.Size(60, 30);
            this.btn_LastPage.Text = " 末页 ";
            this.btn_LastPage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btn_LastPage.Click += new System.EventHandler(this.btn_LastPage_Click);
            // 
            // btn_NextPage
            // 
            this.btn_NextPage.ForeColor = System.Drawing.Color.Navy;
            this.btn_NextPage.Image = global::BrireRa.WinForm.Properties.Resources.next;
            this.btn_NextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_NextPage.Name = "btn_NextPage";
            this.btn_NextPage.Size = new System.Drawing.Size(72, 30);
            this.btn_NextPage.Text = " 下一页 ";
            this.btn_NextPage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btn_NextPage.Click += new System.EventHandler(this.btn_NextPage_Click);
            // 
            // btn_PrevPage
            // 
            this.btn_PrevPage.ForeColor = System.Drawing.Color.Navy;
            this.btn_PrevPage.Image = global::BrireRa.WinForm.Properties.Resources.previous;
            this.btn_PrevPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_PrevPage.Name = "btn_PrevPage";
            this.btn_PrevPage.Size = new System.Drawing.Size(72, 30);
            this.btn_PrevPage.Text = " 上一页 ";
            this.btn_PrevPage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btn_PrevPage.Click += new System.EventHandler(this.btn_PrevPage_Click);
            // 
            // btn_FirstPage
            // 
            this.btn_FirstPage.ForeColor = System.Drawing.Color.Black;
            this.btn_FirstPage.Image = global::BrireRa.WinForm.Properties.Resources.first;
            this.btn_FirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_FirstPage.Name = "btn_FirstPage";
            this.btn_FirstPage.Size = new System.Drawing.Size(60, 30);
            this.btn_FirstPage.Text = " 首页 ";
            this.btn_FirstPage.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btn_FirstPage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btn_FirstPage.Click += new System.EventHandler(this.btn_FirstPage_Click);
            // 
            // lbl_PageRecordInfo
            // 
            this.lbl_PageRecordInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbl_PageRecordInfo.ForeColor = System.Drawing.Color.Black;
            this.lbl_PageRecordInfo.Name = "lbl_PageRecordInfo";
            this.lbl_PageRecordInfo.Size = new System.Drawing.Size(97, 30);
            this.lbl_PageRecordInfo.Text = "0页/0页.0条记录";
            this.lbl_PageRecordInfo.Visible = false;
            // 
            // EditPageObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlsp_PageSet);
            this.Name = "EditPageObject";
            this.Size = new System.Drawing.Size(636, 33);
            this.Load += new System.EventHandler(this.EditPageObject_Load);
            this.tlsp_PageSet.ResumeLayout(false);
            this.tlsp_PageSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip tlsp_PageSet;
        private ToolStripComboBox edit_CurrentPage;
        private ToolStripButton btn_LastPage;
        private ToolStripButton btn_NextPage;
        private ToolStripButton btn_PrevPage;
        private ToolStripButton btn_FirstPage;
        private ToolStripLabel lbl_PageRecordInfo;
    }
}
