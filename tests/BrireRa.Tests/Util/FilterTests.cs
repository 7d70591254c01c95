/*
 * Checks how filter conditions become SQL condition text. TestFilter is a minimal IFilter whose
 * ToString hands itself to FilterUtil.GetFilterValue. The theory feeds one filter per Conditions
 * row straight into FilterUtil, and the fact combines several filters in a FilterList. Each row
 * holds the filter type, both values, the database type and the expected text for table T and
 * column c.
 */
using System;
using System.Collections.Generic;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;
using Xunit;

namespace BrireRa.Tests.Util
{
    /// <summary>
    /// 测试用过滤条件(同 FilterBar：ToString 交给 FilterUtil)
    /// </summary>
    internal class TestFilter : IFilter
    {
        /// <summary>
        /// value2 defaults to null because only Between uses a second value here. Every instance
        /// starts selected, so FilterList skips it only where a test clears FilterSelected.
        /// </summary>
        public TestFilter(string table, string name, FilterType type, object value1, object value2 = null)
        {
            FilterSelected = true;
            FilterTable = table;
            FilterName = name;
            FilterType = type;
            Filter1Value = value1;
            Filter2Value = value2;
        }

        public bool FilterSelected { get; set; }
        public string FilterTable { get; private set; }
        public string FilterName { get; private set; }
        public FilterType FilterType { get; private set; }
        public object Filter1Value { get; private set; }
        public object Filter2Value { get; private set; }

        /// <summary>
        /// Passing this filter to FilterUtil gives FilterList the same text the theory expects from
        /// FilterUtil directly.
        /// </summary>
        public string ToString(DataBaseType dbType)
        {
            return FilterUtil.GetFilterValue(this, dbType);
        }
    }

    /// <summary>
    /// 过滤条件 -> SQL 条件文本
    /// </summary>
    public class FilterTests
    {
        public static IEnumerable<object[]> Conditions()
        {
            // One fixed timestamp shows two date syntaxes: MySQL expects yyyy-MM-dd HH:mm:ss text
            // in quotes, and Access expects the same text between # signs.
            DateTime day = new DateTime(2024, 1, 2, 3, 4, 5);
            // A single quote inside the value is expected doubled, so a'b becomes 'a''b' in the
            // literal.
            yield return new object[] { FilterType.Equal, "a'b", null, DataBaseType.MySql, "T.c = 'a''b'" };
            yield return new object[] { FilterType.Equal, day, null, DataBaseType.MySql, "T.c = '2024-01-02 03:04:05'" };
            yield return new object[] { FilterType.Equal, day, null, DataBaseType.Access, "T.c = #2024-01-02 03:04:05#" };
            // Numeric values, including the decimal 1.5m, are expected without quotes.
            yield return new object[] { FilterType.NotEqual, 5, null, DataBaseType.MySql, "T.c <> 5" };
            yield return new object[] { FilterType.Bigger, 1.5m, null, DataBaseType.MySql, "T.c > 1.5" };
            yield return new object[] { FilterType.BiggerOrEqual, 2, null, DataBaseType.MySql, "T.c >= 2" };
            yield return new object[] { FilterType.Smaller, 3, null, DataBaseType.MySql, "T.c < 3" };
            yield return new object[] { FilterType.SmallerOrEqual, 4, null, DataBaseType.MySql, "T.c <= 4" };
            // Backslashes depend on the database: the MySQL like pattern doubles x\y to x\\y,
            // while SQL Server keeps it single.
            yield return new object[] { FilterType.Include, @"x\y", null, DataBaseType.MySql, @"T.c like '%x\\y%'" };
            yield return new object[] { FilterType.Include, @"x\y", null, DataBaseType.SqlServer, @"T.c like '%x\y%'" };
            // IncludeLeft puts % only after the value and IncludeRight only before it; Include
            // wraps both sides.
            yield return new object[] { FilterType.IncludeLeft, "ab", null, DataBaseType.MySql, "T.c like 'ab%'" };
            yield return new object[] { FilterType.IncludeRight, "ab", null, DataBaseType.MySql, "T.c like '%ab'" };
        }

        [Theory]
        [MemberData(nameof(Conditions))]
        public void FilterUtilWritesOneConditionPerTypeAndDatabase(FilterType type, object value1, object value2, DataBaseType dbType, string expected)
        {
            Assert.Equal(expected, FilterUtil.GetFilterValue(new TestFilter("T", "c", type, value1, value2), dbType));
        }

        [Fact]
        public void FilterListJoinsOnlySelectedFiltersThatHaveValues()
        {
            // Only a and e are expected in the output: b is deselected, c has an empty Include
            // value and d is a Between with no second value. A null table leaves the column
            // without a prefix.
            FilterList filters = new FilterList(
                new TestFilter(null, "a", FilterType.Equal, 1),
                new TestFilter(null, "b", FilterType.Equal, 2) { FilterSelected = false },
                new TestFilter(null, "c", FilterType.Include, ""),
                new TestFilter(null, "d", FilterType.Between, 1, null),
                new TestFilter(null, "e", FilterType.Between, 1, 2));

            // Each kept condition starts with " and ", so the result can follow an existing where
            // clause; an empty list gives the empty string.
            Assert.Equal(" and a = 1 and e between 1 and 2", filters.ToString(DataBaseType.MySql));
            Assert.Equal(string.Empty, new FilterList().ToString(DataBaseType.MySql));
        }
    }
}
