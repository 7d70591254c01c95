/*
 * Integration tests for the entity mapping layer against the live database reached through TestDb.
 * xUnit builds a new instance per test, so each test gets a fresh T_TEST_EO table from the
 * constructor and loses it in Dispose. m_Bo wraps m_Dao, so both work on the same table. The tests
 * cover single-entity save, load, update and delete with state changes; list saves that mix
 * inserts, updates and deletes and roll back on failure; filters in SQL and in memory; the
 * non-generic BaseDao helpers and their connection handling; and CheckEo's column rules.
 */
using System;
using System.Data;
using System.Linq;
using BrireRa.Core.MineTo;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.Exce;
using BrireRa.Tests.Util;
using BrireRa.Util.Filter;
using BrireRa.Util.General;
using BrireRa.Util.Validate;
using Xunit;

namespace BrireRa.Tests.Core
{
    /// <summary>
    /// ORM：TestEo 经 BaseDao&lt;Eo&gt;/BaseBo&lt;Eo&gt; 在 MariaDB 上存取；EoList；非泛型 BaseDao；CheckEo
    /// </summary>
    public class OrmTests : IDisposable
    {
        /// <summary>
        /// Whole seconds only, so the value read back from the datetime column compares equal. The
        /// composite-key test also needs this to match rows on born.
        /// </summary>
        private static readonly DateTime BORN = new DateTime(2000, 1, 2, 3, 4, 5);

        private readonly BaseDao<TestEo> m_Dao = new BaseDao<TestEo>();

        private readonly BaseBo<TestEo> m_Bo;

        public OrmTests()
        {
            // Dropping any leftover table first means a run that stopped before Dispose cannot
            // break the create.
            TestDb.Exec("drop table if exists T_TEST_EO", TestEo.CREATE_TABLE);
            m_Bo = new BaseBo<TestEo>(m_Dao);
        }

        public void Dispose()
        {
            TestDb.Exec("drop table T_TEST_EO");
        }

        private void Seed()
        {
            // Seeds ids 1..3 with names a..c and amounts 1..3. Later expectations such as the sum
            // 8 depend on these values.
            TestDb.Exec("insert into T_TEST_EO values ('1', 'a', 1, '2000-01-01'), ('2', 'b', 2, '2000-01-01'), ('3', 'c', 3, '2000-01-01')");
        }

        private string Rows()
        {
            // Orders rows by id and renders them like "1:a,2:b,3:c", or "" when the table is
            // empty. A null filter reads every row.
            return string.Join(",", m_Bo.QueryDataTable(null).Rows.Cast<DataRow>().OrderBy(r => r["id"]).Select(r => r["id"] + ":" + r["name"]));
        }

        [Fact]
        public void EntityIsSavedLoadedUpdatedAndDeleted()
        {
            TestEo eo = new TestEo { Id = "1", Name = null, Amount = 5, Born = BORN };

            // The first call inserts the new entity and the second updates the same entity after
            // its name changes.
            m_Bo.SaveOrUpdate(eo);
            eo.Name = "b";
            m_Bo.SaveOrUpdate(eo);
            TestEo loaded = m_Dao.Load("select * from T_TEST_EO where id = '1'");

            Assert.Equal(new object[] { "1", "b", 5, BORN }, new object[] { loaded.Id, loaded.Name, loaded.Amount, loaded.Born });
            Assert.Equal(PersistentState.Modified, loaded.State);
            m_Bo.Delete(loaded);
            Assert.Equal(PersistentState.Detached, loaded.State);
            // Load gives null rather than throwing when no row matches.
            Assert.Null(m_Dao.Load("select * from T_TEST_EO where id = '1'"));
        }

