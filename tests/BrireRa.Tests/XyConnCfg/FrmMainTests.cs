/*
 * Drives the XyConnCfg main form against throwaway copies of the shipped ProjectConfig.xycfg,
 * checking both the visible tabs and what lands in the file. WithMain builds FrmMain, swaps its
 * private ConnectionCfgBo for one bound to the temp path, and runs the test body. Dialogs and
 * message boxes are answered by handlers registered with Ui before the button click that is
 * expected to raise them. The helpers look controls up by name, so renaming a control in the form
 * breaks these tests. Only the first test goes through Program.Main and so keeps the form's own
 * ConnectionCfgBo.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrireRa.DataBase.Env;
using BrireRa.Tests.WinForm;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;
using Xunit;
using XyConnCfg.Common;
using XyConnCfg.Frm;

namespace BrireRa.Tests.XyConnCfg
{
    /// <summary>
    /// XyConnCfg 主窗体：启动、增加、修改、删除、更改主数据库、重载(配置文件用临时副本)
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>复制随程序发布的配置到临时文件</summary>
        internal static string TempConfig()
        {
            // A Guid in N format (32 hex digits, no hyphens) makes the name unique. File.Copy
            // throws when the target exists, so tests never collide; callers delete the copy.
            string path = Path.Combine(Path.GetTempPath(), "xycfg_" + Guid.NewGuid().ToString("N") + ".xycfg");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig.xycfg"), path);
            return path;
        }

        private static T Get<T>(Control parent, string name) where T : Control
        {
            // Find searches all nested children. [0] throws IndexOutOfRangeException when no
            // control has that name, and the cast throws when the control has another type.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static string[] Tabs(Form frm)
        {
            // Tab captions have the form Name:DbType, as the assertions expect, e.g.
            // BrireRa:MySql.
            return Get<TabControl>(frm, "tctl_ConnCfg").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        private static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        private static void SelectTab(Form frm, string dbName)
        {
            TabControl tctl = Get<TabControl>(frm, "tctl_ConnCfg");
            // Matching the name plus a colon keeps Db2 from matching a tab such as Db20:MySql.
            // First throws if no tab matches.
            tctl.SelectedTab = tctl.TabPages.Cast<TabPage>().First(p => p.Text.StartsWith(dbName + ":"));
        }

        /// <summary>打开主窗体，让它管理 cfgPath 而不是程序目录下的配置</summary>
        private static void WithMain(string cfgPath, Action<FrmMain> body)
        {
            try
            {
                Ui.Run(() =>
                {
                    using (FrmMain frm = new FrmMain())
                    {
                        // The field is replaced right after construction and before the form is
                        // passed to Ui.Shown, so every load and save the body triggers goes to
                        // cfgPath. GetField returns null if the field is renamed, which fails here
                        // with a NullReferenceException.
                        typeof(FrmMain).GetField("m_ConnectionCfgBo", BindingFlags.NonPublic | BindingFlags.Instance)
                            .SetValue(frm, new ConnectionCfgBo(cfgPath));
                        body(Ui.Shown(frm));
                    }
                });
            }
            finally
            {
                // The temp copy is removed even when the body or an assertion throws.
                File.Delete(cfgPath);
            }
        }

        /// <summary>在连接配置窗体中填写</summary>
        private static void Fill(Form dlg, string name, DataBaseType? dbType, string database)
        {
            Get<TextBox>(dlg, "txt_DbName").Text = name;
            // Null leaves the combo's current choice, so refilling the same dialog keeps the type
            // picked first.
            if (dbType != null)
            {
                Get<ComboBox>(dlg, "cbo_DbType").SelectedItem = dbType.Value;
            }
            // The edit fields are fetched as plain Control, so only their Text is used, whatever
            // control type backs them.
            Get<Control>(dlg, "edit_Server").Text = "localhost";
            Get<Control>(dlg, "edit_DataBase").Text = database;
            Get<Control>(dlg, "edit_UserId").Text = "brirera";
            Get<Control>(dlg, "edit_Password").Text = "brirera";
        }

        /// <summary>按确定，应被拒绝：返回弹出的警告框标题</summary>
        private static string PressOkRefused(Form dlg)
        {
            // The answer is registered before the click that is expected to raise the box, and its
            // Caption is read after the click returns.
            Ui.ModalAnswer alert = Ui.AnswerMessageBox("OK");
            Click(dlg, "btn_Ok");
            return alert.Caption;
        }

        [Fact]
        public void MainOpensShippedConfigWithReadOnlyEditorPerDatabase()
        {
            string[] tabs = null;
            string selected = null, editor = null, database = null;
            bool enabled = true;
            Ui.Run(() =>
            {
                // Program.Main is entered below. This timer is started first and polls every 100
                // ms for the visible FrmMain once its tabs are filled. It then captures the values
                // and closes the form so the run can end.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form frm = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                    if (frm != null && Get<TabControl>(frm, "tctl_ConnCfg").TabCount > 0)
                    {
                        // Disposed first so later ticks cannot read the form again or close it
                        // twice.
                        timer.Dispose();
                        tabs = Tabs(frm);
                        // Concatenating with an empty string turns a null SelectedItem into an
                        // empty string instead of throwing.
                        selected = "" + Get<ComboBox>(frm, "cbo_DbNames").SelectedItem;
                        Control uc = Get<TabControl>(frm, "tctl_ConnCfg").TabPages[0].Controls[0];
                        editor = uc.GetType().Name;
                        enabled = uc.Enabled;
                        database = Get<TextBox>(uc, "edit_DataBase").Text;
                        frm.Close();
                    }
                };
                timer.Start();
                // Main is non-public and static, so it is reached by reflection and invoked with
                // no instance and no arguments.
                typeof(FrmMain).Assembly.GetType("XyConnCfg.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });
            // The captured values are asserted only after Ui.Run returns, once the form is gone.
            Assert.Equal(new[] { "BrireRa:MySql" }, tabs);
            Assert.Equal("BrireRa", selected);
            Assert.Equal("EditMySqlConnection", editor);
            Assert.False(enabled);
            Assert.Equal("brirera", database);
        }

        [Fact]
        public void AddAcceptsOnlyNewNonEmptyNameAndValidConnectionThenSavesEncrypted()
        {
            string path = TempConfig();
            string[] refused = new string[3];
            WithMain(path, frm =>
            {
                Ui.Answer("FrmConnectionCfg", dlg =>
                {
                    // Three refused attempts in turn: a blank name, the existing name BrireRa, and
                    // an empty database. Each must leave the dialog usable so it can be refilled.
                    Fill(dlg, " ", DataBaseType.MySql, "brirera");
                    refused[0] = PressOkRefused(dlg);
                    // A null type keeps the MySql chosen by the first fill.
                    Fill(dlg, "BrireRa", null, "brirera");
                    refused[1] = PressOkRefused(dlg);
                    Fill(dlg, "Db2", null, "");
                    refused[2] = PressOkRefused(dlg);
                    Fill(dlg, "Db2", null, "other");
                    Click(dlg, "btn_Ok");
                });
                Click(frm, "btn_AddConnCfg");
                Assert.Equal(new[] { "BrireRa:MySql", "Db2:MySql" }, Tabs(frm));
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                string cipher = ((XmlElement)doc.SelectSingleNode("//ConnectionCfg[@DbName='Db2']")).GetAttribute("ConnString");
                // The stored ConnString must not show the database name in plain text, yet
                // decrypting it must give the name back.
                Assert.DoesNotContain("other", cipher);
                Assert.Contains("other", Des3Crypt.Decrypt(cipher, SC.BRIRERA));
            });
            Assert.Equal(new[] { "警告", "警告", "警告" }, refused);
        }

        [Fact]
        public void UpdateOpensOldEntryAndRenameOfMainMovesMainDbName()
        {
            string path = TempConfig();
            string shownName = null, shownDb = null;
            WithMain(path, frm =>
            {
                SelectTab(frm, "BrireRa");
                Ui.Answer("FrmConnectionCfg", dlg =>
                {
                    shownName = Get<TextBox>(dlg, "txt_DbName").Text;
                    shownDb = Get<Control>(dlg, "edit_DataBase").Text;
                    // Renames the main database. This has to rename its tab, the combo item and
                    // the main name in the file.
                    Get<TextBox>(dlg, "txt_DbName").Text = "Main2";
                    Click(dlg, "btn_Ok");
                });
                Click(frm, "btn_UpdateCfg");
                Assert.Equal(new[] { "Main2:MySql" }, Tabs(frm));
                Assert.Equal("Main2", Get<ComboBox>(frm, "cbo_DbNames").SelectedItem);
                // A fresh ConnectionCfgBo reads the file, so this proves the rename was saved and
                // not only shown.
                Assert.Equal("Main2", new ConnectionCfgBo(path).LoadMainDbName());
            });
            Assert.Equal("BrireRa", shownName);
            Assert.Equal("brirera", shownDb);
        }

        [Fact]
        public void DeleteRefusesMainAndRemovesOtherAfterConfirm()
        {
            string path = TempConfig();
            // Db2 is written to the file before the form opens, so the form loads with two tabs.
            new ConnectionCfgBo(path).SaveConnectionCfg(new ConnectionCfg { DbName = "Db2", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) });
            WithMain(path, frm =>
            {
                SelectTab(frm, "BrireRa");
                Ui.ModalAnswer answer = Ui.AnswerMessageBox("OK");
                // Deleting the main database is refused with a box that is answered OK; the
                // asserted caption shows which box appeared.
                Click(frm, "btn_DeleteConnCfg");
                Assert.Equal("警告", answer.Caption);
                SelectTab(frm, "Db2");
                // Answering No to the delete prompt must keep both tabs.
                answer = Ui.AnswerMessageBox("No");
                Click(frm, "btn_DeleteConnCfg");
                Assert.Equal(2, Tabs(frm).Length);
                answer = Ui.AnswerMessageBox("Yes");
                Click(frm, "btn_DeleteConnCfg");
                Assert.Equal("请确认", answer.Caption);
                Assert.Equal(new[] { "BrireRa:MySql" }, Tabs(frm));
                Assert.Equal(new[] { "BrireRa" }, new ConnectionCfgBo(path).LoadConnectionCfgs().Keys);
            });
        }

        [Fact]
        public void UpdateAndDeleteDoNothingWithoutTabs()
        {
            WithMain(TempConfig(), frm =>
            {
                // With no pages there is no selected tab. Both buttons must return without
                // throwing and leave the tab control empty.
                Get<TabControl>(frm, "tctl_ConnCfg").TabPages.Clear();
                Click(frm, "btn_UpdateCfg");
                Click(frm, "btn_DeleteConnCfg");
                Assert.Empty(Tabs(frm));
            });
        }

        [Fact]
        public void ComboChangesMainDbOnlyAfterConfirmAndReloadReadsFile()
        {
            string path = TempConfig();
            // This ConnectionCfgBo is separate from the form's own instance but bound to the same
            // file.
            ConnectionCfgBo bo = new ConnectionCfgBo(path);
            bo.SaveConnectionCfg(new ConnectionCfg { DbName = "Db2", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) });
            WithMain(path, frm =>
            {
                ComboBox cbo = Get<ComboBox>(frm, "cbo_DbNames");
                // Answering No must put the combo back to BrireRa and leave the main name in the
                // file unchanged.
                Ui.AnswerMessageBox("No");
                cbo.SelectedItem = "Db2";
                Assert.Equal("BrireRa", bo.LoadMainDbName());
                Assert.Equal("BrireRa", cbo.SelectedItem);
                Ui.AnswerMessageBox("Yes");
                cbo.SelectedItem = "Db2";
                // Reloaded so bo reads the file as the form just wrote it, instead of relying on
                // its earlier load.
                bo.ReLoadXmlDoc();
                Assert.Equal("Db2", bo.LoadMainDbName());
                Assert.Equal("Db2", cbo.SelectedItem);

                // Db3 is added behind the form's back, and only btn_ReLoad makes it show up as a
                // third tab.
                bo.SaveConnectionCfg(new ConnectionCfg { DbName = "Db3", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) });
                Click(frm, "btn_ReLoad");
                Assert.Equal(new[] { "BrireRa:MySql", "Db2:MySql", "Db3:MySql" }, Tabs(frm));
            });
        }
    }
}
