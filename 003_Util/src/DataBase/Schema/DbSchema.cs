using System.Collections.Generic;
using BrireRa.DataBase.Env;

namespace BrireRa.DataBase.Schema
{
    /// <summary>
    /// 数据库结构获取基类
    /// </summary>
    public abstract class DbSchema
    {
        /// <summary>
        /// Must be set before any other member is used; every database access goes through it.
        /// DbSchemaFactory assigns it.
        /// </summary>
        private DbEnv m_Db;

        /// <summary>
        /// 数据库操作对象
        /// </summary>
        public DbEnv Db
        {
            get { return m_Db; }
            set { m_Db = value; }
        }

        #region 连接管理
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        protected void OpenDbConnection()
        {
            // Goes through DbEnv, so this does nothing when the connection is already open.
            this.Db.OpenConnect();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        protected void CloseDbConnection()
        {
            // Goes through DbEnv, so inside a transaction the connection stays open.
            this.Db.CloseConnect();
        }
        #endregion

        #region 结构获取
        /// <summary>
        /// 获取该表的结构集合
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns>结构集合</returns>
        public abstract List<ColumnSchema> GetTableSchema(string tblName);

        /// <summary>
        /// 获取该表的列名集合
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns>列名集合</returns>
        public List<string> GetColumnNames(string tblName)
        {
            // Names keep the order of GetTableSchema, and each call reads the schema from the
            // database again.
            List<string> list = new List<string>();
            foreach (ColumnSchema col in GetTableSchema(tblName))
            {
                list.Add(col.ColumnName);
            }
            return list;
        }

        /// <summary>
        /// 获取存储过程
        /// </summary>
        /// <returns>存储过程名和存储过程定义的Dictionary集合</returns>
        public abstract Dictionary<string, string> GetProcedures();

        /// <summary>
        /// 获取数据库的所有表
        /// </summary>
        /// <returns>所有表集合</returns>
        public abstract List<string> GetTables();

        /// <summary>
        /// 获取数据库的所有视图
        /// </summary>
        /// <returns>视图名和视图定义的Dictionary集合</returns>
        public abstract Dictionary<string, string> GetViews();

        /// <summary>
        /// 获取保留字,默认没有
        /// </summary>
        /// <returns>保留字集合</returns>
        public virtual List<string> GetReservedWords()
        {
            // A new empty list on each call, so by default no name counts as reserved and callers
            // may modify the result.
            return new List<string>();
        }

        /// <summary>
        /// 获取数据库类型对应在.net中的类型
        /// </summary>
        /// <returns>数据库类型对应在.net中的类型Dictionary集合</returns>
        public abstract Dictionary<string, string> GetDbTypes();

        /// <summary>
        /// 获取索引
        /// </summary>
        /// <returns>索引集合</returns>
        public abstract List<IndexSchema> GetIndexes();
        #endregion

        #region 语句构建
        /// <summary>
        /// 获取构建数据表语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="columns">列结构集合</param>
        /// <returns>构建数据表语句</returns>
        public abstract string GetCreateTableCmd(string tblName, List<ColumnSchema> columns);

        /// <summary>
        /// 获取新增数据表列语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列结构</param>
        /// <returns>新增数据表列语句</returns>
        public abstract string GetAddColumnCmd(string tblName, ColumnSchema column);

        /// <summary>
        /// 获取更新数据表列语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列结构</param>
        /// <returns>更新数据表列语句</returns>
        public abstract string GetAlterColumnCmd(string tblName, ColumnSchema column);

        /// <summary>
        /// 获取修改表名语句
        /// </summary>
        /// <param name="oldTblName">原表名</param>
        /// <param name="newTblName">新表名</param>
        /// <returns>修改表名语句</returns>
        public abstract string GetAlterTableReNameCmd(string oldTblName, string newTblName);

        /// <summary>
        /// 获取修改列名语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="columnSchemaMeta">列结构</param>
        /// <param name="newColName">新列名</param>
        /// <returns>修改列名语句</returns>
        public abstract string GetAlterColumnReNameCmd(string tblName, ColumnSchema columnSchemaMeta, string newColName);
        #endregion
    }
}
