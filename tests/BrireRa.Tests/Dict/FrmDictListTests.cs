/*
 * Checks the dictionary list form against DICT and DICT_ENTRY: paging, filtering by name, the add
 * and update dialogs, plain deletion, and rollback when a multi-row delete fails. SaveDict is
 * shared with the other dictionary tests. Each test removes its prefix's rows before and after.
 */
using System.Linq;
using System.Windows.Forms;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.Tests.WinForm;
using BrireRa.WinForm.Dict.Bo;
using BrireRa.WinForm.Dict.Dao;
using BrireRa.WinForm.Dict.Eo;
using BrireRa.WinForm.Dict.Frm;
using BrireRa.WinForm.FilterBar;
using Xunit;
using static BrireRa.Tests.Dict.DictSteps;

namespace BrireRa.Tests.Dict
{
    /// <summary>
    /// 字典列表窗体(MariaDB 上的 DICT/DICT_ENTRY)：分页、按名称过滤、增加、详情、删除
    /// </summary>
    public class FrmDictListTests
    {
        /// <summary>保存一个字典及其字典项</summary>
        internal static DictEo SaveDict(string name, params string[] entryNames)
        {
            // The dictionary is built first because each entry takes dict.Id.
            DictEo dict = new DictEo { DictName = name, DictCnName = "测试" };
            for (int i = 0; i < entryNames.Length; i++)
            {
                // Entry values follow position, so the entries get values 0, 1, 2 and Chinese
                // names 项0, 项1, 项2.
                dict.DictEntries.Add(Entry(dict.Id, i, entryNames[i], "项" + i));
            }
            dict.DictEntryCount = entryNames.Length;
            // The dictionary row is saved before its entries.
            new DictBo(new DictDao()).SaveOrUpdate(dict);
            new DictEntryBo(new DictEntryDao()).SaveOrUpdateOrDelete(dict.DictEntries);
            return dict;
        }

        [Fact]
        public void ListPagesFiltersAddsShowsDetailAndDeletesWithEntries()
        {
            TestDb.Use();
            Clean("TDictL");
            try
            {
                DictBo bo = new DictBo(new DictDao());
                // 31 paging rows plus TDictLX give 32 matches for "TDictL"; at 30 per page that is
                // 2 pages, with 30 rows and then 2.
                for (int i = 0; i < 31; i++)
                {
                    bo.SaveOrUpdate(new DictEo { DictName = "TDictL" + i.ToString("00"), DictCnName = "分页" + i });
                }
                DictEo x = SaveDict("TDictLX", "Red", "Green");

                Ui.Run(() =>
                {
                    using (FrmDictList list = Ui.Shown(new FrmDictList()))
                    using (DictSteps steps = new DictSteps())
                    {
                        DataGridView grid = Ctl<DataGridView>(list, "dgrd_DictList");
                        FilterBarString filter = Ctl<FilterBarString>(list, "fltb_DictName");
                        // The page info label sits in the single ToolStrip inside the pager
                        // control.
                        ToolStripItem pageInfo = Ctl<Control>(list, "pge_DictList").Controls.OfType<ToolStrip>().Single().Items["lbl_PageRecordInfo"];

                        filter.Filter1Value = "TDictL";
                        Click(list, "btn_Search");
                        Assert.Equal(30, grid.Rows.Count);
                        Assert.Equal("1页/2页.32条记录", pageInfo.Text);
                        Click(list, "btn_NextPage");
                        Assert.Equal(2, grid.Rows.Count);
                        Assert.Equal("2页/2页.32条记录", pageInfo.Text);

                        // "LX" is not a prefix of TDictLX, so this shows the filter matches inside
                        // the name.
                        filter.Filter1Value = "LX";
                        Click(list, "btn_Search");
                        Assert.Equal("TDictLX", Column(grid, 0));
                        Assert.Equal("测试", Column(grid, 1));
                        // The third column shows the stored entry count of 2.
                        Assert.Equal("2", Column(grid, 2));

                        // Add opens an empty FrmDict whose Dict is in New state; cancelling writes
                        // nothing.
                        steps.On("FrmDict", f =>
                        {
                            DictEo added = ((FrmDict)f).Dict;
                            Assert.Equal(PersistentState.New, added.State);
                            Assert.Equal("", Ctl<Control>(f, "edit_DictName").Text);
                            Assert.Equal(0, Ctl<DataGridView>(f, "dgrd_DictEntries").Rows.Count);
                            f.DialogResult = DialogResult.Cancel;
                        }).Run(() => Click(list, "btn_AddDict"));

                        Select(grid, 0, "TDictLX");
                        steps.On("FrmDict", f =>
                        {
                            Assert.Equal("TDictLX", Ctl<Control>(f, "edit_DictName").Text);
                            Assert.Equal("测试", Ctl<Control>(f, "edit_DictCnName").Text);
                            DataGridView entries = Ctl<DataGridView>(f, "dgrd_DictEntries");
                            // The entry order in the grid is not fixed, so the names are sorted
                            // before comparing.
                            Assert.Equal("Green,Red", string.Join(",", Column(entries, 1).Split(',').OrderBy(s => s)));
                            f.DialogResult = DialogResult.Cancel;
                        }).Run(() => Click(list, "btn_UpdateDict"));

                        Select(grid, 0, "TDictLX");
                        // Two message boxes are answered Yes: the confirmation, then the success
                        // prompt. Refreshing leaves the grid empty because the filter matched only
                        // TDictLX.
                        steps.Msg(DialogResult.Yes).Msg(DialogResult.Yes).Run(() => Click(list, "btn_DeleteDict"));
                        Assert.Equal(new[] { "是否删除选中的1项字典及其子项?", "操作成功,是否更新" }, steps.Messages);
                        Assert.Equal(0, grid.Rows.Count);
                    }
                });
                // Both the dictionary row and its entries are gone, while all 31 paging rows
                // remain.
                Assert.Equal(0, Count("select count(*) from DICT where id = '" + x.Id + "'"));
                Assert.Equal(0, Count("select count(*) from DICT_ENTRY where dict_id = '" + x.Id + "'"));
                Assert.Equal(31, Count("select count(*) from DICT where dict_name like 'TDictL%'"));
            }
            finally
            {
                Clean("TDictL");
            }
        }

