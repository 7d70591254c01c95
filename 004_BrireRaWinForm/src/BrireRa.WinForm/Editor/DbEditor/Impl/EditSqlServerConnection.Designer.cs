namespace BrireRa.WinForm.Editor.DbEditor.Impl
{
    partial class EditSqlServerConnection
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.edit_UserId = new System.Windows.Forms.TextBox();
            this.edit_Password = new System.Windows.Forms.TextBox();
            this.lbl_Server = new System.Windows.Forms.Label();
            this.lbl_DataBase = new System.Windows.Forms.Label();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.edit_DataBase = new System.Windows.Forms.TextBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.edit_Server = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // edit_UserId
            // 
            this.edit_UserId.Location = new System.Drawing.Point( 103, 90 );
            this.edit_UserId.Name = "edit_UserId";
            this.edit_UserId.Size = new System.Drawing.Size( 100, 21 );
            this.edit_UserId.TabIndex = 3;
            // 
            // edit_Password
            // 
            this.edit_Password.Location = new System.Drawing.Point( 103, 118 );
            this.edit_Password.Name = "edit_Password";
            this.edit_Password.PasswordChar = '*';
            this.edit_Password.Size = new System.Drawing.Size( 100, 21 );
            this.edit_Password.TabIndex = 4;
            // 
            // lbl_Server
            // 
            this.lbl_Server.AutoSize = true;
            this.lbl_Server.Location = new System.Drawing.Point( 47, 32 );
            this.lbl_Server.Name = "lbl_Server";
            this.lbl_Server.Size = new System.Drawing.Size( 53, 12 );
            this.lbl_Server.TabIndex = 25;
            this.lbl_Server.Text = "Server：";
            // 
            // lbl_DataBase
            // 
            this.lbl_DataBase.AutoSize = true;
            this.lbl_DataBase.Location = new System.Drawing.Point( 36, 64 );
            this.lbl_DataBase.Name = "lbl_DataBase";
            this.lbl_DataBase.Size = new System.Drawing.Size( 65, 12 );
            this.lbl_DataBase.TabIndex = 26;
            this.lbl_DataBase.Text = "DataBase：";
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.AutoSize = true;
            this.lbl_UserId.Location = new System.Drawing.Point( 42, 93 );
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size( 59, 12 );
            this.lbl_UserId.TabIndex = 27;
            this.lbl_UserId.Text = "User Id：";
            // 
            // edit_DataBase
            // 
            this.edit_DataBase.Location = new System.Drawing.Point( 103, 60 );
            this.edit_DataBase.Name = "edit_DataBase";
            this.edit_DataBase.Size = new System.Drawing.Size( 100, 21 );
            this.edit_DataBase.TabIndex = 2;
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Location = new System.Drawing.Point( 36, 122 );
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size( 65, 12 );
            this.lbl_Password.TabIndex = 28;
            this.lbl_Password.Text = "Password：";
            // 
            // edit_Server
            // 
            this.edit_Server.FormattingEnabled = true;
            this.edit_Server.Items.AddRange( new object[] {
            "localhost"} );
            this.edit_Server.Location = new System.Drawing.Point( 103, 29 );
            this.edit_Server.Name = "edit_Server";
            this.edit_Server.Size = new System.Drawing.Size( 100, 20 );
            this.edit_Server.TabIndex = 1;
            this.edit_Server.Text = "localhost";
            // 
            // EditSqlServerConnection
            // 
            this.Controls.Add( this.edit_Server );
            this.Controls.Add( this.edit_UserId );
            this.Controls.Add( this.edit_Password );
            this.Controls.Add( this.lbl_Server );
            this.Controls.Add( this.lbl_DataBase );
            this.Controls.Add( this.lbl_UserId );
            this.Controls.Add( this.edit_DataBase );
            this.Controls.Add( this.lbl_Password );
            this.Name = "EditSqlServerConnection";
            this.Size = new System.Drawing.Size( 239, 168 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox edit_UserId;
        private System.Windows.Forms.TextBox edit_Password;
        private System.Windows.Forms.Label lbl_Server;
        private System.Windows.Forms.Label lbl_DataBase;
        private System.Windows.Forms.Label lbl_UserId;
        private System.Windows.Forms.TextBox edit_DataBase;
        private System.Windows.Forms.ComboBox edit_Server;
        private System.Windows.Forms.Label lbl_Password;
    }
}
