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

            DataTable page = m_Page.QueryDataTableByPage("select * from T_TEST_PAGE order by id", 3, 10, out pageCount, out recordCount);

            Assert.Equal(23, recordCount);
            Assert.Equal(3, pageCount);
            Assert.Equal(new[] { 21, 22, 23 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
            Assert.False(m_Page.Db.IsConnected);
        }

        [Fact]
        public void DistinctQueryCountsDistinctValues()
        {
            int pageCount, recordCount;

            DataTable page = m_Page.QueryDataTableByPage("select distinct grp from T_TEST_PAGE where id > 1 order by grp", 1, 2, out pageCount, out recordCount);

            Assert.Equal(5, recordCount);
            Assert.Equal(3, pageCount);
            Assert.Equal(new[] { 0, 1 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["grp"])));
        }
    }
}
