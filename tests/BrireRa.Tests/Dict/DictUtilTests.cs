/*
 * Checks that dictionaries registered from the database, from an assembly and from an enum can be
 * looked up by name, then checks how EditDict and FilterBarDict display and return values from one
 * of them. TDictU data is cleaned before and after the test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrireRa.DataBase.Env;
using BrireRa.Tests.WinForm;
using BrireRa.Util.Dict;
using BrireRa.WinForm.Editor.DictEditor;
using BrireRa.WinForm.FilterBar;
using Xunit;
using static BrireRa.Tests.Dict.DictSteps;

namespace BrireRa.Tests.Dict
{
    /// <summary>
    /// 字典缓存：从 DICT/DICT_ENTRY 表、程序集和枚举注册，按名称取字典项；字典编辑框与字典过滤栏显示并给出所选值
    /// </summary>
    public class DictUtilTests
    {
        private static string Show(List<IDictEntry> entries)
        {
            // Each entry becomes "value,name,cnName"; the strings are sorted before joining, so
            // the cache's order does not matter.
            return string.Join(";", entries.Select(e => e.EntryValue + "," + e.EntryName + "," + e.EntryCnName).OrderBy(s => s).ToArray());
        }

        [Fact]
        public void DictsRegisteredFromDbAndEnumsAreShownByEditDictAndFilterBarDict()
        {
            TestDb.Use();
            Clean("TDictU");
            try
            {
                // The dictionary is saved before RegistDictsFromDb so the cache picks it up;
                // SaveDict gives it values 0 to 2 and Chinese names 项0 to 项2.
                var fruit = FrmDictListTests.SaveDict("TDictU", "Apple", "Pear", "Plum");
                DictUtil.RegistDictsFromDb();
                DictUtil.RegistDictsFromAssembly(typeof(DataBaseType).Assembly);
                DictUtil.RegistDictsFromEnum(typeof(EntryMember));

                Assert.Equal("0,Apple,项0;1,Pear,项1;2,Plum,项2", Show(DictUtil.LoadDictEntries("TDictU")));
                // Contains checks only one member of the DataBaseType dictionary.
                Assert.Contains("2,MySql,MySql", Show(DictUtil.LoadDictEntries("DataBaseType")));
                Assert.Equal("1,EntryValue,枚举值;2,EntryName,字典项名称;3,EntryCnName,字典项中文名称", Show(DictUtil.LoadDictEntries("EntryMember")));
                // An unknown name gives null, not an empty list.
                Assert.Null(DictUtil.LoadDictEntries("TDictNoSuch"));
                // 返回的是副本：改它不动缓存
                DictUtil.LoadDictEntries("TDictU").Clear();
                Assert.Equal(3, DictUtil.LoadDictEntries("TDictU").Count);

                Ui.Run(() =>
                {
                    using (Form frm = new Form())
                    {
                        EditDict edit = new EditDict();
                        FilterBarDict bar = new FilterBarDict { FilterTable = "T", FilterName = "c", FilterSelected = true };
                        frm.Controls.Add(edit);
                        frm.Controls.Add(bar);
                        Ui.Shown(frm);

                        edit.DictName = "TDictU";
                        Assert.Equal(3, edit.Items.Count);
                        edit.Value = 2;
                        // After Value is set to 2, Text shows the Chinese name by default;
                        // SetDisplayMemberModel(EntryName) then switches it to Plum.
                        Assert.Equal(new object[] { 2, "Plum", "项2", "项2" }, new object[] { edit.Value, edit.EntryName, edit.EntryCnName, edit.Text });
                        edit.SetDisplayMemberModel(EntryMember.EntryName);
                        Assert.Equal("Plum", edit.Text);

                        bar.DictName = "TDictU";
                        bar.Filter1Value = 1;
                        Assert.Equal(1, bar.Filter1Value);
                        // The filter text for MySql has the form table.column = value.
                        Assert.Equal("T.c = 1", bar.ToString(DataBaseType.MySql));
                    }
                });
            }
            finally
            {
                Clean("TDictU");
            }
        }
    }
}
