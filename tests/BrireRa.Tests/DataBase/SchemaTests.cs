/*
 * Checks that the schema reader returns the right tables, columns, views, procedures, indexes,
 * types and reserved words from the live test database, and checks the DDL text built by the three
 * schema classes. The constructor drops and recreates the fixtures in the default database and in
 * brirera_second, then takes the schema object for TestDb.Use(). Dispose drops the same objects
 * again, so xUnit's new instance per test always starts from the same state. Tables that tests
 * create themselves (SC to SF) are also listed in DROP_ALL, so leftovers from an aborted run are
 * removed before the next test. The last two tests build DDL text without running it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrireRa.DataBase.Env;
using BrireRa.DataBase.Schema;
using BrireRa.DataBase.Schema.Impl;
using BrireRa.Exce;
using Xunit;

namespace BrireRa.Tests.DataBase
{
    /// <summary>
    /// 数据库结构：MariaDB 上读取表、列、视图、过程、索引、类型、保留字；三种数据库的 DDL 文本
    /// </summary>
    public class SchemaTests : IDisposable
    {
        /// <summary>
        /// Used by both the constructor and Dispose. It names every table any test creates,
        /// including T_TEST_SD, which only exists after a rename.
        /// </summary>
        private const string DROP_ALL = "drop table if exists T_TEST_SA, T_TEST_SB, T_TEST_SC, T_TEST_SD, T_TEST_SE, T_TEST_SF";

        /// <summary>第二个库(db/setup.sql)中的视图与过程</summary>
        private static readonly string[] DROP_SECOND = { "drop view if exists brirera_second.T_TEST_SV2", "drop procedure if exists brirera_second.T_TEST_SP2" };

        /// <summary>
        /// Schema object bound to the main test database; the first test checks that the factory
        /// picked the MySql variant.
        /// </summary>
        private readonly DbSchema m_Schema;

        public SchemaTests()
        {
            // Each object is dropped before it is created, so a run that died halfway cannot make
            // the create statements fail. IX_T_TEST_SB is the secondary index the index test looks
            // for. The brirera_second view and procedure exist only so a test can show they are
            // not listed.
            TestDb.Exec(DROP_ALL, "drop view if exists T_TEST_SV", "drop procedure if exists T_TEST_SP",
                "create table T_TEST_SA (id int not null auto_increment primary key, name varchar(20) not null, amount decimal(10,2) null)",
                "create table T_TEST_SB (code varchar(10) not null primary key, sa_id int null, index IX_T_TEST_SB (sa_id))",
                "create view T_TEST_SV as select id, name from T_TEST_SA",
                "create procedure T_TEST_SP() select 1",
                DROP_SECOND[0], DROP_SECOND[1], "create view brirera_second.T_TEST_SV2 as select 1 as x", "create procedure brirera_second.T_TEST_SP2() select 1");
            m_Schema = DbSchemaFactory.GetDbSchema(TestDb.Use());
        }

        public void Dispose()
        {
            // Removes exactly what the constructor and the tests create; the brirera_second
            // objects are dropped by their qualified names.
            TestDb.Exec(DROP_ALL, "drop view if exists T_TEST_SV", "drop procedure if exists T_TEST_SP", DROP_SECOND[0], DROP_SECOND[1]);
        }

        [Fact]
        public void MySqlSchemaListsTablesViewsProceduresTypesAndReservedWords()
        {
            Assert.IsType<MySqlSchema>(m_Schema);
            Assert.Contains("T_TEST_SA", m_Schema.GetTables());
            Assert.Contains("T_TEST_SB", m_Schema.GetTables());
            // Column names come back in declaration order, not sorted.
            Assert.Equal(new[] { "id", "name", "amount" }, m_Schema.GetColumnNames("T_TEST_SA"));
            Assert.True(m_Schema.GetViews().ContainsKey("T_TEST_SV"));
            Assert.True(m_Schema.GetProcedures().ContainsKey("T_TEST_SP"));
            // The view and procedure in brirera_second must not appear: listing covers only the
            // connected database.
            Assert.False(m_Schema.GetViews().ContainsKey("T_TEST_SV2"));
            Assert.False(m_Schema.GetProcedures().ContainsKey("T_TEST_SP2"));
            // The type map is keyed by upper-case SQL type name and gives a CLR type name.
            Assert.Equal("System.String", m_Schema.GetDbTypes()["VARCHAR"]);
            Assert.Contains("SELECT", m_Schema.GetReservedWords());
            // After all these reads the environment is disconnected again, so the schema calls do
            // not leave a connection open.
            Assert.False(m_Schema.Db.IsConnected);
        }

        [Fact]
        public void MySqlIndexesGiveEachPrimaryKeyOnlyItsOwnTablesColumns()
        {
            // Only the test tables are kept, because the database may hold indexes of other
            // tables.
            List<IndexSchema> idx = m_Schema.GetIndexes().Where(i => i.TableName.StartsWith("T_TEST_S")).ToList();

            // Each table has exactly one primary-key row holding only its own key column. SA's key
            // must not also list SB's "code", and SB's must not list "id".
            Assert.Equal(new[] { "id" }, idx.Where(i => i.TableName == "T_TEST_SA" && i.PrimaryKey).Select(i => i.ColumnName));
            Assert.Equal(new[] { "code" }, idx.Where(i => i.TableName == "T_TEST_SB" && i.PrimaryKey).Select(i => i.ColumnName));
            // Assert.Single also fails if the index is reported twice.
            IndexSchema ix = Assert.Single(idx, i => i.IndexName == "IX_T_TEST_SB");
            Assert.Equal("sa_id", ix.ColumnName);
            Assert.False(ix.Unique);
        }

        [Fact]
        public void MySqlTableSchemaRebuildsAlteredAndRenamedTableThroughItsDdl()
        {
            // SA's column definitions are reused as the definition of a new table.
            List<ColumnSchema> cols = m_Schema.GetTableSchema("T_TEST_SA");
            ColumnSchema note = new ColumnSchema { ColumnName = "note", DataType = "varchar", MaxLength = 30, AllowDBNull = true };

            // The add command is built while MaxLength is 30, before it changes to 40. The column
            // is created as varchar(30), the alter command makes it varchar(40), and the rename
            // keeps 40, which the assert on rebuilt[3] expects.
            string add = m_Schema.GetAddColumnCmd("T_TEST_SC", note);
            note.MaxLength = 40;
            // The order matters: create SC, add note, widen it, rename it to remark, then add a
            // column named date of type date.
            TestDb.Exec(m_Schema.GetCreateTableCmd("T_TEST_SC", cols), add, m_Schema.GetAlterColumnCmd("T_TEST_SC", note),
                m_Schema.GetAlterColumnReNameCmd("T_TEST_SC", note, "remark"), " alter table T_TEST_SC add column date date");
            // 列名也是类型名：改名时只去掉开头的列名，类型(和读回的 default NULL)保留
            ColumnSchema date = m_Schema.GetTableSchema("T_TEST_SC").Last();
            // The column is renamed before the table, so the column command still targets
            // T_TEST_SC.
            TestDb.Exec(m_Schema.GetAlterColumnReNameCmd("T_TEST_SC", date, "made_on"), m_Schema.GetAlterTableReNameCmd("T_TEST_SC", "T_TEST_SD"));

            List<ColumnSchema> rebuilt = m_Schema.GetTableSchema("T_TEST_SD");
            Assert.Equal(new[] { "id", "name", "amount", "remark", "made_on" }, rebuilt.Select(c => c.ColumnName));
            Assert.Equal("date", rebuilt[4].DataType.ToLower());
            // The key, auto-increment and not-null flags of SA's id must survive
            // GetCreateTableCmd.
            Assert.True(rebuilt[0].PrimaryKey && rebuilt[0].AutoIncrement && !rebuilt[0].AllowDBNull);
            Assert.Equal("System.Int32", rebuilt[0].PropertryType);
            Assert.Equal(new[] { 20, 40 }, new[] { rebuilt[1].MaxLength, rebuilt[3].MaxLength });
            // decimal(10,2) is read back as precision 10 and scale 2.
            Assert.Equal(new[] { 10, 2 }, new[] { rebuilt[2].Precision, rebuilt[2].Scale });
            Assert.Equal(new[] { false, true }, new[] { rebuilt[1].AllowDBNull, rebuilt[2].AllowDBNull });
        }

        [Fact]
        public void MySqlTableSchemaRebuildsLongTextEnumDefaultsAndReservedNames()
        {
            // `key` is a reserved word and `my col` contains a space, so the copied DDL must quote
            // every column name. The enum type and the default containing a space test how type
            // text and defaults are carried over.
            TestDb.Exec("create table T_TEST_SE (`key` int not null primary key, `my col` longtext null, kind enum('a','b') not null default 'a', note varchar(10) null default 'x y')");
            // MySql 读回的字符默认值不带引号(MariaDB 带引号)
            ColumnSchema memo = new ColumnSchema { ColumnName = "memo", DataType = "varchar", PropertryType = "System.String", MaxLength = 10, AllowDBNull = true, DefaultValue = "y z" };
            // SE's read-back definition is copied into SF, then memo is added with its unquoted
            // string default.
            TestDb.Exec(m_Schema.GetCreateTableCmd("T_TEST_SF", m_Schema.GetTableSchema("T_TEST_SE")), m_Schema.GetAddColumnCmd("T_TEST_SF", memo));

            List<ColumnSchema> rebuilt = m_Schema.GetTableSchema("T_TEST_SF");
            Assert.Equal(new[] { "key", "my col", "kind", "note", "memo" }, rebuilt.Select(c => c.ColumnName));
            Assert.True(rebuilt[0].PrimaryKey);
            // The enum type keeps its full value list as DataType.
            Assert.Equal("enum('a','b')", rebuilt[2].DataType);
            // All three defaults come back quoted. memo was given y z without quotes, so the
            // add-column command must have quoted the string default.
            Assert.Equal(new object[] { "'a'", "'x y'", "'y z'" }, rebuilt.Skip(2).Select(c => c.DefaultValue));
        }

        /// <summary>
        /// Runs once per schema class, with no database. quoted is a regex pattern for a quoted
        /// identifier: backquotes for MySql, and for the others an escaped opening bracket, since a
        /// lone closing bracket needs no escape.
        /// </summary>
        [Theory]
        [InlineData(typeof(MySqlSchema), "`{0}`")]
        [InlineData(typeof(SqlServerSchema), @"\[{0}]")]
        [InlineData(typeof(AccessSchema), @"\[{0}]")]
        public void CreateTableDdlEndsWithPrimaryKeyOrWithoutTrailingComma(Type schemaType, string quoted)
        {
            // For SqlServer, for example, id becomes "\[id]" and name becomes "\[name]".
            string id = string.Format(quoted, "id"), name = string.Format(quoted, "name");
            // The parameterless constructor is enough because building DDL text needs no
            // connection.
            DbSchema schema = (DbSchema)Activator.CreateInstance(schemaType);
            List<ColumnSchema> cols = new List<ColumnSchema>
            {
                new ColumnSchema { ColumnName = "id", DataType = "int" },
                new ColumnSchema { ColumnName = "name", DataType = "varchar", MaxLength = 20, AllowDBNull = true }
            };

            // Without a key, the text must end right after the last column, with no stray comma
            // before the closing parenthesis.
            string noKey = schema.GetCreateTableCmd("T", cols);
            // The same list is changed in place, so the two outputs differ only by the key.
            cols[0].PrimaryKey = true;
            string withKey = schema.GetCreateTableCmd("T", cols);

            Assert.Matches(name + @" varchar\(20\)\s*\)\s*$", noKey);
            // id, which is not marked AllowDBNull, gets "not null", while the nullable name gets
            // no null clause. The primary key clause comes last.
            Assert.Matches(id + @" int not null,\s*" + name + @" varchar\(20\),\s*primary key \(" + id + @"\)\s*\)\s*$", withKey);
        }

        [Fact]
        public void SqlServerDbGetsSqlServerDdlAndAccessRefusesRenames()
        {
            // Only the environment's database type matters to the factory; nothing in this test
            // runs on this connection.
            DbEnv db = DbPoolManage.CreateDb(DataBaseType.SqlServer, "Data Source=nohost;Initial Catalog=x;User ID=u;Password=p", false);
            SqlServerSchema sqlServer = Assert.IsType<SqlServerSchema>(DbSchemaFactory.GetDbSchema(db));
            AccessSchema access = new AccessSchema();
            // AutoIncrement becomes SqlServer identity plus not null.
            ColumnSchema id = new ColumnSchema { ColumnName = "id", DataType = "int", AutoIncrement = true };
            ColumnSchema price = new ColumnSchema { ColumnName = "price", DataType = "decimal", Precision = 8, Scale = 2, AllowDBNull = true };
            List<ColumnSchema> cols = new List<ColumnSchema>
            {
                new ColumnSchema { ColumnName = "code", DataType = "char", MaxLength = 10, AllowDBNull = true },
                new ColumnSchema { ColumnName = "memo", DataType = "nvarchar", MaxLength = -1, AllowDBNull = true },
                new ColumnSchema { ColumnName = "rate", DataType = "float", Precision = 53, AllowDBNull = true }
            };

            Assert.Matches(@"alter table \[T\] add\s+\[id] int not null identity$", sqlServer.GetAddColumnCmd("T", id));
            Assert.Matches(@"alter table \[T\] alter column\s+\[price] decimal\(8,2\)$", sqlServer.GetAlterColumnCmd("T", price));
            // A MaxLength of -1 is rendered as nvarchar(max), and float keeps its precision of 53.
            Assert.Matches(@"\[code] char\(10\),\s*\[memo] nvarchar\(max\),\s*\[rate] float\(53\)\s*\)", sqlServer.GetCreateTableCmd("T", cols));
            // SqlServer renames through sp_rename. The old name is bracket-quoted inside the
            // string literal; the new name is bare.
            Assert.Equal("sp_rename '[T]', 'U'", sqlServer.GetAlterTableReNameCmd("T", "U"));
            Assert.Equal("sp_rename '[T].[id]', 'no', 'COLUMN'", sqlServer.GetAlterColumnReNameCmd("T", id, "no"));
            // Access writes "add column" where SqlServer writes "add".
            Assert.Matches(@"alter table \[T\] add column\s+\[price] decimal\(8,2\)$", access.GetAddColumnCmd("T", price));
            // Access has no rename DDL, so both rename methods throw DbSchemaOperException instead
            // of returning text.
            Assert.Throws<DbSchemaOperException>(() => access.GetAlterTableReNameCmd("T", "U"));
            Assert.Throws<DbSchemaOperException>(() => access.GetAlterColumnReNameCmd("T", id, "no"));
        }
    }
}
