/*
 * Tests the database WinForms controls against the MariaDB test database. Each test builds its
 * forms inside Ui.Run, shows them with Ui.Shown, finds child controls by name and clicks them with
 * PerformClick. Message boxes and child dialogs are answered in advance through Ui.Answer and
 * Ui.AnswerMessageBox, whose results are read after the click. Tests that create tables drop them
 * again in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using BrireRa.DataBase.Env;
using BrireRa.DataBase.Schema;
using BrireRa.Util.Paging;
using BrireRa.WinForm.DataBase.Env;
using BrireRa.WinForm.DataBase.Schema;
using BrireRa.WinForm.Editor.DbEditor;
using BrireRa.WinForm.Util.Paging;
using Xunit;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// 与数据库相关的控件：分页、连接编辑器、连接串生成器、数据类型映射、数据库环境选择(MariaDB)
    /// </summary>
    public class DbFormTests
    {
        /// <summary>
        /// Searches the whole control tree under parent and takes the first match, so a missing
        /// name throws IndexOutOfRangeException and a wrong type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void PagerPagesThroughATableWithButtonsAndCombo()
        {
            // seq_1_to_35 is a MariaDB sequence table, so the insert gives ids 1 to 35 named n1 to
            // n35.
            TestDb.Exec("drop table if exists T_TEST_PAGER", "create table T_TEST_PAGER (id int primary key, name varchar(20))",
                "insert into T_TEST_PAGER select seq, concat('n', seq) from seq_1_to_35");
            try
            {
                Ui.Run(() =>
                {
                    using (Form frm = new Form())
                    {
                        EditPageObject pager = new EditPageObject { ShowRecord = true };
                        frm.Controls.Add(pager);
                        Ui.Shown(frm);
                        // Before a handler is attached to EvtChangePage, loading a page is
                        // expected to throw InitPageObjectException.
                        Assert.Throws<InitPageObjectException>(() => pager.LoadCurrentPage());

                        PageObject pageObject = PageObjectFactory.GetPageObject(TestDb.Use());
                        DataTable page = null;
                        // The pager passes the page it wants and takes the page and record counts
                        // back through the ref parameters. The handler fills them from
                        // QueryDataTableByPage with 10 rows a page.
                        pager.EvtChangePage += (EditPageObject sender, int currentPage, ref int pageCount, ref int recordCount) =>
                        {
                            page = pageObject.QueryDataTableByPage("select * from T_TEST_PAGER order by id", currentPage, 10, out pageCount, out recordCount);
                        };
                        ToolStrip strip = (ToolStrip)pager.Controls[0];
                        ToolStripComboBox combo = (ToolStripComboBox)strip.Items["edit_CurrentPage"];
                        // Clicks the named toolbar item, or nothing for null. It then reports the
                        // first id and row count of the loaded page, the record label and the
                        // combo text, so each assertion checks the whole pager state as one
                        // string.
                        Func<string, string> click = name =>
                        {
                            if (name != null) strip.Items[name].PerformClick();
                            return page.Rows[0]["id"] + "+" + page.Rows.Count + " " + strip.Items["lbl_PageRecordInfo"].Text + " " + combo.Text;
                        };

                        pager.LoadCurrentPage();
                        // 35 rows at 10 a page make 4 pages, the last holding rows 31 to 35, hence
                        // "31+5" once the last page is reached.
                        Assert.Equal("1+10 1页/4页.35条记录 第1页", click(null));
                        Assert.Equal(new object[] { "第1页", "第2页", "第3页", "第4页" }, combo.Items.Cast<object>().ToArray());
                        Assert.Equal("11+10 2页/4页.35条记录 第2页", click("btn_NextPage"));
                        Assert.Equal("31+5 4页/4页.35条记录 第4页", click("btn_LastPage"));
                        // Next on the last page and Prev on the first leave the page where it is
                        // instead of moving past the ends.
                        Assert.Equal("31+5 4页/4页.35条记录 第4页", click("btn_NextPage"));
                        Assert.Equal("21+10 3页/4页.35条记录 第3页", click("btn_PrevPage"));
                        Assert.Equal("1+10 1页/4页.35条记录 第1页", click("btn_FirstPage"));
                        Assert.Equal("1+10 1页/4页.35条记录 第1页", click("btn_PrevPage"));
                        // Choosing a combo entry loads that page: index 2 is page 3, which starts
                        // at id 21.
                        combo.SelectedIndex = 2;
                        Assert.Equal("21+10 3页/4页.35条记录 第3页", click(null));

                        // RefreshPageInfo sets the label and rebuilds the combo from the given
                        // values without a query. The call with 1, 1, 0 is expected to be
                        // rejected.
                        pager.RefreshPageInfo(2, 15, 5);
                        Assert.Equal("2页/2页.15条记录", strip.Items["lbl_PageRecordInfo"].Text);
                        Assert.Equal(2, combo.Items.Count);
                        Assert.Throws<InitPageObjectException>(() => pager.RefreshPageInfo(1, 1, 0));
                    }
                });
            }
            finally
            {
                TestDb.Exec("drop table T_TEST_PAGER");
            }
        }

        [Fact]
        public void ConnectionEditorsParseBuildAndCheckTheirConnectionStrings()
        {
            TestDb.Use();
            Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    // The MySQL and SQL Server editors come from DbConnectionCtrlFactory, and
                    // their builders are checked by type name below.
                    IDbConnectionCtrl mySql = DbConnectionCtrlFactory.GetConnectionCtrl(DataBaseType.MySql);
                    IDbConnectionCtrl sqlServer = DbConnectionCtrlFactory.GetConnectionCtrl(DataBaseType.SqlServer);
                    // Mono 未实现 OleDb(工厂取 OleDbConnectionStringBuilder 失败)：Access 编辑器配一个通用连接串生成器
                    IDbConnectionCtrl access = new BrireRa.WinForm.Editor.DbEditor.Impl.EditAccessConnection { ConnStringBuilder = new DbConnectionStringBuilder() };
                    foreach (IDbConnectionCtrl ctrl in new[] { mySql, sqlServer, access })
                    {
                        frm.Controls.Add((UserControl)ctrl);
                    }
                    Ui.Shown(frm);
                    Assert.Equal("MySqlConnectionStringBuilder", mySql.ConnStringBuilder.GetType().Name);
                    Assert.Equal("SqlConnectionStringBuilder", sqlServer.ConnStringBuilder.GetType().Name);
                    string error = null;

                    // Parsing the test connection string fills the server and database boxes. The
                    // string built back from those fields is then passed to DbPoolManage.CreateDb
                    // for MySQL.
                    mySql.ParseConnString(TestDb.ConnString);
                    Assert.Equal("localhost", Find<ComboBox>((Control)mySql, "edit_Server").Text);
                    Assert.Equal("brirera", Find<TextBox>((Control)mySql, "edit_DataBase").Text);
                    Assert.True(mySql.CheckConnString(ref error));
                    DbPoolManage.CreateDb(DataBaseType.MySql, mySql.BuildConnString(), true);
                    // A password of one space counts as empty, so the check fails with the
                    // password message.
                    Find<TextBox>((Control)mySql, "edit_Password").Text = " ";
                    Assert.False(mySql.CheckConnString(ref error));
                    Assert.Equal("密码不能为空", error);

                    // The SQL Server editor shows User ID in edit_UserId, and clearing it fails
                    // the check with the account message. A new value appears under User ID in the
                    // built string, which is read back through a plain DbConnectionStringBuilder.
                    sqlServer.ParseConnString("Data Source=srv;Initial Catalog=db;User ID=u;Password=p");
                    Assert.Equal("u", Find<TextBox>((Control)sqlServer, "edit_UserId").Text);
                    Find<TextBox>((Control)sqlServer, "edit_UserId").Text = "";
                    Assert.False(sqlServer.CheckConnString(ref error));
                    Assert.Equal("账户不能为空", error);
                    Find<TextBox>((Control)sqlServer, "edit_UserId").Text = "u2";
                    Assert.True(sqlServer.CheckConnString(ref error));
                    DbConnectionStringBuilder built = new DbConnectionStringBuilder { ConnectionString = sqlServer.BuildConnString() };
                    Assert.Equal("srv", built["Data Source"]);
                    Assert.Equal("u2", built["User ID"]);

                    // The Access editor takes the file path from Data Source and the password from
                    // Jet OLEDB:Database Password; an empty path fails the check.
                    access.ParseConnString("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/data/a.mdb;Jet OLEDB:Database Password=pw");
                    Assert.Equal("/data/a.mdb", Find<TextBox>((Control)access, "edit_DataSource").Text);
                    Assert.Equal("pw", Find<TextBox>((Control)access, "edit_Password").Text);
                    Find<TextBox>((Control)access, "edit_DataSource").Text = "";
                    Assert.False(access.CheckConnString(ref error));
                    Assert.Equal("数据库文件不能为空", error);
                }
            });
        }

        [Fact]
        public void ConnectionControlCfgsMayHoldComments()
        {
            // Runs the check under two configurations, an empty ConnectionControlCfgs element and
            // one holding only a comment. Neither yields an Oracle editor, so the comment must not
            // be read as an entry.
            TestDb.WithConfig("<ConnectionControlCfgs />", "<ConnectionControlCfgs><!-- 无 --></ConnectionControlCfgs>",
                () => Assert.Null(DbConnectionCtrlFactory.GetConnectionCtrl(DataBaseType.Oracle)));
        }

        [Fact]
        public void EnvFormEditsTheConnectionInTheConnStringBuilderAndItsWorkDbUsesIt()
        {
            TestDb.Use();
            Ui.Run(() =>
            {
                using (FrmDbEnvManage frm = new FrmDbEnvManage())
                {
                    // InitDb loads the MySQL connection string into the form before it is shown.
                    frm.InitDb(DataBaseType.MySql, TestDb.ConnString);
                    Ui.Shown(frm);
                    int keyCount = 0;
                    // “高级...”打开连接串生成器：每个键一行，把 database 改成第二个库(db/setup.sql)后按 Ok
                    Ui.Answer("FrmConnStringBuilder", builder =>
                    {
                        // The builder shows one key box and one value box per key. The database
                        // key, matched case-insensitively with its trailing colon, gets the second
                        // database name, and btn_Save then closes the builder.
                        Control[] keys = builder.Controls.Find("txt_ConnStringKey", true);
                        Control[] values = builder.Controls.Find("txt_ConnStringValue", true);
                        keyCount = keys.Length;
                        values[Array.FindIndex(keys, k => k.Text.Trim().Equals("database:", StringComparison.OrdinalIgnoreCase))].Text = "brirera_second";
                        Find<Button>(builder, "btn_Save").PerformClick();
                    });
                    // The answer is registered before this click because the click returns only
                    // after the builder has been answered; keyCount above 4 shows its key rows
                    // were filled.
                    Find<Button>(frm, "btn_ConnStringBuilder").PerformClick();
                    Assert.True(keyCount > 4);
                    Assert.Equal("brirera_second", Find<TextBox>(frm, "edit_DataBase").Text);

                    // Ok is expected to build WorkDb from the edited connection, so select
                    // database() on it returns the second database.
                    Find<Button>(frm, "btn_Ok").PerformClick();
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                    Assert.Equal("brirera_second", new BrireRa.Core.MineTo.BaseDao { Db = frm.WorkDb }.ExecuteScalar2String("select database()"));
                }
            });
        }

        [Fact]
        public void DbTypesAreMappedOntoTheTargetDatabaseAndEnvFormGivesAWorkDb()
        {
            TestDb.Exec("drop table if exists T_TEST_TYPES", "create table T_TEST_TYPES (id int primary key, name varchar(20), price decimal(8,2), born datetime)");
            try
            {
                DbEnv db = TestDb.Use();
                // The column list is read from the real table and passed by reference to each
                // form, which changes it in place.
                List<ColumnSchema> columns = DbSchemaFactory.GetDbSchema(db).GetTableSchema("T_TEST_TYPES");
                Ui.Run(() =>
                {
                    // 未选目标库时保留原类型，选定后由原类型映射
                    using (FrmDbTypesManage frm = new FrmDbTypesManage(columns))
                    {
                        Ui.Shown(frm);
                        Assert.Equal(new[] { "int", "varchar", "decimal", "datetime" }, columns.Select(c => c.DataType.ToLower()).ToArray());
                    }
                    // With DestDb set, each column's type is mapped onto that database and
                    // ColumnName reads name:(type) while the form is open. The extra column with
                    // an unknown type gets an empty mapped type.
                    using (FrmDbTypesManage frm = new FrmDbTypesManage(columns) { DestDb = db })
                    {
                        columns.Add(new ColumnSchema { ColumnName = "odd", DataType = "nothing", PropertryType = "No.Such.Type" });
                        Ui.Shown(frm);
                        Assert.Equal("id:(int)", columns[0].ColumnName);
                        Assert.Equal(new[] { "int", "varchar", "decimal", "datetime", "" }, columns.Select(c => c.DataType.ToLower()).ToArray());

                        // With the unmappable column present, Ok shows a warning and does not
                        // close with OK. After that column is removed, Ok succeeds and the names
                        // lose their type suffix.
                        Ui.ModalAnswer alert = Ui.AnswerMessageBox("OK");
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal("警告", alert.Caption);
                        Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                        columns.RemoveAt(4);
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                        Assert.Equal(new[] { "id", "name", "price", "born" }, columns.Select(c => c.ColumnName).ToArray());
                    }

                    // FrmSelectDbType offers the given type list, and Ok with nothing chosen
                    // warns. After InitDbType selects bigint, Ok returns it through DbType.
                    using (FrmSelectDbType frm = new FrmSelectDbType(new List<string> { "int", "bigint" }))
                    {
                        Ui.Shown(frm);
                        Ui.ModalAnswer alert = Ui.AnswerMessageBox("OK");
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal("警告", alert.Caption);
                        frm.InitDbType("bigint");
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                        Assert.Equal("bigint", frm.DbType);
                    }

                    using (FrmDbEnvManage frm = new FrmDbEnvManage())
                    {
                        // LoadDbFromCfg fills the form from the configured connection, a MySQL
                        // type on database brirera. Ok then yields a WorkDb that can run select 1.
                        frm.LoadDbFromCfg();
                        Ui.Shown(frm);
                        Assert.Equal("BrireRa", Find<ComboBox>(frm, "cbo_DbNames").Text);
                        Assert.Equal(DataBaseType.MySql, Find<ComboBox>(frm, "cbo_DbType").SelectedItem);
                        Assert.Equal("brirera", Find<TextBox>(frm, "edit_DataBase").Text);
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                        Assert.Equal(DataBaseType.MySql, frm.WorkDb.DbType);
                        Assert.Equal("1", new BrireRa.Core.MineTo.BaseDao { Db = frm.WorkDb }.ExecuteScalar2String("select 1"));
                    }

                    using (FrmDbEnvManage frm = new FrmDbEnvManage())
                    {
                        // Port 1 with a 3-second timeout makes the connection fail quickly, so Ok
                        // warns and leaves WorkDb null.
                        frm.InitDb(DataBaseType.MySql, "Server=localhost;Port=1;Database=brirera;Uid=brirera;Pwd=brirera;Connection Timeout=3;");
                        Ui.Shown(frm);
                        Ui.ModalAnswer alert = Ui.AnswerMessageBox("OK");
                        Find<Button>(frm, "btn_Ok").PerformClick();
                        Assert.Equal("警告", alert.Caption);
                        Assert.Null(frm.WorkDb);
                    }
                });
            }
            finally
            {
                TestDb.Exec("drop table T_TEST_TYPES");
            }
        }
    }
}
