/*
 * Runs PageObject paging against a MariaDB table rebuilt for each test. The constructor recreates
 * T_TEST_PAGE with ids 1 to 23 and grp = id % 5 and gets a PageObject for the test database;
 * Dispose drops the table. QueryDataTableByPage takes the full query, a 1-based page number and a
 * page size, and returns that page plus page and record counts.
 */
using System;
using System.Data;
using System.Linq;
using BrireRa.Util.Paging;
using Xunit;

namespace BrireRa.Tests.Util
{
    /// <summary>
    /// 分页：PageObjectFactory + PageObject.QueryDataTableByPage 在 MariaDB 上
    /// </summary>
    public class PagingTests : IDisposable
    {
        private readonly PageObject m_Page;

        public PagingTests()
        {
            // grp = id % 5 spreads the 23 rows over groups 0 to 4, with 4, 5, 5, 5 and 4 rows.
            TestDb.Exec("drop table if exists T_TEST_PAGE", "create table T_TEST_PAGE (id int primary key, grp int)",
                "insert into T_TEST_PAGE values " + string.Join(",", Enumerable.Range(1, 23).Select(i => "(" + i + "," + i % 5 + ")")));
            m_Page = PageObjectFactory.GetPageObject(TestDb.Use());
        }

        public void Dispose()
        {
            TestDb.Exec("drop table T_TEST_PAGE");
        }

        [Fact]
        public void LastPageHoldsTheRemainingRows()
        {
            int pageCount, recordCount;

            // Page 3 of size 10 covers rows 21 to 30, of which only 21 to 23 exist; 23 rows make
            // ceil(23/10) = 3 pages.
            DataTable page = m_Page.QueryDataTableByPage("select * from T_TEST_PAGE order by id", 3, 10, out pageCount, out recordCount);

            Assert.Equal(23, recordCount);
            Assert.Equal(3, pageCount);
            Assert.Equal(new[] { 21, 22, 23 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
            // The connection is expected to be closed again after the query.
            Assert.False(m_Page.Db.IsConnected);
        }

        [Fact]
        public void DistinctQueryCountsDistinctValues()
        {
            int pageCount, recordCount;

            // With id > 1 all five groups remain, so the count is the 5 distinct grp values, not
            // the 22 rows. Pages of 2 give 3 pages, and page 1 holds 0 and 1.
            DataTable page = m_Page.QueryDataTableByPage("select distinct grp from T_TEST_PAGE where id > 1 order by grp", 1, 2, out pageCount, out recordCount);

            Assert.Equal(5, recordCount);
            Assert.Equal(3, pageCount);
            Assert.Equal(new[] { 0, 1 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["grp"])));
        }

        /// <summary>
        /// The queries test the count on a correlated subquery (23 rows), a distinct over two
        /// columns (5 groups × 2 parities = 10 rows) and a group by (5 rows).
        /// </summary>
        [Theory]
        [InlineData("select id, (select count(*) from T_TEST_PAGE b where b.grp = a.grp) n from T_TEST_PAGE a order by id", 23)]
        [InlineData("select distinct grp, id % 2 p from T_TEST_PAGE order by grp, p", 10)]
        [InlineData("select grp, count(*) n from T_TEST_PAGE group by grp order by grp", 5)]
        public void RecordCountIsTheNumberOfRowsTheQueryGives(string sql, int rows)
        {
            int pageCount, recordCount;

            DataTable page = m_Page.QueryDataTableByPage(sql, 2, 4, out pageCount, out recordCount);

            Assert.Equal(rows, recordCount);
            // (rows + 3) / 4 is the ceiling of rows/4. Page 2 holds rows 5 to 8, so it has min(4,
            // rows - 4) rows: 4 for 23 and 10, and 1 for 5.
            Assert.Equal((rows + 3) / 4, pageCount);
            Assert.Equal(Math.Min(4, rows - 4), page.Rows.Count);
            Assert.False(m_Page.Db.IsConnected);
        }
    }
}
