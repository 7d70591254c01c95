namespace BrireRa.WinForm.Editor.DbEditor.Impl
{
    partial class EditAccessConnection
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_DataSource = new System.Windows.Forms.Label();
            this.edit_DataSource = new System.Windows.Forms.TextBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.edit_Password = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbl_DataSource
            // 
            this.lbl_DataSource.AutoSize = true;
            this.lbl_DataSource.Location = new System.Drawing.Point( 24, 32 );
            this.lbl_DataSource.Name = "lbl_DataSource";
            this.lbl_DataSource.Size = new System.Drawing.Size( 77, 12 );
            this.lbl_DataSource.TabIndex = 25;
            this.lbl_DataSource.Text = "数据库文件：";
            // 
            // edit_DataSource
            // 
            this.edit_DataSource.Location = new System.Drawing.Point( 103, 29 );
            this.edit_DataSource.Name = "edit_DataSource";
            this.edit_DataSource.Size = new System.Drawing.Size( 200, 21 );
            this.edit_DataSource.TabIndex = 1;
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Location = new System.Drawing.Point( 36, 64 );
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size( 65, 12 );
            this.lbl_Password.TabIndex = 26;
            this.lbl_Password.Text = "Password：";
            // 
            // edit_Password
            // 
            this.edit_Password.Location = new System.Drawing.Point( 103, 60 );
            this.edit_Password.Name = "edit_Password";
            this.edit_Password.PasswordChar = '*';
            this.edit_Password.Size = new System.Drawing.Size( 100, 21 );
            this.edit_Password.TabIndex = 2;
            // 
            // EditAccessConnection
            // 
            this.Controls.Add( this.lbl_DataSource );
            this.Controls.Add( this.edit_DataSource );
            this.Controls.Add( this.lbl_Password );
            this.Controls.Add( this.edit_Password );
            this.Name = "EditAccessConnection";
            this.Size = new System.Drawing.Size( 320, 110 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_DataSource;
        private System.Windows.Forms.TextBox edit_DataSource;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox edit_Password;
    }
}
