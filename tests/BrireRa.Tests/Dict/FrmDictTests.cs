/*
 * Drives FrmDict and FrmDictEntry through DictSteps on the UI thread, then checks the rows saved
 * to DICT and DICT_ENTRY. The first test creates a dictionary, reopens it and edits it. The second
 * test feeds each save check invalid data and expects its message. The third test checks the entry
 * form's default value and input rules without saving. Entries reads back what was saved, in value
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrireRa.Core.MineTo;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.Tests.WinForm;
using BrireRa.WinForm.Dict.Eo;
using BrireRa.WinForm.Dict.Frm;
using BrireRa.WinForm.Util.TipUtil;
using Xunit;
using static BrireRa.Tests.Dict.DictSteps;

namespace BrireRa.Tests.Dict
{
    /// <summary>
    /// 字典窗体与字典项窗体：增改删字典项、生成枚举、经 BaseBo 保存到 MariaDB，以及保存前的检查
    /// </summary>
    public class FrmDictTests
    {
        /// <summary>
        /// Gives "value,name,cnName" rows joined by ";", ordered by entry_value.
        /// </summary>
        private static string Entries(string dictId)
        {
            return string.Join(";", new BaseDao { Db = TestDb.Use() }
                .QueryDataTable("select entry_value, entry_name, entry_cn_name from DICT_ENTRY where dict_id = '" + dictId + "' order by entry_value")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "," + r[1] + "," + r[2]).ToArray());
        }

        [Fact]
        public void DictFormAddsEditsDeletesEntriesBuildsEnumAndSaves()
        {
            TestDb.Use();
            Clean("TDictF");
            try
            {
                string id = null;
                Ui.Run(() =>
                {
                    using (FrmDict frm = new FrmDict())
                    using (DictSteps steps = new DictSteps())
                    {
                        frm.Open(null);
                        Ui.Shown(frm);
                        // Open(null) starts a new dictionary; its Id is kept so the rows can be
                        // queried after the form closes.
                        id = frm.Dict.Id;
                        DataGridView grid = Ctl<DataGridView>(frm, "dgrd_DictEntries");
                        Ctl<Control>(frm, "edit_DictName").Text = "TDictF";
                        Ctl<Control>(frm, "edit_DictCnName").Text = "颜色";
                        List<string> defaults = new List<string>();
                        foreach (string name in new[] { "Red", "Green", "Blue" })
                        {
                            steps.On("FrmDictEntry", f =>
                            {
                                // The default value is recorded before the entry is filled in.
                                defaults.Add(Ctl<Control>(f, "edit_EntryValue").Text);
                                FillEntry(f, null, name, name == "Red" ? "红" : "绿蓝");
                            }).Run(() => Click(frm, "btn_AddDictEntry"));
                        }
                        // Each new entry defaults to the current entry count: 0, 1, 2.
                        Assert.Equal(new[] { "0", "1", "2" }, defaults);

                        Select(grid, 1, "Green");
                        steps.On("FrmDictEntry", f =>
                        {
                            Assert.Equal("Green", Ctl<Control>(f, "edit_EntryName").Text);
                            FillEntry(f, null, null, "翠绿");
                        }).Run(() => Click(frm, "btn_UpdateDictEntry"));
                        Select(grid, 1, "Blue");
                        // The delete confirmation is answered Yes, so Blue leaves the grid and
                        // values 0 and 1 remain.
                        steps.Msg(DialogResult.Yes).Run(() => Click(frm, "btn_DeleteDictEntry"));
                        Assert.Equal("0,1", Column(grid, 0));
                        Assert.Equal("红,翠绿", Column(grid, 2));

                        // The generated enum source appears in FrmInfo. Line breaks are normalised
                        // to \n, and the summaries must use the dictionary and entry Chinese
                        // names. HiddenForm closes the info form afterwards.
                        Click(frm, "btn_BuildEnum");
                        Form info = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "FrmInfo");
                        string source = Ctl<Control>(info, "edit_Msg").Text.Replace("\r\n", "\n");
                        Assert.Contains("/// 颜色\n/// </summary>\npublic enum TDictF\n{\n /// <summary>\n /// 红\n /// </summary>\n Red =0,\n", source);
                        Assert.Contains(" /// 翠绿\n /// </summary>\n Green =1,\n}", source);
                        Tip_InfoBox.HiddenForm();

                        Click(frm, "btn_Save");
                        // A successful save closes the form with DialogResult OK.
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                });
                // The stored entry count is 2 because Blue was deleted.
                Assert.Equal(1, Count("select count(*) from DICT where id = '" + id + "' and dict_name = 'TDictF' and dict_cn_name = '颜色' and dict_entry_count = 2"));
                Assert.Equal("0,Red,红;1,Green,翠绿", Entries(id));

                // 再打开修改：改一项、删一项、加一项，保存(已有的名称不算重名)
                Ui.Run(() =>
                {
                    using (FrmDict frm = new FrmDict())
                    using (DictSteps steps = new DictSteps())
                    {
                        frm.Open(id);
                        Ui.Shown(frm);
                        DataGridView grid = Ctl<DataGridView>(frm, "dgrd_DictEntries");
                        Assert.Equal("TDictF", Ctl<Control>(frm, "edit_DictName").Text);
                        Select(grid, 1, "Red");
                        steps.On("FrmDictEntry", f => FillEntry(f, null, null, "大红")).Run(() => Click(frm, "btn_UpdateDictEntry"));
                        Select(grid, 1, "Green");
                        steps.Msg(DialogResult.Yes).Run(() => Click(frm, "btn_DeleteDictEntry"));
                        // The value 5 is typed in, replacing the default.
                        steps.On("FrmDictEntry", f => FillEntry(f, "5", "Black", "黑")).Run(() => Click(frm, "btn_AddDictEntry"));
                        Click(frm, "btn_Save");
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                });
                // Red's Chinese name is updated, Green is removed and Black is added with value 5,
                // so the count stays 2.
                Assert.Equal("0,Red,大红;5,Black,黑", Entries(id));
                Assert.Equal(1, Count("select count(*) from DICT where id = '" + id + "' and dict_entry_count = 2"));
            }
            finally
            {
                Clean("TDictF");
            }
        }

        [Fact]
        public void EachSaveCheckStopsTheSaveWithItsMessage()
        {
            TestDb.Use();
            Clean("TDictC");
            try
            {
                FrmDictListTests.SaveDict("TDictC1", "A");
                Ui.Run(() =>
                {
                    using (FrmDict frm = new FrmDict())
                    using (DictSteps steps = new DictSteps())
                    {
                        frm.Open(null);
                        Ui.Shown(frm);
                        Ctl<Control>(frm, "edit_DictCnName").Text = "检查";
                        string id = frm.Dict.Id;
                        // The first "A" is deleted, leaving one live "A", for the final check.
                        EoList<DictEntryEo> deleted = new EoList<DictEntryEo> { Entry(id, 0, "A", "甲"), Entry(id, 1, "A", "乙") };
                        deleted.Delete(deleted[0]);
                        // Each case holds the dictionary name, the entries and the one expected
                        // message: empty name, no entries, duplicate entry name, duplicate entry
                        // value.
                        object[][] cases =
                        {
                            new object[] { "", new EoList<DictEntryEo> { Entry(id, 0, "A", "甲") }, "字典名称不能为空" },
                            new object[] { "TDictC2", new EoList<DictEntryEo>(), "至少要添加一项子项" },
                            new object[] { "TDictC2", new EoList<DictEntryEo> { Entry(id, 0, "A", "甲"), Entry(id, 1, "A", "乙") }, "字典项名称:A已经存在" },
                            new object[] { "TDictC2", new EoList<DictEntryEo> { Entry(id, 3, "A", "甲"), Entry(id, 3, "B", "乙") }, "字典项值:3已经存在" },
                        };
                        foreach (object[] c in cases)
                        {
                            Ctl<Control>(frm, "edit_DictName").Text = (string)c[0];
                            // The entries are replaced directly, bypassing the entry form.
                            frm.Dict.DictEntries = (EoList<DictEntryEo>)c[1];
                            steps.Messages.Clear();
                            steps.Msg(DialogResult.OK).Run(() => Click(frm, "btn_Save"));
                            Assert.Equal(new[] { (string)c[2] }, steps.Messages);
                            // A failed check leaves DialogResult at None, so the form stays open
                            // for the next case.
                            Assert.Equal(DialogResult.None, frm.DialogResult);
                        }

                        // 新增时名称与已有字典重名：在名称框旁提示
                        Ctl<Control>(frm, "edit_DictName").Text = "TDictC1";
                        frm.Dict.DictEntries = new EoList<DictEntryEo> { Entry(id, 0, "A", "甲") };
                        Click(frm, "btn_Save");
                        Assert.Equal("字典名称已经存在", TipText());
                        Tip_ContextMenuBox.Show(null, null, MessageType.Alert);
                        Assert.Equal(DialogResult.None, frm.DialogResult);

                        // 已删除的字典项不参与重名检查
                        Ctl<Control>(frm, "edit_DictName").Text = "TDictC3";
                        // This list has a deleted "A" and a live "A"; the save must succeed.
                        frm.Dict.DictEntries = deleted;
                        Click(frm, "btn_Save");
                        Assert.Equal(DialogResult.OK, frm.DialogResult);
                    }
                });
                // None of the rejected saves reached the database, and TDictC3 stores a count of
                // 1, counting only the live entry.
                Assert.Equal(0, Count("select count(*) from DICT where dict_name = 'TDictC2'"));
                Assert.Equal(1, Count("select count(*) from DICT where dict_name = 'TDictC3' and dict_entry_count = 1"));
            }
            finally
            {
                Clean("TDictC");
            }
        }

        [Fact]
        public void EntryFormDefaultsToTheEntryCountAndRejectsWhatBreaksItsColumnRules()
        {
            TestDb.Use();
            Ui.Run(() =>
            {
                using (FrmDict frm = new FrmDict())
                using (DictSteps steps = new DictSteps())
                {
                    frm.Open(null);
                    string id = frm.Dict.Id;
                    // Three entries are added and then the third is deleted, leaving two live
                    // entries.
                    frm.Dict.DictEntries.AddRange(new[] { Entry(id, 0, "A", "甲"), Entry(id, 1, "B", "乙"), Entry(id, 9, "Z", "删") });
                    frm.Dict.DictEntries.Delete(frm.Dict.DictEntries[2]);
                    Ui.Shown(frm);
                    string shownValue = null;
                    // One entry dialog stays open through all four steps. Each rejected save shows
                    // a message, and the next On matches the same form again. The blank name, then
                    // a 21-character name, then the value -1 are rejected. Value 2 with name C and
                    // 丙 is finally accepted.
                    steps.On("FrmDictEntry", f => { shownValue = Ctl<Control>(f, "edit_EntryValue").Text; FillEntry(f, null, "", "丙"); })
                        .Msg(DialogResult.OK)
                        .On("FrmDictEntry", f => FillEntry(f, null, new string('C', 21), null))
                        .Msg(DialogResult.OK)
                        .On("FrmDictEntry", f => FillEntry(f, "-1", "C", null))
                        .Msg(DialogResult.OK)
                        .On("FrmDictEntry", f => FillEntry(f, "2", null, null))
                        .Run(() => Click(frm, "btn_AddDictEntry"));
                    // The default value is 2, the count of live entries, not 3.
                    Assert.Equal("2", shownValue);
                    Assert.Equal(new[] { "名称不能为空", "名称的长度不能大于20", "枚举值不能小于0" }, steps.Messages);
                    DictEntryEo added = frm.Dict.DictEntries.Last();
                    Assert.Equal(new object[] { id, 2, "C", "丙", PersistentState.New },
                        new object[] { added.DictId, added.EntryValue, added.EntryName, added.EntryCnName, added.State });
                    // There are four entries and one is deleted, so DataSourceCount gives 3.
                    Assert.Equal(3, frm.Dict.DictEntries.DataSourceCount);
                }
            });
        }
    }
}