        [Fact]
        public void EntityWithADateInItsKeyIsUpdatedAndDeleted()
        {
            // Recreates the table with the key (id, born), so Update and Delete must match the
            // datetime column too.
            TestDb.Exec("drop table T_TEST_EO", "create table T_TEST_EO (id varchar(40), name varchar(10) null, amount int not null, born datetime, primary key (id, born))");
            TestEo eo = new TestEo { Id = "1", Name = "a", Born = BORN };
            m_Dao.Save(eo);

            eo.Name = "b";
            m_Dao.Update(eo);
            Assert.Equal("1:b", Rows());
            m_Dao.Delete(eo);
            Assert.Equal("", Rows());
        }

        [Fact]
        public void ListSaveInsertsNewUpdatesChangedAndDeletesSoftDeletedItems()
        {
            Seed();
            // The loaded list holds 1, 2 and 3. Items 4 and 5 are appended; 5 is then deleted
            // before it is ever stored.
            EoList<TestEo> list = m_Dao.LoadEoList("select * from T_TEST_EO order by id");
            TestEo added = new TestEo { Id = "4", Name = "d", Born = BORN };
            TestEo dropped = new TestEo { Id = "5", Born = BORN };
            list.AddRange(new[] { added, dropped });

            list[0].Name = "z";
            // Delete hides the item from DataSource, but the indexer still reaches it. list[1] is
            // still id 2 in the state check at the end.
            list.Delete(list[1]);
            list.Delete(dropped);
            Assert.Equal(new[] { "1", "3", "4" }, list.DataSource.Select(e => e.Id));
            m_Bo.SaveOrUpdateOrDelete(list);

            // Expected result: 1 renamed, 2 removed, 3 untouched, 4 inserted, and 5 never written.
            Assert.Equal("1:z,3:c,4:d", Rows());
            // A deleted stored item and a dropped unsaved item both end Detached. The inserted
            // item becomes Modified, like a loaded one.
            Assert.Equal(new[] { PersistentState.Detached, PersistentState.Modified, PersistentState.Detached },
                new[] { list[1].State, added.State, dropped.State });
        }

        [Fact]
        public void FailingListSaveRollsBackAndKeepsStates()
        {
            Seed();
            EoList<TestEo> list = m_Dao.LoadEoList("select * from T_TEST_EO order by id");
            list[0].Name = "z";
            // Id 2 already exists, so this insert violates the primary key and the whole save must
            // fail.
            list.Add(new TestEo { Id = "2", Born = BORN });

            Assert.ThrowsAny<Exception>(() => m_Bo.SaveOrUpdateOrDelete(list));

            // The rename of 1 must be undone, the added item must still be New so a retry inserts
            // it, and no transaction may stay open.
            Assert.Equal("1:a,2:b,3:c", Rows());
            Assert.Equal(PersistentState.New, list[3].State);
            Assert.False(m_Dao.Db.InTransaction);
        }

        [Fact]
        public void FiltersSelectRowsAndEntities()
        {
            Seed();
            // Amount > 1 matches seeded ids 2 and 3.
            FilterList bigger = new FilterList(new TestFilter("T_TEST_EO", "amount", FilterType.Bigger, 1));

            Assert.Equal(2, m_Bo.QueryDataTable(bigger).Rows.Count);
            Assert.Equal(new[] { "2", "3" }, m_Dao.LoadEoList(bigger).Select(e => e.Id).OrderBy(i => i));
            // No match gives an empty list, not null.
            Assert.Empty(m_Dao.LoadEoList(new FilterList(new TestFilter(null, "name", FilterType.Equal, "none"))));
        }

