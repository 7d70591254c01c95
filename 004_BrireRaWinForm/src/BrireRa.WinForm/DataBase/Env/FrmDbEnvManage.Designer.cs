namespace BrireRa.WinForm.DataBase.Env
{
    partial class FrmDbEnvManage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.lbl_DbNames = new System.Windows.Forms.Label();
            this.cbo_DbNames = new System.Windows.Forms.ComboBox();
            this.lbl_DbType = new System.Windows.Forms.Label();
            this.cbo_DbType = new System.Windows.Forms.ComboBox();
            this.pnl_ConnCtrl = new System.Windows.Forms.Panel();
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_ConnStringBuilder = new System.Windows.Forms.Button();
            this.pnl_Top.SuspendLayout();
            this.pnl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.lbl_DbNames);
            this.pnl_Top.Controls.Add(this.cbo_DbNames);
            this.pnl_Top.Controls.Add(this.lbl_DbType);
            this.pnl_Top.Controls.Add(this.cbo_DbType);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(334, 64);
            this.pnl_Top.TabIndex = 0;
            // 
            // lbl_DbNames
            // 
            this.lbl_DbNames.AutoSize = true;
            this.lbl_DbNames.Location = new System.Drawing.Point(12, 12);
            this.lbl_DbNames.Name = "lbl_DbNames";
            this.lbl_DbNames.Size = new System.Drawing.Size(77, 12);
            this.lbl_DbNames.TabIndex = 0;
            this.lbl_DbNames.Text = "已配置数据库：";
            // 
            // cbo_DbNames
            // 
            this.cbo_DbNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_DbNames.FormattingEnabled = true;
            this.cbo_DbNames.Location = new System.Drawing.Point(115, 9);
            this.cbo_DbNames.Name = "cbo_DbNames";
            this.cbo_DbNames.Size = new System.Drawing.Size(180, 20);
            this.cbo_DbNames.TabIndex = 1;
            this.cbo_DbNames.SelectedIndexChanged += new System.EventHandler(this.cbo_DbNames_SelectedIndexChanged);
            // 
            // lbl_DbType
            // 
            this.lbl_DbType.AutoSize = true;
            this.lbl_DbType.Location = new System.Drawing.Point(24, 40);
            this.lbl_DbType.Name = "lbl_DbType";
            this.lbl_DbType.Size = new System.Drawing.Size(65, 12);
            this.lbl_DbType.TabIndex = 2;
            this.lbl_DbType.Text = "数据库类型：";
            // 
            // cbo_DbType
            // 
            this.cbo_DbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_DbType.FormattingEnabled = true;
            this.cbo_DbType.Location = new System.Drawing.Point(115, 37);
            this.cbo_DbType.Name = "cbo_DbType";
            this.cbo_DbType.Size = new System.Drawing.Size(180, 20);
            this.cbo_DbType.TabIndex = 3;
            this.cbo_DbType.SelectedIndexChanged += new System.EventHandler(this.cbo_DbType_SelectedIndexChanged);
            // 
            // pnl_ConnCtrl
            // 
            this.pnl_ConnCtrl.AutoScroll = true;
            this.pnl_ConnCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ConnCtrl.Location = new System.Drawing.Point(0, 64);
            this.pnl_ConnCtrl.Name = "pnl_ConnCtrl";
            this.pnl_ConnCtrl.Size = new System.Drawing.Size(334, 200);
            this.pnl_ConnCtrl.TabIndex = 1;
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.btn_Ok);
            this.pnl_Bottom.Controls.Add(this.btn_Cancel);
            this.pnl_Bottom.Controls.Add(this.btn_ConnStringBuilder);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 264);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(334, 35);
            this.pnl_Bottom.TabIndex = 2;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(172, 6);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(253, 6);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_ConnStringBuilder
            // 
            this.btn_ConnStringBuilder.Location = new System.Drawing.Point(12, 6);
            this.btn_ConnStringBuilder.Name = "btn_ConnStringBuilder";
            this.btn_ConnStringBuilder.Size = new System.Drawing.Size(75, 23);
            this.btn_ConnStringBuilder.TabIndex = 2;
            this.btn_ConnStringBuilder.Text = "高级...";
            this.btn_ConnStringBuilder.UseVisualStyleBackColor = true;
            this.btn_ConnStringBuilder.Click += new System.EventHandler(this.btn_ConnStringBuilder_Click);
            // 
            // FrmDbEnvManage
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(334, 299);
            this.Controls.Add(this.pnl_ConnCtrl);
            this.Controls.Add(this.pnl_Bottom);
            this.Controls.Add(this.pnl_Top);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDbEnvManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据库环境";
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.pnl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Label lbl_DbNames;
        private System.Windows.Forms.ComboBox cbo_DbNames;
        private System.Windows.Forms.Label lbl_DbType;
        private System.Windows.Forms.ComboBox cbo_DbType;
        private System.Windows.Forms.Panel pnl_ConnCtrl;
        private System.Windows.Forms.Panel pnl_Bottom;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_ConnStringBuilder;
    }
}
