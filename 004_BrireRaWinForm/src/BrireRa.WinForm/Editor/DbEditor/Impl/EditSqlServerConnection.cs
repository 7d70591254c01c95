/*
 * Editor control for a SQL Server connection. It maps server, database, user ID and password
 * fields to and from a DbConnectionStringBuilder that the caller must assign. ParseConnString
 * fills the fields and remembers each parsed server in the server drop-down. BuildConnString
 * writes the four fields back and returns the string. CheckConnString requires all four fields to
 * be non-blank.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using BrireRa.DataBase.Env;

namespace BrireRa.WinForm.Editor.DbEditor.Impl
{
    /// <summary>
    /// SqlServer数据库连接编辑器
    /// </summary>
    [ToolboxItem( false )]
    public partial class EditSqlServerConnection : UserControl, IDbConnectionCtrl
    {
        #region 私有成员

        /// <summary>
        /// Null until assigned. While it is null, parsing does nothing and building returns an
        /// empty string.
        /// </summary>
        private DbConnectionStringBuilder m_ConnStringBuilder;

        public EditSqlServerConnection()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public System.Data.Common.DbConnectionStringBuilder ConnStringBuilder
        {
            get { return m_ConnStringBuilder; }
            set { m_ConnStringBuilder = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 解析连接字符串
        /// </summary>
        /// <param name="connString">连接字符串</param>
        public void ParseConnString( string connString )
        {
            if ( ConnStringBuilder != null && !string.IsNullOrEmpty( connString ) )
            {
                // Assigning ConnectionString replaces all keys in the builder. Fields whose key is
                // missing keep their earlier text.
                ConnStringBuilder.ConnectionString = connString;
                string tmpValue;
                if ( ConnStringBuilder.ContainsKey( "Data Source" ) )
                {
                    tmpValue = "" + ConnStringBuilder["Data Source"];
                    // Each parsed server is added to the drop-down once, and duplicates and empty
                    // names are skipped. The text is still set, so an empty Data Source clears the
                    // field.
                    if ( !string.IsNullOrEmpty( tmpValue ) && !edit_Server.Items.Contains( tmpValue ) )
                    {
                        edit_Server.Items.Add( tmpValue );
                    }
                    edit_Server.Text = tmpValue;
                }
                if ( ConnStringBuilder.ContainsKey( "Initial Catalog" ) )
                {
                    edit_DataBase.Text = "" + ConnStringBuilder["Initial Catalog"];
                }
                if ( ConnStringBuilder.ContainsKey( "User ID" ) )
                {
                    edit_UserId.Text = "" + ConnStringBuilder["User ID"];
                }
                if ( ConnStringBuilder.ContainsKey( "Password" ) )
                {
                    edit_Password.Text = "" + ConnStringBuilder["Password"];
                }
            }
        }

        /// <summary>
        /// 构造连接字符串
        /// </summary>
        /// <returns>连接字符串</returns>
        public string BuildConnString()
        {
            if ( ConnStringBuilder != null )
            {
                // All four keys are written even when empty. Other keys kept from the last parsed
                // string stay in the result, because only these four are overwritten.
                ConnStringBuilder["Data Source"] = edit_Server.Text;
                ConnStringBuilder["Initial Catalog"] = edit_DataBase.Text;
                ConnStringBuilder["User ID"] = edit_UserId.Text;
                ConnStringBuilder["Password"] = edit_Password.Text;
                return ConnStringBuilder.ConnectionString;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        #region IDbConnectionCtrl 成员

        [Description( "获取数据库类型" )]
        [Category( "EditDb" )]
        public DataBaseType DbType
        {
            get { return DataBaseType.SqlServer; }
        }

        public bool CheckConnString( ref string errorMsg )
        {
            // Fields are checked in order and only the first blank one is reported. Trim rejects
            // values of only spaces, while BuildConnString writes the untrimmed text. Because the
            // password is required, a connection without one cannot pass.
            if ( string.IsNullOrEmpty( edit_Server.Text.Trim() ) )
            {
                errorMsg = "服务器不能为空";
                return false;
            }
            else if ( string.IsNullOrEmpty( edit_DataBase.Text.Trim() ) )
            {
                errorMsg = "数据库不能为空";
                return false;
            }
            else if ( string.IsNullOrEmpty( edit_UserId.Text.Trim() ) )
            {
                errorMsg = "账户不能为空";
                return false;
            }
            else if ( string.IsNullOrEmpty( edit_Password.Text.Trim() ) )
            {
                errorMsg = "密码不能为空";
                return false;
            }

            errorMsg = string.Empty;
            return true;
        }

        #endregion
    }
}
