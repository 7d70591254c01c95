namespace BrireRa.WinForm.DataBase.Schema
{
    partial class FrmDbTypesManage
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
            this.btn_DestDb = new System.Windows.Forms.Button();
            this.btn_ShowMoreInfo = new System.Windows.Forms.Button();
            this.pnl_Bottom = new System.Windows.Forms.Panel();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.pnl_Fill = new System.Windows.Forms.Panel();
            this.dgrd_ColumnSchema = new System.Windows.Forms.DataGridView();
            this.col_ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_PropertryType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_DataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SelectDbType = new System.Windows.Forms.DataGridViewButtonColumn();
            this.col_MaxLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Precision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Scale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_PrimaryKey = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_AutoIncrement = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_Unique = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_AllowDBNull = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_DefaultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnl_Top.SuspendLayout();
            this.pnl_Bottom.SuspendLayout();
            this.pnl_Fill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_ColumnSchema)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.Controls.Add(this.btn_DestDb);
            this.pnl_Top.Controls.Add(this.btn_ShowMoreInfo);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(551, 35);
            this.pnl_Top.TabIndex = 0;
            // 
            // btn_DestDb
            // 
            this.btn_DestDb.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_DestDb.Image = global::BrireRa.WinForm.Properties.Resources.down;
            this.btn_DestDb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DestDb.Location = new System.Drawing.Point(0, 0);
            this.btn_DestDb.Name = "btn_DestDb";
            this.btn_DestDb.Size = new System.Drawing.Size(148, 35);
            this.btn_DestDb.TabIndex = 1;
            this.btn_DestDb.Text = "...目标数据库";
            this.btn_DestDb.UseVisualStyleBackColor = true;
            this.btn_DestDb.Click += new System.EventHandler(this.btn_DestDb_Click);
            // 
            // btn_ShowMoreInfo
            // 
            this.btn_ShowMoreInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_ShowMoreInfo.Location = new System.Drawing.Point(514, 0);
            this.btn_ShowMoreInfo.Name = "btn_ShowMoreInfo";
            this.btn_ShowMoreInfo.Size = new System.Drawing.Size(37, 35);
            this.btn_ShowMoreInfo.TabIndex = 0;
            this.btn_ShowMoreInfo.Text = ">>";
            this.btn_ShowMoreInfo.UseVisualStyleBackColor = true;
            this.btn_ShowMoreInfo.Click += new System.EventHandler(this.btn_ShowMoreInfo_Click);
            // 
            // pnl_Bottom
            // 
            this.pnl_Bottom.Controls.Add(this.btn_Ok);
            this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Bottom.Location = new System.Drawing.Point(0, 390);
            this.pnl_Bottom.Name = "pnl_Bottom";
            this.pnl_Bottom.Size = new System.Drawing.Size(551, 34);
            this.pnl_Bottom.TabIndex = 1;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Ok.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.ForeColor = System.Drawing.Color.Blue;
            this.btn_Ok.Image = global::BrireRa.WinForm.Properties.Resources.right;
            this.btn_Ok.Location = new System.Drawing.Point(0, 0);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(551, 34);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "        -->Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // pnl_Fill
            // 
            this.pnl_Fill.Controls.Add(this.dgrd_ColumnSchema);
            this.pnl_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Fill.Location = new System.Drawing.Point(0, 35);
            this.pnl_Fill.Name = "pnl_Fill";
            this.pnl_Fill.Size = new System.Drawing.Size(551, 355);
            this.pnl_Fill.TabIndex = 2;
            // 
            // dgrd_ColumnSchema
            // 
            this.dgrd_ColumnSchema.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrd_ColumnSchema.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_ColumnName,
            this.col_PropertryType,
            this.col_DataType,
            this.col_SelectDbType,
            this.col_MaxLength,
            this.col_Precision,
            this.col_Scale,
            this.col_PrimaryKey,
            this.col_AutoIncrement,
            this.col_Unique,
            this.col_AllowDBNull,
            this.col_DefaultValue});
            this.dgrd_ColumnSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrd_ColumnSchema.Location = new System.Drawing.Point(0, 0);
            this.dgrd_ColumnSchema.MultiSelect = false;
            this.dgrd_ColumnSchema.Name = "dgrd_ColumnSchema";
            this.dgrd_ColumnSchema.RowTemplate.Height = 23;
            this.dgrd_ColumnSchema.Size = new System.Drawing.Size(551, 355);
            this.dgrd_ColumnSchema.TabIndex = 0;
            this.dgrd_ColumnSchema.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_ColumnSchema_CellContentClick);
            this.dgrd_ColumnSchema.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_ColumnSchema_CellContentDoubleClick);
            // 
            // col_ColumnName
            // 
            this.col_ColumnName.DataPropertyName = "ColumnName";
            this.col_ColumnName.HeaderText = "列名";
            this.col_ColumnName.Name = "col_ColumnName";
            this.col_ColumnName.ReadOnly = true;
            // 
            // col_PropertryType
            // 
            this.col_PropertryType.DataPropertyName = "PropertryType";
            this.col_PropertryType.HeaderText = "属性类型";
            this.col_PropertryType.Name = "col_PropertryType";
            this.col_PropertryType.ReadOnly = true;
            // 
            // col_DataType
            // 
            this.col_DataType.DataPropertyName = "DataType";
            this.col_DataType.HeaderText = "数据类型";
            this.col_DataType.Name = "col_DataType";
            this.col_DataType.ReadOnly = true;
            this.col_DataType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_DataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_SelectDbType
            // 
            this.col_SelectDbType.HeaderText = "";
            this.col_SelectDbType.Name = "col_SelectDbType";
            this.col_SelectDbType.Text = "...";
            // 
            // col_MaxLength
            // 
            this.col_MaxLength.DataPropertyName = "MaxLength";
            this.col_MaxLength.HeaderText = "长度";
            this.col_MaxLength.Name = "col_MaxLength";
            // 
            // col_Precision
            // 
            this.col_Precision.DataPropertyName = "Precision";
            this.col_Precision.HeaderText = "精度";
            this.col_Precision.Name = "col_Precision";
            // 
            // col_Scale
            // 
            this.col_Scale.DataPropertyName = "Scale";
            this.col_Scale.HeaderText = "小数";
            this.col_Scale.Name = "col_Scale";
            // 
            // col_PrimaryKey
            // 
            this.col_PrimaryKey.DataPropertyName = "PrimaryKey";
            this.col_PrimaryKey.HeaderText = "是否主键";
            this.col_PrimaryKey.Name = "col_PrimaryKey";
            this.col_PrimaryKey.ReadOnly = true;
            // 
            // col_AutoIncrement
            // 
            this.col_AutoIncrement.DataPropertyName = "AutoIncrement";
            this.col_AutoIncrement.HeaderText = "是否自增";
            this.col_AutoIncrement.Name = "col_AutoIncrement";
            this.col_AutoIncrement.ReadOnly = true;
            // 
            // col_Unique
            // 
            this.col_Unique.DataPropertyName = "Unique";
            this.col_Unique.HeaderText = "是否唯一";
            this.col_Unique.Name = "col_Unique";
            this.col_Unique.ReadOnly = true;
            // 
            // col_AllowDBNull
            // 
            this.col_AllowDBNull.DataPropertyName = "AllowDBNull";
            this.col_AllowDBNull.HeaderText = "允许为空";
            this.col_AllowDBNull.Name = "col_AllowDBNull";
            this.col_AllowDBNull.ReadOnly = true;
            // 
            // col_DefaultValue
            // 
            this.col_DefaultValue.DataPropertyName = "DefaultValue";
            this.col_DefaultValue.HeaderText = "默认值";
            this.col_DefaultValue.Name = "col_DefaultValue";
            this.col_DefaultValue.ReadOnly = true;
            // 
            // FrmDbTypesManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 424);
            this.Controls.Add(this.pnl_Fill);
            this.Controls.Add(this.pnl_Bottom);
            this.Controls.Add(this.pnl_Top);
            this.Name = "FrmDbTypesManage";
            this.Text = "数据类型管理器";
            this.EvtAbout += new System.EventHandler(this.FrmDbTypesManage_EvtAbout);
            this.Load += new System.EventHandler(this.FrmDbTypesManage_Load);
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Bottom.ResumeLayout(false);
            this.pnl_Fill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrd_ColumnSchema)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Panel pnl_Bottom;
        private System.Windows.Forms.Panel pnl_Fill;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.DataGridView dgrd_ColumnSchema;
        private System.Windows.Forms.Button btn_ShowMoreInfo;
        private System.Windows.Forms.Button btn_DestDb;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PropertryType;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DataType;
        private System.Windows.Forms.DataGridViewButtonColumn col_SelectDbType;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_MaxLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Precision;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Scale;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_PrimaryKey;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_AutoIncrement;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_Unique;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_AllowDBNull;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DefaultValue;
    }
}
