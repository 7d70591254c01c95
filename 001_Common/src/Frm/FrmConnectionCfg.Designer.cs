namespace XyConnCfg.Frm
{
    partial class FrmConnectionCfg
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
            this.lbl_DbName = new System.Windows.Forms.Label();
            this.txt_DbName = new System.Windows.Forms.TextBox();
            this.lbl_DbType = new System.Windows.Forms.Label();
            this.cbo_DbType = new System.Windows.Forms.ComboBox();
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.pnl_Fill = new System.Windows.Forms.Panel();
            this.pnl_Top.SuspendLayout();
            this.pnl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.lbl_DbName);
            this.pnl_Top.Controls.Add(this.txt_DbName);
            this.pnl_Top.Controls.Add(this.lbl_DbType);
            this.pnl_Top.Controls.Add(this.cbo_DbType);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(300, 64);
            this.pnl_Top.TabIndex = 0;
            // 
            // lbl_DbName
            // 
            this.lbl_DbName.AutoSize = true;
            this.lbl_DbName.Location = new System.Drawing.Point(12, 12);
            this.lbl_DbName.Name = "lbl_DbName";
            this.lbl_DbName.Size = new System.Drawing.Size(59, 12);
            this.lbl_DbName.TabIndex = 0;
            this.lbl_DbName.Text = "名    称:";
            // 
            // txt_DbName
            // 
            this.txt_DbName.Location = new System.Drawing.Point(90, 8);
            this.txt_DbName.Name = "txt_DbName";
            this.txt_DbName.Size = new System.Drawing.Size(190, 21);
            this.txt_DbName.TabIndex = 1;
            // 
            // lbl_DbType
            // 
            this.lbl_DbType.AutoSize = true;
            this.lbl_DbType.Location = new System.Drawing.Point(12, 40);
            this.lbl_DbType.Name = "lbl_DbType";
            this.lbl_DbType.Size = new System.Drawing.Size(71, 12);
            this.lbl_DbType.TabIndex = 2;
            this.lbl_DbType.Text = "数据库类型:";
            // 
            // cbo_DbType
            // 
            this.cbo_DbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_DbType.FormattingEnabled = true;
            this.cbo_DbType.Location = new System.Drawing.Point(90, 36);
            this.cbo_DbType.Name = "cbo_DbType";
            this.cbo_DbType.Size = new System.Drawing.Size(190, 20);
            this.cbo_DbType.TabIndex = 3;
            this.cbo_DbType.SelectedIndexChanged += new System.EventHandler(this.cbo_DbType_SelectedIndexChanged);
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.btn_Ok);
            this.pnl_Bottom.Controls.Add(this.btn_Cancel);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 244);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(300, 40);
            this.pnl_Bottom.TabIndex = 2;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(124, 8);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 25);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "确 定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(205, 8);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取 消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // pnl_Fill
            // 
            this.pnl_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Fill.Location = new System.Drawing.Point(0, 64);
            this.pnl_Fill.Name = "pnl_Fill";
            this.pnl_Fill.Size = new System.Drawing.Size(300, 180);
            this.pnl_Fill.TabIndex = 1;
            // 
            // FrmConnectionCfg
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(300, 284);
            this.Controls.Add(this.pnl_Fill);
            this.Controls.Add(this.pnl_Bottom);
            this.Controls.Add(this.pnl_Top);
            this.Name = "FrmConnectionCfg";
            this.ShowHelp = false;
            this.Text = "连接配置";
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.pnl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Label lbl_DbName;
        private System.Windows.Forms.TextBox txt_DbName;
        private System.Windows.Forms.Label lbl_DbType;
        private System.Windows.Forms.ComboBox cbo_DbType;
        private System.Windows.Forms.Panel pnl_Bottom;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Panel pnl_Fill;
    }
}
