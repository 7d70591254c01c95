namespace XyConnCfg.Frm
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.btn_ReLoad = new System.Windows.Forms.Button();
            this.cbo_DbNames = new System.Windows.Forms.ComboBox();
            this.lbl_MainDbName = new System.Windows.Forms.Label();
            this.btn_DeleteConnCfg = new System.Windows.Forms.Button();
            this.btn_AddConnCfg = new System.Windows.Forms.Button();
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.btn_UpdateCfg = new System.Windows.Forms.Button();
            this.pnl_Fill = new System.Windows.Forms.Panel();
            this.tctl_ConnCfg = new System.Windows.Forms.TabControl();
            this.pnl_Top.SuspendLayout();
            this.pnl_Bottom.SuspendLayout();
            this.pnl_Fill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.btn_ReLoad);
            this.pnl_Top.Controls.Add(this.cbo_DbNames);
            this.pnl_Top.Controls.Add(this.lbl_MainDbName);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(369, 37);
            this.pnl_Top.TabIndex = 0;
            // 
            // btn_ReLoad
            // 
            this.btn_ReLoad.ForeColor = System.Drawing.Color.Blue;
            this.btn_ReLoad.Image = global::XyConnCfg.Properties.Resources.connect;
            this.btn_ReLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ReLoad.Location = new System.Drawing.Point(12, 5);
            this.btn_ReLoad.Name = "btn_ReLoad";
            this.btn_ReLoad.Size = new System.Drawing.Size(81, 27);
            this.btn_ReLoad.TabIndex = 5;
            this.btn_ReLoad.Text = "重 载";
            this.btn_ReLoad.UseVisualStyleBackColor = true;
            this.btn_ReLoad.Click += new System.EventHandler(this.btn_ReLoad_Click);
            // 
            // cbo_DbNames
            // 
            this.cbo_DbNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_DbNames.FormattingEnabled = true;
            this.cbo_DbNames.Location = new System.Drawing.Point(174, 8);
            this.cbo_DbNames.Name = "cbo_DbNames";
            this.cbo_DbNames.Size = new System.Drawing.Size(113, 20);
            this.cbo_DbNames.TabIndex = 3;
            this.cbo_DbNames.SelectedIndexChanged += new System.EventHandler(this.cbo_DbNames_SelectedIndexChanged);
            // 
            // lbl_MainDbName
            // 
            this.lbl_MainDbName.AutoSize = true;
            this.lbl_MainDbName.Location = new System.Drawing.Point(109, 11);
            this.lbl_MainDbName.Name = "lbl_MainDbName";
            this.lbl_MainDbName.Size = new System.Drawing.Size(59, 12);
            this.lbl_MainDbName.TabIndex = 0;
            this.lbl_MainDbName.Text = "主数据库:";
            // 
            // btn_DeleteConnCfg
            // 
            this.btn_DeleteConnCfg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_DeleteConnCfg.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_DeleteConnCfg.ForeColor = System.Drawing.Color.Red;
            this.btn_DeleteConnCfg.Image = global::XyConnCfg.Properties.Resources.delete;
            this.btn_DeleteConnCfg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DeleteConnCfg.Location = new System.Drawing.Point(247, 9);
            this.btn_DeleteConnCfg.Name = "btn_DeleteConnCfg";
            this.btn_DeleteConnCfg.Size = new System.Drawing.Size(97, 30);
            this.btn_DeleteConnCfg.TabIndex = 6;
            this.btn_DeleteConnCfg.Text = "删除连接串";
            this.btn_DeleteConnCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_DeleteConnCfg.UseVisualStyleBackColor = true;
            this.btn_DeleteConnCfg.Click += new System.EventHandler(this.btn_DeleteConnCfg_Click);
            // 
            // btn_AddConnCfg
            // 
            this.btn_AddConnCfg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_AddConnCfg.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_AddConnCfg.ForeColor = System.Drawing.Color.Blue;
            this.btn_AddConnCfg.Image = global::XyConnCfg.Properties.Resources.add;
            this.btn_AddConnCfg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_AddConnCfg.Location = new System.Drawing.Point(25, 9);
            this.btn_AddConnCfg.Name = "btn_AddConnCfg";
            this.btn_AddConnCfg.Size = new System.Drawing.Size(102, 30);
            this.btn_AddConnCfg.TabIndex = 5;
            this.btn_AddConnCfg.Text = "增加连接串";
            this.btn_AddConnCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_AddConnCfg.UseVisualStyleBackColor = true;
            this.btn_AddConnCfg.Click += new System.EventHandler(this.btn_AddConnCfg_Click);
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.btn_DeleteConnCfg);
            this.pnl_Bottom.Controls.Add(this.btn_UpdateCfg);
            this.pnl_Bottom.Controls.Add(this.btn_AddConnCfg);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 337);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(369, 48);
            this.pnl_Bottom.TabIndex = 1;
            // 
            // btn_UpdateCfg
            // 
            this.btn_UpdateCfg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_UpdateCfg.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_UpdateCfg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btn_UpdateCfg.Image = global::XyConnCfg.Properties.Resources.edit;
            this.btn_UpdateCfg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_UpdateCfg.Location = new System.Drawing.Point(136, 9);
            this.btn_UpdateCfg.Name = "btn_UpdateCfg";
            this.btn_UpdateCfg.Size = new System.Drawing.Size(102, 30);
            this.btn_UpdateCfg.TabIndex = 4;
            this.btn_UpdateCfg.Text = "修改连接串";
            this.btn_UpdateCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_UpdateCfg.UseVisualStyleBackColor = true;
            this.btn_UpdateCfg.Click += new System.EventHandler(this.btn_UpdateCfg_Click);
            // 
            // pnl_Fill
            // 
            this.pnl_Fill.Controls.Add(this.tctl_ConnCfg);
            this.pnl_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Fill.Location = new System.Drawing.Point(0, 37);
            this.pnl_Fill.Name = "pnl_Fill";
            this.pnl_Fill.Size = new System.Drawing.Size(369, 300);
            this.pnl_Fill.TabIndex = 2;
            // 
            // tctl_ConnCfg
            // 
            this.tctl_ConnCfg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tctl_ConnCfg.Location = new System.Drawing.Point(0, 0);
            this.tctl_ConnCfg.Multiline = true;
            this.tctl_ConnCfg.Name = "tctl_ConnCfg";
            this.tctl_ConnCfg.SelectedIndex = 0;
            this.tctl_ConnCfg.Size = new System.Drawing.Size(369, 300);
            this.tctl_ConnCfg.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 385);
            this.Controls.Add(this.pnl_Fill);
            this.Controls.Add(this.pnl_Bottom);
            this.Controls.Add(this.pnl_Top);
            this.Name = "FrmMain";
            this.ShowHelp = true;
            this.Text = "连接配置管理器";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.pnl_Bottom.ResumeLayout(false);
            this.pnl_Fill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Label lbl_MainDbName;
        private System.Windows.Forms.ComboBox cbo_DbNames;
        private System.Windows.Forms.Button btn_ReLoad;
        private System.Windows.Forms.Panel pnl_Bottom;
        private System.Windows.Forms.Panel pnl_Fill;
        private System.Windows.Forms.Button btn_UpdateCfg;
        private System.Windows.Forms.Button btn_DeleteConnCfg;
        private System.Windows.Forms.Button btn_AddConnCfg;
        private System.Windows.Forms.TabControl tctl_ConnCfg;

    }
}