        [Fact]
        public void DeleteRollsBackEveryDictWhenOneOfTheSelectedFails()
        {
            TestDb.Use();
            Clean("TDictR");
            DictEo a = SaveDict("TDictR1", "A");
            DictEo b = SaveDict("TDictR2", "B");
            try
            {
                string survivor = null;
                Ui.Run(() =>
                {
                    using (FrmDictList list = Ui.Shown(new FrmDictList()))
                    using (DictSteps steps = new DictSteps())
                    {
                        DataGridView grid = Ctl<DataGridView>(list, "dgrd_DictList");
                        Ctl<FilterBarString>(list, "fltb_DictName").Filter1Value = "TDictR";
                        Click(list, "btn_Search");
                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            row.Selected = true;
                        }
                        // Both rows must be selected so one delete covers two dictionaries.
                        Assert.Equal(2, grid.SelectedRows.Count);
                        // 删除按选中顺序进行：先删的一个成功，第二个已被别人删掉(加载为空)而失败，整个事务应回滚
                        survivor = (string)grid.SelectedRows[0].Cells[0].Value;
                        // The other dictionary is removed directly, behind the form's back.
                        string gone = survivor == "TDictR1" ? "TDictR2" : "TDictR1";
                        TestDb.Exec("delete from DICT where dict_name = '" + gone + "'");
                        // Only the confirmation is expected and answered.
                        steps.Msg(DialogResult.Yes).Run(() => Click(list, "btn_DeleteDict"));
                        Assert.Equal(new[] { "是否删除选中的2项字典及其子项?" }, steps.Messages);
                    }
                });
                DictEo kept = survivor == "TDictR1" ? a : b;
                // The dictionary deleted first still exists with its entry, so the whole delete
                // was rolled back.
                Assert.Equal(1, Count("select count(*) from DICT where id = '" + kept.Id + "'"));
                Assert.Equal(1, Count("select count(*) from DICT_ENTRY where dict_id = '" + kept.Id + "'"));
            }
            finally
            {
                Clean("TDictR");
                // The directly deleted dictionary's entries lost their DICT row, so Clean's join
                // cannot find them; they are removed by id.
                TestDb.Exec("delete from DICT_ENTRY where dict_id in ('" + a.Id + "', '" + b.Id + "')");
            }
        }
    }
}
