/*
 * Editor control for an Access connection. It maps a file path field and a password field to and
 * from a DbConnectionStringBuilder that the caller must assign. ParseConnString copies the
 * string's values into the fields, and BuildConnString writes the fields back and returns the
 * resulting string. CheckConnString requires only a non-blank path.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using BrireRa.DataBase.Env;

namespace BrireRa.WinForm.Editor.DbEditor.Impl
{
    /// <summary>
    /// Access数据库连接编辑器
    /// </summary>
    [ToolboxItem( false )]
    public partial class EditAccessConnection : UserControl, IDbConnectionCtrl
    {
        #region 私有成员

        /// <summary>
        /// Null until assigned through ConnStringBuilder. While it is null, parsing does nothing
        /// and building returns an empty string.
        /// </summary>
        private DbConnectionStringBuilder m_ConnStringBuilder;

        public EditAccessConnection()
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
                // Assigning ConnectionString replaces every key in the builder. A field whose key
                // is absent keeps its previous text.
                ConnStringBuilder.ConnectionString = connString;
                if ( ConnStringBuilder.ContainsKey( "Data Source" ) )
                {
                    // Prefixing with "" turns a null value into an empty string.
                    edit_DataSource.Text = "" + ConnStringBuilder["Data Source"];
                }
                if ( ConnStringBuilder.ContainsKey( "Jet OLEDB:Database Password" ) )
                {
                    edit_Password.Text = "" + ConnStringBuilder["Jet OLEDB:Database Password"];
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
                // The provider is written on every build, whatever the parsed string contained.
                ConnStringBuilder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                ConnStringBuilder["Data Source"] = edit_DataSource.Text;
                // An empty password removes the key instead of writing an empty entry, so clearing
                // the field yields a string with only Provider and Data Source.
                if ( string.IsNullOrEmpty( edit_Password.Text ) )
                {
                    ConnStringBuilder.Remove( "Jet OLEDB:Database Password" );
                }
                else
                {
                    ConnStringBuilder["Jet OLEDB:Database Password"] = edit_Password.Text;
                }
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
            get { return DataBaseType.Access; }
        }

        public bool CheckConnString( ref string errorMsg )
        {
            // Trimming makes a path of only spaces fail. The password is optional.
            if ( string.IsNullOrEmpty( edit_DataSource.Text.Trim() ) )
            {
                errorMsg = "数据库文件不能为空";
                return false;
            }

            errorMsg = string.Empty;
            return true;
        }

        #endregion
    }
}
