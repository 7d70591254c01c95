/*
 * Chooses the schema reader for a database environment from its DbType and binds that environment
 * to it.
 */
using BrireRa.DataBase.Env;
using BrireRa.DataBase.Schema.Impl;

namespace BrireRa.DataBase.Schema
{
    /// <summary>
    /// 数据库结构获取工厂类
    /// </summary>
    public static class DbSchemaFactory
    {
        /// <summary>
        /// 获取数据库结构获取对象
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        /// <returns>数据库结构获取对象,不支持的数据库类型返回null</returns>
        public static DbSchema GetDbSchema(DbEnv db)
        {
            // Any other DbType leaves this null, so callers receive null and must check it; Db is
            // assigned only when a reader was created.
            DbSchema schema = null;
            switch (db.DbType)
            {
                case DataBaseType.MySql:
                    schema = new MySqlSchema();
                    break;
                case DataBaseType.SqlServer:
                    schema = new SqlServerSchema();
                    break;
                case DataBaseType.Access:
                    schema = new AccessSchema();
                    break;
            }
            if (schema != null)
            {
                schema.Db = db;
            }
            return schema;
        }
    }
}