        [Fact]
        public void EoListFindsAvailableItemsAndSorts()
        {
            // Works in memory with no database: ids 1..5, names n1..n5, amounts 10..50. Deleting
            // list[3] drops id 4 (amount 40) from searches.
            EoList<TestEo> list = new EoList<TestEo>();
            list.AddRange(Enumerable.Range(1, 5).Select(i => new TestEo { Id = i.ToString(), Name = "n" + i, Amount = i * 10 }));
            list.Delete(list[3]);
            IFilter small = new TestFilter(null, "Amount", FilterType.SmallerOrEqual, 20);
            IFilter big = new TestFilter(null, "Amount", FilterType.BiggerOrEqual, 30);
            IFilter evenName = new TestFilter(null, "Name", FilterType.IncludeRight, "2");

            // With And, amount <= 20 gives ids 1 and 2, and only id 2 also passes the Name filter
            // on "2".
            Assert.Equal(new[] { "2" }, list.FindEoList(EoList<TestEo>.ConditionsRelationType.And, small, evenName).Select(e => e.Id));
            // With Or, ids 1 and 2 (<= 20) are joined with 3 and 5 (>= 30), in list order. The
            // deleted id 4 is skipped.
            Assert.Equal(new[] { "1", "2", "3", "5" }, list.FindEoList(EoList<TestEo>.ConditionsRelationType.Or, small, big).Select(e => e.Id));
            // Enumerating the list still yields the deleted item, which is why 40 appears in the
            // sorted amounts.
            list.Sort("Amount", SortType.Desc);
            Assert.Equal(new[] { 50, 40, 30, 20, 10 }, list.Select(e => e.Amount));
        }

        [Fact]
        public void PlainDaoExecutesCommandsScalarsTablesAndDataSets()
        {
            Seed();
            BaseDao dao = new BaseDao();

            // Only ids 2 and 3 compare greater than '1', so two rows change. Amounts become 1, 3
            // and 4, which sum to 8.
            Assert.Equal(2, dao.ExecuteNonQuery("update T_TEST_EO set amount = amount + 1 where id > '1'"));
            Assert.Equal(8, dao.ExecuteScalar2Int("select sum(amount) from T_TEST_EO"));
            Assert.Equal(3, dao.QueryDataTable("select * from T_TEST_EO").Rows.Count);
            Assert.Equal(2, dao.QueryDataSet("select * from T_TEST_EO where id < '3'").Tables[0].Rows.Count);
            // No row gives FetchResultNullException. The text value 'a' cannot become an int, so
            // it gives TransErrorException.
            Assert.Throws<FetchResultNullException>(() => dao.ExecuteScalar2Int("select name from T_TEST_EO where id = 'none'"));
            Assert.Throws<TransErrorException>(() => dao.ExecuteScalar2Int("select name from T_TEST_EO where id = '1'"));
            // Each helper closes the connection it opened, leaving none open afterwards.
            Assert.False(dao.Db.IsConnected);
        }

        [Fact]
        public void PlainDaoClosesTheConnectionWhenAStatementFails()
        {
            Seed();
            BaseDao dao = new BaseDao();

            // The duplicate key '1' makes the insert fail. Like the unknown-column query that
            // follows, it must still leave the connection closed.
            Assert.ThrowsAny<Exception>(() => dao.ExecuteNonQuery("insert into T_TEST_EO values ('1', 'a', 1, '2000-01-01')"));
            Assert.False(dao.Db.IsConnected);
            Assert.ThrowsAny<Exception>(() => dao.ExecuteScalar("select nosuch from T_TEST_EO"));
            Assert.False(dao.Db.IsConnected);
        }

        /// <summary>
        /// Each case breaks one rule: a null id, an 11-character name over the limit of 10, an
        /// amount of 101 above 100, and an amount of -1 below 0.
        /// </summary>
        [Theory]
        [InlineData(null, "a", 1)]
        [InlineData("1", "12345678901", 1)]
        [InlineData("1", "a", 101)]
        [InlineData("1", "a", -1)]
        public void CheckEoRejectsEntityBreakingItsColumnRules(string id, string name, int amount)
        {
            // A boundary entity that must pass: a null name is allowed and 100 is still in range.
            CheckEo.SaveOrUpdateEoCheck(new TestEo { Id = "1", Name = null, Amount = 100 });

            Assert.Throws<CheckInputException>(() => CheckEo.SaveOrUpdateEoCheck(new TestEo { Id = id, Name = name, Amount = amount }));
        }
    }
}
