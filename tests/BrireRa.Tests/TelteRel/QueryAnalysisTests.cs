/*
 * Exercises the TelteRel query analysis form against the test database, with TqObjects as a class
 * fixture that creates a table with a primary key and an index, a view, a procedure and a second
 * table before the tests and drops them afterwards. Each test runs its body inside Ui.Run, builds
 * the form through Open, and drives it by reading private fields and invoking private handlers by
 * reflection through Field and Call. It then checks the editor, message pane, tree and result
 * grids, and closes the form from finally. File dialogs are modal, so AnswerFileDialog must be
 * started before the call that opens one; its WinForms timer then fills the dialog in from the
 * dialog's own message loop.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrireRa.DataBase.Env;
using BrireRa.Tests.WinForm;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TelteRel.Common;
using TelteRel.Frm;
using Xunit;

namespace BrireRa.Tests.TelteRel
{
    /// <summary>
    /// 测试用的表(主键、索引)、视图、存储过程，测试完删除
    /// </summary>
    public class TqObjects : IDisposable
    {
        public TqObjects()
        {
            // Drops first, so objects left behind by an interrupted run cannot make the create
            // statements fail.
            Dispose();
            // The rows put employees 1 and 2 in dept 1 and employee 3 in dept 2. Later tests
            // depend on these values: three rows in order, 李四 for id 2, and 27 rows for a triple
            // self join. The lower-case tq_t_low table is used to check that case is kept.
            TestDb.Exec("create table TQ_T_EMP (emp_id int primary key, emp_name varchar(40), dept_id int, key IX_TQ_T_EMP_DEPT (dept_id))",
                "insert into TQ_T_EMP values (1, '张三', 1), (2, '李四', 1), (3, '王五', 2)",
                "create view TQ_T_V_EMP as select emp_id, emp_name from TQ_T_EMP",
                "create procedure TQ_T_P_EMP(in p int) begin select emp_name from TQ_T_EMP where dept_id = p; end",
                "create table tq_t_low (v varchar(20))");
        }

        public void Dispose()
        {
            // Every drop uses "if exists", so the call is harmless when nothing exists yet, as on
            // the constructor's first call. TQ_T_NEW is included because the database switch test
            // creates it and drops it only on its own success path.
            TestDb.Exec("drop view if exists TQ_T_V_EMP", "drop procedure if exists TQ_T_P_EMP",
                "drop table if exists TQ_T_EMP, tq_t_low, TQ_T_NEW");
        }
    }

    /// <summary>
    /// TelteRel 查询分析器：启动、执行、验证、文件、切换数据库、导出、编辑命令、关于/帮助
    /// </summary>
    public class QueryAnalysisTests : IClassFixture<TqObjects>
    {
        /// <summary>
        /// There is no Static flag, so only instance fields and methods are found, including the
        /// form's private controls and handlers.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Looks the field up on the runtime type; a wrong name makes GetField return null, and the
        /// GetValue call then throws NullReferenceException instead of giving a clear message.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException when the name is overloaded, so
        /// only single-overload handlers can be called this way.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        /// <summary>
        /// TestDb.Use rewrites the main connection before the form gets its DbEnv; the form is
        /// passed to Ui.Shown and that result is returned.
        /// </summary>
        private static FrmQueryAnalysis Open()
        {
            FrmQueryAnalysis frm = new FrmQueryAnalysis(TestDb.Use());
            return Ui.Shown(frm);
        }

        /// <summary>
        /// Every test calls this from finally, so the form is closed even after a failed assertion.
        /// Ui.AnswerMessageBox("Yes") is set up before Close, the same order the main-window test
        /// uses.
        /// </summary>
        private static void Close(FrmQueryAnalysis frm)
        {
            Ui.AnswerMessageBox("Yes");
            frm.Close();
            Ui.Pump(100);
        }

        /// <summary>
        /// Single throws when the category node is missing or duplicated, so either case fails the
        /// test at this point.
        /// </summary>
        private static TreeNode Node(FrmQueryAnalysis frm, string text)
        {
            return Field<TreeView>(frm, "trl_Qas").Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        /// <summary>
        /// Returns only the direct children, so Names on a category gives object names and Names on
        /// a table gives its column names.
        /// </summary>
        private static string[] Names(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Sends F5 through the form's OnKeyDown and reads the message pane straight afterwards, so
        /// the tests rely on execution having finished when OnKeyDown returns. For an all-blank
        /// editor the pane is left unchanged, so the previous message comes back.
        /// </summary>
        private static string Run(FrmQueryAnalysis frm, string sql)
        {
            Field<RichTextBox>(frm, "edit_Sql").Text = sql;
            Call(frm, "OnKeyDown", new KeyEventArgs(Keys.F5));
            return Field<RichTextBox>(frm, "edit_Msg").Text;
        }

        private static DataTable[] Grids(FrmQueryAnalysis frm)
        {
            // Each control on the result tab must expose a DataSource holding a DataTable, or the
            // cast throws. Ordering by Top puts the first statement's grid first, provided the
            // grids are stacked vertically.
            return Field<TabPage>(frm, "tab_Result").Controls.Cast<Control>().OrderBy(c => c.Top)
                .Select(c => (DataTable)c.GetType().GetProperty("DataSource").GetValue(c)).ToArray();
        }

        /// <summary>
        /// 下一个文件对话框出现时先转到主目录(Mono 的上次目录或 Desktop 可能不存在)，再填入文件名并确定；
        /// 之后若有消息框，按 thenButton 并记下其标题
        /// </summary>
        private static Ui.ModalAnswer AnswerFileDialog(string path, string thenButton = null)
        {
            // The result is returned at once; its Caption is filled in later by the timer, once
            // the action that opened the dialog has run.
            Ui.ModalAnswer result = new Ui.ModalAnswer();
            // Step 0 waits for the dialog and clicks Personal, step 1 fills in the name and
            // confirms, and step 2 waits for the dialog to close and then handles the optional
            // message box.
            int step = 0;
            // This is a System.Windows.Forms timer, so Tick runs on the UI thread, including while
            // a modal dialog is pumping messages.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Dialog and message box forms are found by type name, and the last visible one is
                // taken.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialog != null && step == 0)
                {
                    // Searches one level of nested controls for the entry whose text is Personal
                    // and invokes its protected OnClick through reflection.
                    Control personal = dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.Text == "Personal");
                    personal.GetType().GetMethod("OnClick", All).Invoke(personal, new object[] { EventArgs.Empty });
                    step = 1;
                }
                else if (dialog != null && step == 1)
                {
                    // The step is advanced before the click, so a later tick that still sees the
                    // dialog does not fill it in a second time.
                    step = 2;
                    // The exact-type check leaves out ComboBox subclasses; the topmost plain
                    // ComboBox is taken as the file name box.
                    dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = path;
                    Button save = dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
                    // The click is posted rather than performed inside Tick, so this handler
                    // returns before the dialog handles the click and closes.
                    dialog.BeginInvoke((Action)save.PerformClick);
                }
                else if (dialog == null && step == 2 && (thenButton == null || box != null))
                {
                    // The timer is stopped first, so no further tick can act on the box while it
                    // is being answered.
                    timer.Stop();
                    if (thenButton != null)
                    {
                        result.Caption = box.Text;
                        box.Controls.OfType<Button>().First(b => b.Text == thenButton).PerformClick();
                    }
                }
            };
            timer.Start();
            return result;
        }

        [Fact]
        public void MainOpensOnTheMainDatabaseAndLoadsTheTree()
        {
            // Called outside Ui.Run so the connection is rewritten before the program's entry
            // point reads the configuration.
            TestDb.Use();
            Ui.Run(() =>
            {
                FrmQueryAnalysis shown = null;
                string[] tables = null, columns = null, procs = null, views = null, indexes = null, reserved = null;
                IDictionary keyWords = null;
                Color selectColour = Color.Empty;
                Timer timer = new Timer { Interval = 100 };
                // Polls every 100 ms until the started form is visible and has finished loading,
                // then gathers everything and closes it.
                timer.Tick += (s, e) =>
                {
                    FrmQueryAnalysis frm = Application.OpenForms.OfType<FrmQueryAnalysis>().FirstOrDefault(f => f.Visible);
                    // “完成”在 Load 里经 DoEvents 写出：等 Load 返回再关闭(Mono 在 Load 之后还要取窗体句柄)
                    if (frm == null || Field<Label>(frm, "lbl_Status").Text != "完成"
                        || new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod().Name == "FrmQueryAnalysis_Load"))
                    {
                        return;
                    }
                    timer.Stop();
                    // Values are copied out here because the assertions run only after the entry
                    // point returns, when the form is already disposed.
                    shown = frm;
                    tables = Names(Node(frm, "表"));
                    columns = Names(Node(frm, "表").Nodes.Cast<TreeNode>().Single(n => n.Text == "TQ_T_EMP"));
                    procs = Names(Node(frm, "存储过程"));
                    views = Names(Node(frm, "视图"));
                    indexes = Names(Node(frm, "索引"));
                    reserved = Names(Node(frm, "保留字"));
                    RichTextBox edit = Field<RichTextBox>(frm, "edit_Sql");
                    // m_KeyWords is the editor's private keyword table; it should now hold the
                    // table, view and procedure names read from the database.
                    keyWords = (IDictionary)edit.GetType().GetField("m_KeyWords", All).GetValue(edit);
                    edit.Text = "SELECT * FROM TQ_T_V_EMP";
                    // Selects the six characters of SELECT, so SelectionColor reports the colour
                    // given to that keyword.
                    edit.Select(0, 6);
                    selectColour = edit.SelectionColor;
                    Ui.AnswerMessageBox("Yes");
                    frm.Close();
                };
                timer.Start();
                // Invoke with null arguments requires a parameterless Main. The test relies on the
                // call returning only after the timer has closed the form.
                typeof(FrmQueryAnalysis).Assembly.EntryPoint.Invoke(null, null);

                Assert.True(shown.IsDisposed);
                Assert.Contains("TQ_T_EMP", tables);
                Assert.Equal(new[] { "emp_id", "emp_name", "dept_id" }, columns);
                Assert.Contains("TQ_T_P_EMP", procs);
                Assert.Contains("TQ_T_V_EMP", views);
                Assert.Contains("IX_TQ_T_EMP_DEPT", indexes);
                Assert.Contains("SELECT", reserved);
                Assert.True(keyWords.Contains("TQ_T_EMP") && keyWords.Contains("TQ_T_V_EMP") && keyWords.Contains("TQ_T_P_EMP"));
                Assert.Equal(Color.Blue.ToArgb(), selectColour.ToArgb());
                // Once the program has ended, QasDb.Value is expected to throw
                // MainDbNullException.
                Assert.Throws<BrireRa.Exce.MainDbNullException>(() => QasDb.Value);
            });
        }

        [Fact]
        public void RunFillsGridsReportsRowsAndShowsErrors()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    Run(frm, "select emp_id from TQ_T_EMP order by emp_id; select emp_name from TQ_T_EMP where emp_id = 2;");
                    DataTable[] grids = Grids(frm);
                    // Two semicolon-separated queries give two grids, one for each statement.
                    Assert.Equal(2, grids.Length);
                    // Convert.ToInt32 makes the comparison independent of the integer type the
                    // driver returns.
                    Assert.Equal(new object[] { 1, 2, 3 }, grids[0].Rows.Cast<DataRow>().Select(r => (object)Convert.ToInt32(r[0])).ToArray());
                    Assert.Equal("李四", grids[1].Rows[0][0]);
                    Assert.Equal("结果", Field<TabControl>(frm, "xtc_Result").SelectedTab.Text);

                    // This update and the next one shift employees 1 and 2 to depts 11 and then
                    // back to 1, so both report 2 rows and the fixture data is left as it was.
                    Assert.Equal("影响的行数： 2 行", Run(frm, "update TQ_T_EMP set dept_id = dept_id + 10 where emp_id in (1, 2)"));
                    Assert.Equal("影响的行数： 2 行", Run(frm, "update TQ_T_EMP set dept_id = dept_id - 10 where dept_id > 10"));
                    // A procedure call reports the completion message rather than a row count.
                    Assert.Equal("命令已成功完成。", Run(frm, "call TQ_T_P_EMP(1)"));

                    string error = Run(frm, "selec * from TQ_T_EMP");
                    Assert.Contains("SQL syntax", error);
                    // A failed statement puts the database error and a hint about ';' in the
                    // message pane and switches to the 信息 tab.
                    Assert.Contains("如果执行多条命令语句，请用 ';' 隔开", error);
                    Assert.Equal("信息", Field<TabControl>(frm, "xtc_Result").SelectedTab.Text);

                    // 空编辑器：什么也不执行
                    Assert.Equal(error, Run(frm, "   "));

                    // 只执行选中的文字
                    RichTextBox edit = Field<RichTextBox>(frm, "edit_Sql");
                    edit.Text = "delete from TQ_T_EMP; select count(*) as n from TQ_T_EMP";
                    // Offset 22 is just past "delete from TQ_T_EMP; " (21 characters plus a
                    // space). Only the count query is selected, so the delete never runs and the
                    // count stays at 3.
                    edit.Select(22, edit.Text.Length - 22);
                    // The button handler takes the same selected-text path as the F5 key.
                    Call(frm, "btn_Run_Click", null, null);
                    Assert.Equal(3L, Convert.ToInt64(Assert.Single(Grids(frm)).Rows[0]["n"]));
                }
                finally
                {
                    Close(frm);
                }
            });
        }

        [Fact]
        public void RunKeepsTheCaseOfNamesAndLiterals()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    Assert.Equal("影响的行数： 1 行", Run(frm, "insert into tq_t_low values ('MiXed')"));
                    Run(frm, "SELECT v AS Value FROM tq_t_low");
                    DataTable grid = Assert.Single(Grids(frm));
                    // The alias Value and the literal MiXed must come back exactly as typed, not
                    // upper-cased.
                    Assert.Equal("Value", grid.Columns[0].ColumnName);
                    Assert.Equal("MiXed", grid.Rows[0][0]);
                }
                finally
                {
                    Close(frm);
                }
            });
        }

        [Fact]
        public void RunExecutesExecOnceAndStatementsAfterACommentLine()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    // The doubled quotes nest a string inside execute immediate. The insert after
                    // the comment line must still run, and the exact result below shows 'e' was
                    // inserted only once.
                    Run(frm, "execute immediate 'insert into tq_t_low values (''e'')'; -- 注释\ninsert into tq_t_low values ('c')");
                    Run(frm, "select v from tq_t_low where v in ('e', 'c') order by v");
                    Assert.Equal(new object[] { "c", "e" }, Assert.Single(Grids(frm)).Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
                }
                finally
                {
                    // Removes the rows in finally, so other tests reading tq_t_low are unaffected.
                    TestDb.Exec("delete from tq_t_low where v in ('e', 'c')");
                    Close(frm);
                }
            });
        }

        [Fact]
        public void GridNeedingScrollBarsDoesNotHangTheRun()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    // A triple self join of three rows gives 3 × 3 × 3 = 27 rows, enough for the
                    // grid to need scroll bars.
                    Run(frm, "select a.emp_id, b.emp_name from TQ_T_EMP a, TQ_T_EMP b, TQ_T_EMP c");
                    Ui.Pump(300);
                    Assert.Equal(27, Assert.Single(Grids(frm)).Rows.Count);
                    // The status text has to reach 执行完毕, showing that the run finished rather than
                    // hanging while the grid was laid out.
                    Assert.StartsWith("执行完毕", Field<Label>(frm, "lbl_Status").Text);
                }
                finally
                {
                    Close(frm);
                }
            });
        }

        [Fact]
        public void CheckSqlPassesOrFailsEachStatement()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    // Splitting on ';' gives four parts: "select 1", "selec 2", a comment-only
                    // part, and the update. The comment part produces no line but still counts, so
                    // the update is reported as number 4.
                    Field<RichTextBox>(frm, "edit_Sql").Text = "select 1; selec 2; -- 注释; update TQ_T_EMP set dept_id = 2";
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.F3));
                    Assert.Equal("验证第1条SQL通过.\n验证第2条SQL失败.\n验证第4条SQL通过.\n", Field<RichTextBox>(frm, "edit_Msg").Text.Replace("\r", ""));

                    // After its comment line is dropped only one statement is left, so the message
                    // has no statement number.
                    Field<RichTextBox>(frm, "edit_Sql").Text = "-- 注释\nselect 2";
                    Call(frm, "btn_CheckSql_Click", null, null);
                    Assert.Equal("验证SQL通过.", Field<RichTextBox>(frm, "edit_Msg").Text.Trim());

                    Field<RichTextBox>(frm, "edit_Sql").Text = "hello";
                    Call(frm, "btn_CheckSql_Click", null, null);
                    Assert.Equal("验证SQL失败.", Field<RichTextBox>(frm, "edit_Msg").Text.Trim());
                }
                finally
                {
                    Close(frm);
                }
            });
        }

        [Fact]
        public void OpenSaveAndSaveAsSqlFiles()
        {
            // A unique temporary directory keeps concurrent or repeated runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "TQ_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    RichTextBox edit = Field<RichTextBox>(frm, "edit_Sql");
                    string a = Path.Combine(dir, "a.sql"), b = Path.Combine(dir, "b.sql");
                    edit.Text = "select '中文';";
                    // Started before Ctrl+S because the save dialog is modal and the call returns
                    // only after the timer has answered it.
                    AnswerFileDialog(a);
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.S));
                    // The Chinese literal checks that the text is written and read back unchanged.
                    Assert.Equal("select '中文';", FileUtil.FileRead(a));
                    Assert.Equal("保存成功", Field<Label>(frm, "lbl_Status").Text);

                    edit.Text = "select 2;";
                    // No dialog is set up here: the form remembers a.sql from the first save and
                    // writes to it directly.
                    Call(frm, "btn_Save_Click", null, null);
                    Assert.Equal("select 2;", FileUtil.FileRead(a));

                    // Save As asks for a name again even though one is already known.
                    AnswerFileDialog(b);
                    Call(frm, "btn_SaveAs_Click", null, null);
                    Assert.Equal("select 2;", FileUtil.FileRead(b));

                    FileUtil.FileWrite(a, true, "select 3;");
                    AnswerFileDialog(a);
                    // In this test, Ctrl+N loads the chosen file into the editor and makes it the
                    // remembered save name.
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.N));
                    Assert.Equal("select 3;", edit.Text);
                    Assert.Equal(a, Field<string>(frm, "m_SaveFileName"));
                }
                finally
                {
                    Close(frm);
                }
            });
            // The directory is deleted only after Ui.Run returns normally, so a failing test
            // leaves it behind.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ChangeDatabaseAndReloadRebuildTheTree()
        {
            // Adds a second configuration entry, TQ_Other, that points at the same test database
            // and is encrypted the same way TestDb.Use does it.
            XmlElement cfgs = (XmlElement)DbCfgHelper.ProjectCfgDocument.GetElementsByTagName("ConnectionCfgs")[0];
            XmlElement other = DbCfgHelper.ProjectCfgDocument.CreateElement("ConnectionCfg");
            other.SetAttribute("DbName", "TQ_Other");
            other.SetAttribute("DbType", "MySql");
            other.SetAttribute("ConnString", Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA));
            cfgs.AppendChild(other);
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    // The current DbEnv is kept so the test can show that switching replaced it.
                    DbEnv main = QasDb.Value;
                    // The table is created after the tree has loaded, so finding it later proves
                    // the tree was rebuilt.
                    TestDb.Exec("create table TQ_T_NEW (id int)");
                    Field<RichTextBox>(frm, "edit_Sql").Text = "select 1";
                    Ui.AnswerMessageBox("No");
                    string[] names = null;
                    // Records the listed names, picks TQ_Other and confirms with the OK button.
                    Ui.Answer("FrmDbEnvManage", f =>
                    {
                        ComboBox dbNames = Field<ComboBox>(f, "cbo_DbNames");
                        names = dbNames.Items.Cast<string>().ToArray();
                        dbNames.SelectedItem = "TQ_Other";
                        Field<Button>(f, "btn_Ok").PerformClick();
                    });
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.F6));
                    Assert.Contains("TQ_Other", names);
                    Assert.NotSame(main, QasDb.Value);
                    Assert.Contains("TQ_T_NEW", Names(Node(frm, "表")));

                    TestDb.Exec("drop table TQ_T_NEW");
                    // After the table is dropped, Ctrl+W must reload the tree without it and set
                    // the status back to 完成.
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.W));
                    Assert.DoesNotContain("TQ_T_NEW", Names(Node(frm, "表")));
                    Assert.Equal("完成", Field<Label>(frm, "lbl_Status").Text);
                }
                finally
                {
                    Close(frm);
                    // The added entry is removed in finally, so later tests see only the original
                    // configuration.
                    cfgs.RemoveChild(other);
                }
            });
        }

        [Fact]
        public void ExportResultGridAsTextXmlAndXls()
        {
            string dir = Path.Combine(Path.GetTempPath(), "TQ_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    Run(frm, "select emp_id, emp_name from TQ_T_EMP order by emp_id");
                    Control grid = Field<TabPage>(frm, "tab_Result").Controls[0];
                    Label label = Field<Label>(grid, "lbl_TblOperate");
                    // A right click on the grid's operation label should show the report context
                    // menu; it is closed again before the exports.
                    Call(grid, "lbl_TblOperate_MouseDown", label, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    ContextMenuStrip menu = Field<ContextMenuStrip>(grid, "ctxMenu_Report");
                    Assert.True(menu.Visible);
                    menu.Close();

                    foreach (string ext in new[] { "txt", "xml", "xls" })
                    {
                        // Each export opens a save dialog and then a message box, which is
                        // answered No; its caption is checked.
                        Ui.ModalAnswer done = AnswerFileDialog(Path.Combine(dir, "report." + ext), "No");
                        Field<ToolStripMenuItem>(grid, ext == "txt" ? "btn_SaveAsTxt" : ext == "xml" ? "btn_SaveAsXml" : "btn_SaveAsExcel").PerformClick();
                        Assert.Equal("TelteRel 查询分析器报表", done.Caption);
                    }

                    // In text format every value, the last one included, is followed by a tab, and
                    // each row ends with a newline.
                    Assert.Equal("emp_id\temp_name\t\n1\t张三\t\n2\t李四\t\n3\t王五\t\n", File.ReadAllText(Path.Combine(dir, "report.txt")).Replace("\r", ""));
                    XmlDocument xml = new XmlDocument();
                    xml.Load(Path.Combine(dir, "report.xml"));
                    // The XML file has one QasReport element per data row, which is three here.
                    Assert.Equal(3, xml.GetElementsByTagName("QasReport").Count);
                    Assert.Equal("王五", xml.GetElementsByTagName("emp_name")[2].InnerText);
                    using (FileStream fs = File.OpenRead(Path.Combine(dir, "report.xls")))
                    {
                        ISheet sheet = new HSSFWorkbook(fs).GetSheet("QasReport");
                        // LastRowNum is zero-based, so 3 means header row 0 plus three data rows.
                        Assert.Equal(3, sheet.LastRowNum);
                        Assert.Equal("emp_name", sheet.GetRow(0).GetCell(1).StringCellValue);
                        Assert.Equal("李四", sheet.GetRow(2).GetCell(1).StringCellValue);
                    }
                }
                finally
                {
                    Close(frm);
                }
            });
            Directory.Delete(dir, true);
        }

        [Fact]
        public void EditorCommandsAndTreeExpansion()
        {
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    RichTextBox edit = Field<RichTextBox>(frm, "edit_Sql");
                    MethodInfo press = edit.GetType().GetMethod("OnKeyDown", All);
                    edit.Text = "select * from TQ_T_E";
                    edit.SelectionStart = edit.Text.Length;
                    // With the caret after the prefix TQ_T_E, Ctrl+J should offer only TQ_T_EMP,
                    // and Enter completes the word.
                    press.Invoke(edit, new object[] { new KeyEventArgs(Keys.Control | Keys.J) });
                    Control context = edit.Controls.Cast<Control>().Single(c => c.GetType().Name == "IntellisenseContext");
                    Assert.True(context.Visible);
                    Assert.Equal(new object[] { "TQ_T_EMP" }, Field<ListBox>(context, "lst_KeyWords").Items.Cast<object>().ToArray());
                    press.Invoke(edit, new object[] { new KeyEventArgs(Keys.Enter) });
                    Assert.Equal("select * from TQ_T_EMP", edit.Text);

                    // The two assignments give the editor an undo history: in this test Ctrl+Q
                    // returns to "select 1" and Ctrl+Y goes forward again.
                    edit.Text = "select 1";
                    edit.Text = "select * from TQ_T_EMP";
                    press.Invoke(edit, new object[] { new KeyEventArgs(Keys.Control | Keys.Q) });
                    Assert.Equal("select 1", edit.Text);
                    press.Invoke(edit, new object[] { new KeyEventArgs(Keys.Control | Keys.Y) });
                    Assert.Equal("select * from TQ_T_EMP", edit.Text);

                    // "select * from " is 14 characters, so the next eight characters are
                    // TQ_T_EMP.
                    edit.Select(14, 8);
                    Call(frm, "btn_Cut_Click", null, null);
                    Assert.Equal("select * from ", edit.Text);
                    Assert.Equal("TQ_T_EMP", Clipboard.GetData(DataFormats.Text));
                    // Position 7 is just before '*', so pasting there gives "select TQ_T_EMP* from
                    // ".
                    edit.SelectionStart = 7;
                    Call(frm, "btn_Paste_Click", null, null);
                    Assert.Equal("select TQ_T_EMP* from ", edit.Text);
                    edit.Select(0, 6);
                    Call(frm, "btn_Copy_Click", null, null);
                    Assert.Equal("select", Clipboard.GetData(DataFormats.Text));

                    TreeView tree = Field<TreeView>(frm, "trl_Qas");
                    // Checking the radio button should expand every root node and the nodes below
                    // them; the other radio button collapses the roots.
                    Field<RadioButton>(frm, "btn_ExpandAll").Checked = true;
                    Assert.True(tree.Nodes.Cast<TreeNode>().All(n => n.IsExpanded) && Node(frm, "表").Nodes[0].IsExpanded);
                    Field<RadioButton>(frm, "btn_CloseExpand").Checked = true;
                    Assert.True(tree.Nodes.Cast<TreeNode>().All(n => !n.IsExpanded));
                }
                finally
                {
                    Close(frm);
                }
            });
        }

        [Fact]
        public void AboutOpensFrmAboutAndHelpSaysWhenTheChmIsMissing()
        {
            // The help test depends on the help file being absent from the output directory, and
            // this line checks that precondition.
            Assert.False(File.Exists(AppDomain.CurrentDomain.BaseDirectory + "TelteRelHelp.chm"));
            Ui.Run(() =>
            {
                FrmQueryAnalysis frm = Open();
                try
                {
                    Ui.ModalAnswer about = Ui.Answer("FrmAbout", f => f.Close());
                    Call(frm, "btn_About_Click", null, null);
                    Assert.Equal("关于我们", about.Caption);

                    string text = null;
                    // Reads the private message text of the box, then presses OK so the F1 call
                    // can return.
                    Ui.Answer("MessageBoxForm", f =>
                    {
                        text = (string)f.GetType().GetField("msgbox_text", All).GetValue(f);
                        f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    });
                    Call(frm, "OnKeyDown", new KeyEventArgs(Keys.F1));
                    Assert.Equal("帮助文档不存在.", text);
                }
                finally
                {
                    Close(frm);
                }
            });
        }
    }
}
