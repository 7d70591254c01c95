/*
 * Checks the SQL text that each kind of filter bar produces for MySql, and how the date bar's own
 * controls react. Add gives every bar table T and column c, so each expected condition starts with
 * T.c. The first test sets values and filter types directly; the second finds the date bar's
 * operator combo, step buttons and unit box by name and drives them the way a user would.
 */
using System;
using System.Windows.Forms;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;
using BrireRa.WinForm.Editor.DictEditor;
using BrireRa.WinForm.FilterBar;
using Xunit;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// 过滤栏：各过滤类型经 FilterUtil 给出 SQL 条件；操作符下拉框；日期栏的单位按钮
    /// </summary>
    public class FilterBarTests
    {
        /// <summary>
        /// Sets table and column before the bar joins the form, and returns it with its concrete
        /// type so callers keep the specific bar class.
        /// </summary>
        private static T Add<T>(Form frm, T bar) where T : FilterBar
        {
            bar.FilterTable = "T";
            bar.FilterName = "c";
            frm.Controls.Add(bar);
            return bar;
        }

        [Fact]
        public void EachBarGivesTheSqlConditionOfEachFilterType()
        {
            Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    // Registering the FilterType enum as a dictionary is what lets barDict use the
                    // name "FilterType" further down.
                    DictUtil.RegistDictsFromEnum(typeof(FilterType));
                    FilterBarInt barInt = Add(frm, new FilterBarInt());
                    FilterBarDecimal barDecimal = Add(frm, new FilterBarDecimal());
                    FilterBarString barString = Add(frm, new FilterBarString());
                    FilterBarChar barChar = Add(frm, new FilterBarChar());
                    FilterBarDate barDate = Add(frm, new FilterBarDate());
                    FilterBarDict barDict = Add(frm, new FilterBarDict());
                    Ui.Shown(frm);

                    barInt.Filter1Value = 3;
                    barInt.Filter2Value = 8;
                    string[] expected = { "T.c = 3", "T.c <> 3", "T.c > 3", "T.c >= 3", "T.c < 3", "T.c <= 3", "T.c between 3 and 8",
                        "T.c like '%3%'", "T.c like '3%'", "T.c like '%3'" };
                    for (int i = 0; i < expected.Length; i++)
                    {
                        // The index is cast straight to FilterType, so expected must follow the
                        // enum order. 6 is Between, which also uses Filter2Value 8, and 7 to 9 are
                        // the three like forms, with the int placed inside the pattern.
                        barInt.FilterType = (FilterType)i;
                        Assert.Equal(expected[i], barInt.ToString(DataBaseType.MySql));
                    }

                    barDecimal.FilterType = FilterType.Between;
                    barDecimal.Filter1Value = 1.5m;
                    // The upper bound may be given as text; "2.25" comes out as the number 2.25.
                    barDecimal.Filter2Value = "2.25";
                    Assert.Equal("T.c between 1.5 and 2.25", barDecimal.ToString(DataBaseType.MySql));

                    barString.FilterType = FilterType.IncludeLeft;
                    barString.Filter1Value = "o'k\\";
                    // For MySql the quote is doubled and the trailing backslash becomes two, and
                    // then IncludeLeft appends %.
                    Assert.Equal(@"T.c like 'o''k\\%'", barString.ToString(DataBaseType.MySql));

                    barChar.FilterType = FilterType.NotEqual;
                    barChar.Filter1Value = 'x';
                    Assert.Equal("T.c <> 'x'", barChar.ToString(DataBaseType.MySql));

                    barDate.FilterType = FilterType.Between;
                    barDate.Filter1Value = new DateTime(2021, 3, 4, 5, 6, 7);
                    // A date-only string is read as midnight, and both bounds are written in
                    // quotes with seconds.
                    barDate.Filter2Value = "2021-03-05";
                    Assert.Equal("T.c between '2021-03-04 05:06:07' and '2021-03-05 00:00:00'", barDate.ToString(DataBaseType.MySql));

                    barDict.DictName = "FilterType";
                    barDict.Filter1Value = (int)FilterType.Include;
                    // The dictionary bar compares the stored code with = and no quotes; Include's
                    // value is 7.
                    Assert.Equal("T.c = 7", barDict.ToString(DataBaseType.MySql));

                    // 只有选中的过滤栏参与查询
                    barInt.FilterType = FilterType.Equal;
                    barString.FilterSelected = true;
                    // barInt was never selected, so only barString's condition appears, prefixed
                    // with " and ".
                    Assert.Equal(" and T.c like 'o''k\\\\%'", new FilterList(barInt, barString).ToString(DataBaseType.MySql));
                }
            });
        }

        [Fact]
        public void OperatorComboSetsTheFilterTypeAndDateButtonsMoveBothDatesByTheChosenUnit()
        {
            Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    FilterBarDate bar = Add(frm, new FilterBarDate());
                    Ui.Shown(frm);
                    ComboBox oper = (ComboBox)bar.Controls.Find("cbo_FilterBarOperType", true)[0];
                    Button add = (Button)bar.Controls.Find("btn_DateAdd", true)[0];
                    Button reduce = (Button)bar.Controls.Find("btn_DateReduce", true)[0];
                    ComboBox unit = (ComboBox)bar.Controls.Find("edit_TransDateType", true)[0];

                    // While the bar is not selected, choosing an operator leaves FilterType at
                    // Equal; once the bar is selected, the combo sets it.
                    oper.SelectedIndex = (int)FilterType.Bigger;
                    Assert.Equal(FilterType.Equal, bar.FilterType);
                    bar.FilterSelected = true;
                    oper.SelectedIndex = (int)FilterType.Between;
                    Assert.Equal(FilterType.Between, bar.FilterType);
                    // Between grows the bar to 80 pixels and shows both step buttons and the unit
                    // box.
                    Assert.Equal(80, bar.Height);
                    Assert.True(add.Visible && reduce.Visible && unit.Visible);

                    bar.Filter1Value = new DateTime(2020, 1, 31);
                    bar.Filter2Value = new DateTime(2020, 2, 10);
                    Assert.Equal("日", unit.Text);
                    // With the day unit, both dates move by one day: January 31 becomes February 1
                    // and February 10 becomes February 11. Switching to the month unit and
                    // reducing moves each date back one month, to January 1 and January 11, and
                    // the week unit then adds seven days to each.
                    add.PerformClick();
                    Assert.Equal(new DateTime(2020, 2, 1), bar.Filter1Value);
                    Assert.Equal(new DateTime(2020, 2, 11), bar.Filter2Value);
                    unit.SelectedItem = "月";
                    reduce.PerformClick();
                    Assert.Equal(new DateTime(2020, 1, 1), bar.Filter1Value);
                    Assert.Equal(new DateTime(2020, 1, 11), bar.Filter2Value);
                    unit.SelectedItem = "周";
                    add.PerformClick();
                    Assert.Equal(new DateTime(2020, 1, 8), bar.Filter1Value);
                    Assert.Equal(new DateTime(2020, 1, 18), bar.Filter2Value);

                    // Smaller hides the step buttons and shrinks the bar to 50; deselecting the
                    // bar collapses it to 22.
                    oper.SelectedIndex = (int)FilterType.Smaller;
                    Assert.False(add.Visible);
                    Assert.Equal(50, bar.Height);
                    bar.FilterSelected = false;
                    Assert.Equal(22, bar.Height);
                }
            });
        }
    }
}
