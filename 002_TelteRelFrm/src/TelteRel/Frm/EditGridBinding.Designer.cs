namespace TelteRel.Frm
{
    internal partial class EditGridBinding
    {
        /// <summary>
        /// 设计器必需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridSearchRst = new System.Windows.Forms.DataGridView();
            this.ctxMenu_Report = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btn_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_SaveAsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_SaveAsExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_SaveAsXml = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl_TblOperate = new System.Windows.Forms.Label();
            this.pnl_GridBinding = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridSearchRst)).BeginInit();
            this.ctxMenu_Report.SuspendLayout();
            this.pnl_GridBinding.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridSearchRst
            // 
            this.gridSearchRst.AllowUserToAddRows = false;
            this.gridSearchRst.AllowUserToDeleteRows = false;
            this.gridSearchRst.BackgroundColor = System.Drawing.Color.Azure;
            this.gridSearchRst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSearchRst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSearchRst.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.gridSearchRst.Location = new System.Drawing.Point(0, 20);
            this.gridSearchRst.Name = "gridSearchRst";
            this.gridSearchRst.RowHeadersWidth = 15;
            this.gridSearchRst.RowTemplate.Height = 23;
            this.gridSearchRst.Size = new System.Drawing.Size(283, 146);
            this.gridSearchRst.TabIndex = 0;
            this.gridSearchRst.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSearchRst_ColumnAdded);
            // 
            // ctxMenu_Report
            // 
            this.ctxMenu_Report.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_SaveAs});
            this.ctxMenu_Report.Name = "contextMenuStrip1";
            this.ctxMenu_Report.Size = new System.Drawing.Size(153, 48);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_SaveAsTxt,
            this.btn_SaveAsExcel,
            this.btn_SaveAsXml});
            this.btn_SaveAs.Image = global::TelteRel.Properties.Resources.save;
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(152, 22);
            this.btn_SaveAs.Text = "另存为...";
            // 
            // btn_SaveAsTxt
            // 
            this.btn_SaveAsTxt.Image = global::TelteRel.Properties.Resources.Text_16;
            this.btn_SaveAsTxt.Name = "btn_SaveAsTxt";
            this.btn_SaveAsTxt.Size = new System.Drawing.Size(129, 22);
            this.btn_SaveAsTxt.Text = "文本文件";
            this.btn_SaveAsTxt.Click += new System.EventHandler(this.btn_SaveAsTxt_Click);
            // 
            // btn_SaveAsExcel
            // 
            this.btn_SaveAsExcel.Image = global::TelteRel.Properties.Resources.Project_16;
            this.btn_SaveAsExcel.Name = "btn_SaveAsExcel";
            this.btn_SaveAsExcel.Size = new System.Drawing.Size(129, 22);
            this.btn_SaveAsExcel.Text = "Excel表格";
            this.btn_SaveAsExcel.Click += new System.EventHandler(this.btn_SaveAsExcel_Click);
            // 
            // btn_SaveAsXml
            // 
            this.btn_SaveAsXml.Image = global::TelteRel.Properties.Resources.xml_32;
            this.btn_SaveAsXml.Name = "btn_SaveAsXml";
            this.btn_SaveAsXml.Size = new System.Drawing.Size(129, 22);
            this.btn_SaveAsXml.Text = "Xml文件";
            this.btn_SaveAsXml.Click += new System.EventHandler(this.btn_SaveAsXml_Click);
            // 
            // lbl_TblOperate
            // 
            this.lbl_TblOperate.BackColor = System.Drawing.Color.Azure;
            this.lbl_TblOperate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_TblOperate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_TblOperate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_TblOperate.ForeColor = System.Drawing.Color.DarkOrchid;
            this.lbl_TblOperate.Location = new System.Drawing.Point(0, 0);
            this.lbl_TblOperate.Name = "lbl_TblOperate";
            this.lbl_TblOperate.Size = new System.Drawing.Size(283, 20);
            this.lbl_TblOperate.TabIndex = 1;
            this.lbl_TblOperate.Text = "报表服务(点击右键)";
            this.lbl_TblOperate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_TblOperate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_TblOperate_MouseDown);
            // 
            // pnl_GridBinding
            // 
            this.pnl_GridBinding.BackColor = System.Drawing.Color.Azure;
            this.pnl_GridBinding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_GridBinding.Controls.Add(this.gridSearchRst);
            this.pnl_GridBinding.Controls.Add(this.lbl_TblOperate);
            this.pnl_GridBinding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_GridBinding.Location = new System.Drawing.Point(0, 0);
            this.pnl_GridBinding.Name = "pnl_GridBinding";
            this.pnl_GridBinding.Size = new System.Drawing.Size(285, 168);
            this.pnl_GridBinding.TabIndex = 2;
            // 
            // EditGridBinding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_GridBinding);
            this.Name = "EditGridBinding";
            this.Size = new System.Drawing.Size(285, 168);
            ((System.ComponentModel.ISupportInitialize)(this.gridSearchRst)).EndInit();
            this.ctxMenu_Report.ResumeLayout(false);
            this.pnl_GridBinding.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridSearchRst;
        private System.Windows.Forms.ContextMenuStrip ctxMenu_Report;
        private System.Windows.Forms.ToolStripMenuItem btn_SaveAsTxt;
        private System.Windows.Forms.Label lbl_TblOperate;
        private System.Windows.Forms.Panel pnl_GridBinding;
        private System.Windows.Forms.ToolStripMenuItem btn_SaveAsExcel;
        private System.Windows.Forms.ToolStripMenuItem btn_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem btn_SaveAsXml;
    }
}
