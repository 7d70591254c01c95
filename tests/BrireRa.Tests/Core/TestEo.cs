/*
 * Entity for table T_TEST_EO. OrmTests relies on its Column attributes for both the mapping and
 * the CheckEo rules. CREATE_TABLE must stay in step with them.
 */
using System;
using BrireRa.Core.MineTo;
using BrireRa.Util.Attri.TableAttri;

namespace BrireRa.Tests.Core
{
    /// <summary>
    /// 测试实体：表 T_TEST_EO
    /// </summary>
    [Table("T_TEST_EO", "测试实体")]
    public class TestEo : BaseEo
    {
        /// <summary>
        /// Created before each test. varchar(10) matches Name's limit of 10.
        /// </summary>
        public const string CREATE_TABLE = "create table T_TEST_EO (id varchar(40) not null primary key, "
            + "name varchar(10) null, amount int not null, born datetime not null)";

        [Column("id", "主键", 1, 40, ValidType.NotNull, false)]
        public string Id { get; set; }

        [Column("name", "名称", -1, 10, ValidType.IsString, true)]
        public string Name { get; set; }

        /// <summary>
        /// OrmTests expects 0 and 100 to pass, and 101 and -1 to be rejected.
        /// </summary>
        [Column("amount", "数量", 0, 100, ValidType.IsNumeric, false)]
        public int Amount { get; set; }

        [Column("born", "日期")]
        public DateTime Born { get; set; }
    }
}
