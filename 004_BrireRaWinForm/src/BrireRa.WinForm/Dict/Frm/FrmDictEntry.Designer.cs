namespace BrireRa.WinForm.Dict.Frm
{
    partial class FrmDictEntry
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
            this.lbl_EntryCnName = new System.Windows.Forms.Label();
            this.lbl_EntryName = new System.Windows.Forms.Label();
            this.lbl_EntryValue = new System.Windows.Forms.Label();
            this.btn_Save = new System.Windows.Forms.Button();
            this.edit_EntryValue = new BrireRa.WinForm.Editor.EditInt();
            this.edit_EntryName = new BrireRa.WinForm.Editor.EditString();
            this.edit_EntryCnName = new BrireRa.WinForm.Editor.EditString();
            this.SuspendLayout();
            // 
            // lbl_EntryCnName
            // 
            this.lbl_EntryCnName.AutoSize = true;
            this.lbl_EntryCnName.Location = new System.Drawing.Point(28, 86);
            this.lbl_EntryCnName.Name = "lbl_EntryCnName";
            this.lbl_EntryCnName.Size = new System.Drawing.Size(65, 12);
            this.lbl_EntryCnName.TabIndex = 11;
            this.lbl_EntryCnName.Text = "中文名称：";
            // 
            // lbl_EntryName
            // 
            this.lbl_EntryName.AutoSize = true;
            this.lbl_EntryName.Location = new System.Drawing.Point(52, 54);
            this.lbl_EntryName.Name = "lbl_EntryName";
            this.lbl_EntryName.Size = new System.Drawing.Size(41, 12);
            this.lbl_EntryName.TabIndex = 12;
            this.lbl_EntryName.Text = "名称：";
            // 
            // lbl_EntryValue
            // 
            this.lbl_EntryValue.AutoSize = true;
            this.lbl_EntryValue.Location = new System.Drawing.Point(40, 22);
            this.lbl_EntryValue.Name = "lbl_EntryValue";
            this.lbl_EntryValue.Size = new System.Drawing.Size(53, 12);
            this.lbl_EntryValue.TabIndex = 13;
            this.lbl_EntryValue.Text = "枚举值：";
            // 
            // btn_Save
            // 
            this.btn_Save.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Save.ForeColor = System.Drawing.Color.Blue;
            this.btn_Save.Image = global::BrireRa.WinForm.Properties.Resources.save;
            this.btn_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Save.Location = new System.Drawing.Point(67, 122);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(122, 29);
            this.btn_Save.TabIndex = 2;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // edit_EntryValue
            // 
            this.edit_EntryValue.CanEdit = true;
            this.edit_EntryValue.CanEditVisible = false;
            this.edit_EntryValue.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.edit_EntryValue.Location = new System.Drawing.Point(95, 17);
            this.edit_EntryValue.Name = "edit_EntryValue";
            this.edit_EntryValue.Size = new System.Drawing.Size(133, 21);
            this.edit_EntryValue.TabIndex = 3;
            this.edit_EntryValue.Text = "0";
            this.edit_EntryValue.Value = 0;
            // 
            // edit_EntryName
            // 
            this.edit_EntryName.CanEdit = true;
            this.edit_EntryName.CanEditVisible = false;
            this.edit_EntryName.Location = new System.Drawing.Point(95, 50);
            this.edit_EntryName.Name = "edit_EntryName";
            this.edit_EntryName.Size = new System.Drawing.Size(133, 21);
            this.edit_EntryName.TabIndex = 0;
            this.edit_EntryName.Value = "";
            // 
            // edit_EntryCnName
            // 
            this.edit_EntryCnName.CanEdit = true;
            this.edit_EntryCnName.CanEditVisible = false;
            this.edit_EntryCnName.Location = new System.Drawing.Point(95, 83);
            this.edit_EntryCnName.Name = "edit_EntryCnName";
            this.edit_EntryCnName.Size = new System.Drawing.Size(133, 21);
            this.edit_EntryCnName.TabIndex = 1;
            this.edit_EntryCnName.Value = "";
            // 
            // FrmDictEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 163);
            this.Controls.Add(this.edit_EntryCnName);
            this.Controls.Add(this.edit_EntryName);
            this.Controls.Add(this.edit_EntryValue);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.lbl_EntryValue);
            this.Controls.Add(this.lbl_EntryName);
            this.Controls.Add(this.lbl_EntryCnName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDictEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字典项详细信息";
            this.Load += new System.EventHandler(this.FrmDictEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_EntryCnName;
        private System.Windows.Forms.Label lbl_EntryName;
        private System.Windows.Forms.Label lbl_EntryValue;
        private System.Windows.Forms.Button btn_Save;
        private BrireRa.WinForm.Editor.EditInt edit_EntryValue;
        private BrireRa.WinForm.Editor.EditString edit_EntryName;
        private BrireRa.WinForm.Editor.EditString edit_EntryCnName;
    }
}
