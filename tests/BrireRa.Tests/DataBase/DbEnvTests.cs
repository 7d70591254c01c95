/*
 * Integration tests for config-driven database setup. The config is read by DbCfgHelper, its
 * connections are cached by name, and each DbEnv opens connections against the live test server.
 * The tests also cover a separate connection with its own transaction, writing DataTable changes
 * back through a data adapter, an unreachable server, and configs missing a section or a valid
 * main database.
 */
using System.Data;
using System.Data.Common;
using System.Xml;
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;
using BrireRa.Exce;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;
using Xunit;

namespace BrireRa.Tests.DataBase
{
    /// <summary>
    /// 配置驱动的数据库：ProjectConfig.xycfg -> DbCfgHelper -> Cache -> DbEnv
    /// </summary>
    public class DbEnvTests
    {
        [Fact]
        public void ConfigGivesMainMySqlDbThatOpensAndCloses()
        {
            // Gives the main DbEnv, which the pool also returns under the name BrireRa. An unknown
            // name gives null rather than an error.
            DbEnv main = TestDb.Use();

            Assert.Same(main, Cache.GetDbEnvFromPool("BrireRa"));
            Assert.Null(Cache.GetDbEnvFromPool("NoSuchDb"));
            Assert.Equal(DataBaseType.MySql, main.DbType);
            Assert.Equal("MySql.Data.MySqlClient.MySqlClientFactory", main.ProviderFactory.GetType().FullName);
            main.OpenConnect();
            Assert.True(main.IsConnected);
            main.CloseConnect();
            Assert.False(main.IsConnected);
        }

        [Fact]
        public void DistributedDbRollsBackAndCommitsItsOwnTransaction()
        {
            TestDb.Exec("drop table if exists T_TEST_TX", "create table T_TEST_TX (id int primary key)");
            // DistributionDb gives a DbEnv with its own connection, so its transactions stay off
            // the shared main connection.
            BaseDao dao = new BaseDao { Db = DbPoolManage.DistributionDb(TestDb.Use()) };
            Assert.NotSame(TestDb.Use().Connection, dao.Db.Connection);

            dao.Db.BeginTransaction();
            dao.ExecuteNonQuery("insert into T_TEST_TX values (1)");
            Assert.True(dao.Db.IsConnected);
            // Row 1 is rolled back and only row 2 is committed, so the check below expects "2".
            dao.Db.RollBackTrancation();
            dao.Db.BeginTransaction();
            dao.ExecuteNonQuery("insert into T_TEST_TX values (2)");
            dao.Db.CommitTrancation();
            dao.Db.CloseConnect();

            Assert.False(dao.Db.InTransaction);
            Assert.Equal("2", new BaseDao().ExecuteScalar2String("select group_concat(id) from T_TEST_TX"));
            TestDb.Exec("drop table T_TEST_TX");
        }

        [Fact]
        public void DataAdapterWritesInsertsUpdatesAndDeletesBack()
        {
            TestDb.Exec("drop table if exists T_TEST_DA", "create table T_TEST_DA (id int primary key, name varchar(20))",
                "insert into T_TEST_DA values (1, 'a'), (2, 'b')");
            DbDataAdapter adapter = TestDb.Use().GetDataAdapter("select * from T_TEST_DA");
            DataTable table = new DataTable();
            adapter.Fill(table);

            table.Select("id = 1")[0]["name"] = "z";
            table.Select("id = 2")[0].Delete();
            table.Rows.Add(3, "c");
            // One Update call writes back the edit, the delete and the insert. "1z,3c" shows row 1
            // renamed, row 2 gone and row 3 added.
            adapter.Update(table);

            Assert.Equal("1z,3c", new BaseDao().ExecuteScalar2String("select group_concat(id, name order by id) from T_TEST_DA"));
            TestDb.Exec("drop table T_TEST_DA");
        }

        [Fact]
        public void CreateDbThatMustConnectRejectsAnUnreachableServer()
        {
            // Loads the config first. Port 1 with a 3-second timeout then fails quickly, and the
            // true argument makes the failed connect surface as OpenDbException.
            TestDb.Use();
            Assert.Throws<OpenDbException>(() => DbPoolManage.CreateDb(DataBaseType.MySql,
                "Server=localhost;Port=1;Database=brirera;Uid=brirera;Pwd=brirera;Connection Timeout=3;", true));
        }

        /// <summary>
        /// Cases: an empty config, no MainDbName, a MainDbName that names no entry, and a valid
        /// main database in a document that holds only the connection section.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("<ConnectionCfgs><ConnectionCfg DbName='A' DbType='MySql' ConnString='{0}' /></ConnectionCfgs>")]
        [InlineData("<ConnectionCfgs MainDbName='B'><ConnectionCfg DbName='A' DbType='MySql' ConnString='{0}' /></ConnectionCfgs>")]
        [InlineData("<ConnectionCfgs MainDbName='A'><ConnectionCfg DbName='A' DbType='MySql' ConnString='{0}' /></ConnectionCfgs>")]
        public void ConfigLackingASectionOrTheMainDbIsRejected(string connectionCfgs)
        {
            // ProjectCfgDocument is static and shared, so the shipped document is restored in
            // finally for the other tests.
            XmlDocument shipped = DbCfgHelper.ProjectCfgDocument;
            DbCfgHelper.ProjectCfgDocument = new XmlDocument();
            // {0} becomes the test connection string encrypted with SC.BRIRERA. Every case
            // therefore carries a real connection, and only the document layout differs.
            DbCfgHelper.ProjectCfgDocument.LoadXml("<ProjectConfig>"
                + string.Format(connectionCfgs, Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA)) + "</ProjectConfig>");
            try
            {
                DbEnv main;
                Assert.Throws<XmlDocumentConfigException>(() => DbCfgHelper.GetDbEnvList(out main));
            }
            finally
            {
                DbCfgHelper.ProjectCfgDocument = shipped;
            }
        }
    }
}
