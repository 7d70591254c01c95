/*
 * Edits the server, database, user id and password of a MySQL connection string through a
 * DbConnectionStringBuilder that the caller supplies. ParseConnString loads a string into that
 * builder and copies four keys into the fields. BuildConnString writes the fields back under the
 * same key names and returns the builder's string. Because both methods use the same builder, keys
 * other than these four that were parsed earlier stay in the built string. Without a builder,
 * parsing does nothing and building returns an empty string. CheckConnString requires all four
 * fields to be non-blank.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using BrireRa.DataBase.Env;

namespace BrireRa.WinForm.Editor.DbEditor.Impl
{
    [ToolboxItem( false )]
    public partial class EditMySqlConnection : UserControl, IDbConnectionCtrl
    {
        #region 私有成员

        /// <summary>
        /// Assigned from outside through ConnStringBuilder and never created here.
        /// </summary>
        private DbConnectionStringBuilder m_ConnStringBuilder;

        public EditMySqlConnection()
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
        /// 解析连接后
        /// </summary>
        /// <param name="connString"></param>
        public void ParseConnString( string connString )
        {
            // With a null builder or an empty string, the fields keep their current values.
            if ( ConnStringBuilder != null && !string.IsNullOrEmpty( connString ) )
            {
                ConnStringBuilder.ConnectionString = connString;
                object o;
                string tmpValue;
                o = ConnStringBuilder["Server"];
                if ( o != null )
                {
                    tmpValue = "" + o;
                    // A server taken from the string is added to the drop-down only when it is
                    // non-empty and not already listed, which avoids duplicate entries.
                    if ( !string.IsNullOrEmpty( tmpValue ) && !edit_Server.Items.Contains( tmpValue ) )
                    {
                        edit_Server.Items.Add( tmpValue );
                    }
                    edit_Server.Text = tmpValue;
                }
                o = ConnStringBuilder["DataBase"];
                if ( o != null )
                {
                    edit_DataBase.Text = "" + o;
                }
                o = ConnStringBuilder["UserId"];
                if ( o != null )
                {
                    edit_UserId.Text = "" + o;
                }
                o = ConnStringBuilder["Password"];
                if ( o != null )
                {
                    edit_Password.Text = "" + o;
                }
            }
        }

        public string BuildConnString()
        {
            if ( ConnStringBuilder != null )
            {
                // The key names match those read in ParseConnString, so building after parsing
                // gives the same values back.
                ConnStringBuilder["Server"] = edit_Server.Text;
                ConnStringBuilder["DataBase"] = edit_DataBase.Text;
                ConnStringBuilder["UserId"] = edit_UserId.Text;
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
            get { return DataBaseType.MySql; }
        }

        /// <summary>
        /// Fields are checked in a fixed order and only the first blank one is reported.
        /// Whitespace-only input counts as blank because of Trim. On success errorMsg is set to an
        /// empty string.
        /// </summary>
        public bool CheckConnString( ref string errorMsg )
        {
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
