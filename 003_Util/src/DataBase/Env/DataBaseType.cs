using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.DataBase.Env
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    [Dict("数据库类型")]
    public enum DataBaseType
    {
        /// <summary>
        /// 无
        /// </summary>
        [DictEntry("无")]
        None=0,

        /// <summary>
        /// SqlServer
        /// </summary>
        [DictEntry("SqlServer")]
        SqlServer=1,

        /// <summary>
        /// MySql
        /// </summary>
        [DictEntry("MySql")]
        MySql=2,

        /// <summary>
        /// Oracle
        /// </summary>
        [DictEntry("Oracle")]
        Oracle=3,

        /// <summary>
        /// Access
        /// </summary>
        [DictEntry("Access")]
        Access=4,

        /// <summary>
        /// Db2
        /// </summary>
        [DictEntry("Db2")]
        Db2=5,

        /// <summary>
        /// Informix
        /// </summary>
        [DictEntry("Informix")]
        Informix=6,

        /// <summary>
        /// Sybase
        /// </summary>
        [DictEntry("Sybase")]
        Sybase=7,

        /// <summary>
        /// PostgreSQL
        /// </summary>
        [DictEntry("PostgreSQL")]
        PostgreSQL=8,

        /// <summary>
        /// FoxPro
        /// </summary>
        [DictEntry("FoxPro")]
        FoxPro=9,

        /// <summary>
        /// BerkleyDB
        /// </summary>
        [DictEntry("BerkleyDB")]
        BerkleyDB=10,

        /// <summary>
        /// Interbase
        /// </summary>
        [DictEntry("Interbase")]
        Interbase=11,

        /// <summary>
        /// Clouscape
        /// </summary>
        [DictEntry("Clouscape")]
        Clouscape=12,

        /// <summary>
        /// Excel
        /// </summary>
        [DictEntry("Excel")]
        Excel=13,

        /// <summary>
        /// SQLite
        /// </summary>
        [DictEntry("SQLite")]
        SQLite=14
    }
}
