/*
 * Generic entity persistence that maps each property carrying a ColumnAttribute to the same-named
 * column of the entity's table. Writes build an adapter over an empty "where 1=0" select whose
 * schema, primary key included, is filled into a fresh DataTable. Save adds a new row, while
 * Update and Delete first load the stored row by key through FillByKey, then change or delete it
 * and let the adapter push the change. Reads copy every result row into a new entity with Row2Eo
 * and mark it Modified.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Text;

using BrireRa.Core.ORMaping;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.DataBase.Env;
using BrireRa.Exce;
using BrireRa.Util.Attri.TableAttri;
using BrireRa.Util.Filter;

namespace BrireRa.Core.MineTo
{
    /// <summary>
    /// 实体数据访问基类，按实体属性上的Column列名映射数据行
    /// </summary>
    /// <typeparam name="Eo">实体类型</typeparam>
    public class BaseDao<Eo> : BaseDao, IDataAccess<Eo> where Eo : BaseEo, new()
    {
        #region 成员变量

        /// <summary>
        /// 实体实例(读取表名用)
        /// </summary>
        private Eo m_Entity;

        #endregion

        #region 属性

        /// <summary>
        /// 实体实例(读取表名用)
        /// </summary>
        protected Eo Entity
        {
            // Created on first access and then reused; only its TableName is read, by
            // GetSelectSql.
            get
            {
                if (m_Entity == null)
                {
                    m_Entity = new Eo();
                }
                return m_Entity;
            }
        }

        #endregion

        #region IDataAccess<Eo> 成员

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="eo">实体</param>
        public virtual void Save(Eo eo)
        {
            DataTable dataTable = new DataTable();
            DbDataAdapter dataAdp = GetEoDataAdapter(eo, DataAdapterType.Insert, dataTable);
            try
            {
                // A row added to the table is in Added state, so the adapter's Update sends it as
                // an insert.
                DataRow row = dataTable.NewRow();
                Eo2Row(eo, row);
                dataTable.Rows.Add(row);
                dataAdp.Update(dataTable);
            }
            finally
            {
                // Disposed in finally so the adapter is released even when the write throws.
                dataAdp.Dispose();
            }
        }

        /// <summary>
        /// 按主键修改实体
        /// </summary>
        /// <param name="eo">实体</param>
        public virtual void Update(Eo eo)
        {
            DataTable dataTable = new DataTable();
            DbDataAdapter dataAdp = GetEoDataAdapter(eo, DataAdapterType.Update, dataTable);
            try
            {
                // Loads the stored row so that writing the entity values into it marks an existing
                // row as modified and the adapter sends an update; FillByKey throws when no row
                // matches, so Rows[0] exists here.
                FillByKey(eo, dataAdp, dataTable);
                Eo2Row(eo, dataTable.Rows[0]);
                dataAdp.Update(dataTable);
            }
            finally
            {
                dataAdp.Dispose();
            }
        }

        /// <summary>
        /// 按主键删除实体
        /// </summary>
        /// <param name="eo">实体</param>
        public virtual void Delete(Eo eo)
        {
            DataTable dataTable = new DataTable();
            DbDataAdapter dataAdp = GetEoDataAdapter(eo, DataAdapterType.Delete, dataTable);
            try
            {
                FillByKey(eo, dataAdp, dataTable);
                // Marking the loaded row deleted makes the adapter's Update send a delete for it.
                dataTable.Rows[0].Delete();
                dataAdp.Update(dataTable);
            }
            finally
            {
                dataAdp.Dispose();
            }
        }

        /// <summary>
        /// 加载单个实体，不存在时返回null
        /// </summary>
        /// <param name="cmdText">加载SQL</param>
        /// <returns>实体</returns>
        public virtual Eo Load(string cmdText)
        {
            EoList<Eo> eoList = LoadEoList(cmdText);
            // More than one row throws FetchMoreThanOneException; zero rows give null rather than
            // an exception.
            if (eoList.Count > 1)
            {
                throw new FetchMoreThanOneException();
            }
            return eoList.Count == 0 ? null : eoList[0];
        }

        /// <summary>
        /// 按过滤器查询实体表，null时查询全部
        /// </summary>
        /// <param name="filterList">过滤器列表</param>
        /// <returns>数据表</returns>
        public virtual DataTable QueryDataTable(FilterList filterList)
        {
            return QueryDataTable(GetSelectSql(filterList));
        }

        /// <summary>
        /// 加载实体列表，无结果时返回空列表
        /// </summary>
        /// <param name="cmdText">加载SQL</param>
        /// <returns>实体列表</returns>
        public virtual EoList<Eo> LoadEoList(string cmdText)
        {
            EoList<Eo> eoList = new EoList<Eo>();
            foreach (DataRow row in QueryDataTable(cmdText).Rows)
            {
                Eo eo = new Eo();
                Row2Eo(row, eo);
                // Loaded entities count as already stored, so SaveOrUpdate on them updates.
                eo.State = PersistentState.Modified;
                eoList.Add(eo);
            }
            return eoList;
        }

        /// <summary>
        /// 按过滤器加载实体列表，null时加载全部
        /// </summary>
        /// <param name="filterList">过滤器列表</param>
        /// <returns>实体列表</returns>
        public virtual EoList<Eo> LoadEoList(FilterList filterList)
        {
            return LoadEoList(GetSelectSql(filterList));
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 实体表的查询语句，过滤器接在"where 1=1"之后
        /// </summary>
        private string GetSelectSql(FilterList filterList)
        {
            // "where 1=1" lets the filter text, rendered for this Db's DbType, be appended as is;
            // with a null filter and table T the query is "select * from T where 1=1 ".
            return string.Format("select * from {0} where 1=1 {1}", Entity.TableName,
                filterList == null ? "" : filterList.ToString(this.Db.DbType));
        }

        /// <summary>
        /// 取实体表的适配器(按实体的并发策略生成命令)，并将表结构(含主键)填入数据表
        /// </summary>
        private DbDataAdapter GetEoDataAdapter(Eo eo, DataAdapterType adapterType, DataTable dataTable)
        {
            // "where 1=0" returns no rows, so the select only supplies column metadata; the
            // entity's OptimismConcurrent is handed to the Db for building the commands.
            DbDataAdapter dataAdp = this.Db.GetDataAdapter(
                string.Format("select * from {0} where 1=0", eo.TableName), adapterType, eo.OptimismConcurrent);
            this.Db.RefreshTransaction(dataAdp, DataAdapterType.All);
            // SchemaType.Source keeps the table's primary key on the DataTable, which FillByKey
            // reads to know which columns to match.
            dataAdp.FillSchema(dataTable, SchemaType.Source);
            return dataAdp;
        }

        /// <summary>
        /// 按实体的主键值将对应的一行填入数据表
        /// </summary>
        private void FillByKey(Eo eo, DbDataAdapter dataAdp, DataTable dataTable)
        {
            StringBuilder cmdText = new StringBuilder(string.Format("select * from {0} where 1=1", eo.TableName));
            foreach (DataColumn keyColumn in dataTable.PrimaryKey)
            {
                DbParameter keyParameter = this.Db.Parameter;
                // Names follow the parameter count before each add, so keys Id and Code on a
                // select command with no parameters give "... where 1=1 and Id=@key0 and
                // Code=@key1".
                keyParameter.ParameterName = "@key" + dataAdp.SelectCommand.Parameters.Count;
                // The property is found by case-insensitive column name; a null key value is sent
                // as DBNull.
                keyParameter.Value = GetColumnProperty(keyColumn.ColumnName).GetValue(eo, null) ?? DBNull.Value;
                dataAdp.SelectCommand.Parameters.Add(keyParameter);
                cmdText.AppendFormat(" and {0}={1}", keyColumn.ColumnName, keyParameter.ParameterName);
            }
            dataAdp.SelectCommand.CommandText = cmdText.ToString();
            dataAdp.Fill(dataTable);
            if (dataTable.Rows.Count == 0)
            {
                // Update and Delete of an entity whose key is not stored fail here, before any
                // write.
                throw new FetchResultNullException();
            }
        }

        /// <summary>
        /// 列名对应的实体属性
        /// </summary>
        private static PropertyInfo GetColumnProperty(string columnName)
        {
            foreach (PropertyInfo proInfo in typeof(Eo).GetProperties())
            {
                // Case-insensitive, so a column name reported by the database in another case
                // still maps; the first matching property wins.
                if (string.Equals(GetColumnName(proInfo), columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return proInfo;
                }
            }
            // A key column with no matching Column property stops the update or delete with
            // XyDbException.
            throw new XyDbException(string.Format("实体{0}没有列{1}", typeof(Eo).FullName, columnName));
        }

        /// <summary>
        /// 属性上Column属性的列名，无则为null
        /// </summary>
        private static string GetColumnName(PropertyInfo proInfo)
        {
            object[] attris = proInfo.GetCustomAttributes(typeof(ColumnAttribute), true);
            // Inherited attributes count, and only the first ColumnAttribute is used.
            return attris.Length > 0 ? ((ColumnAttribute)attris[0]).ColumnName : null;
        }

        /// <summary>
        /// 实体的列属性值写入数据行
        /// </summary>
        private static void Eo2Row(Eo eo, DataRow row)
        {
            foreach (PropertyInfo proInfo in typeof(Eo).GetProperties())
            {
                string columnName = GetColumnName(proInfo);
                if (columnName != null)
                {
                    // Properties without a Column name are skipped; a null value becomes DBNull,
                    // and a column name missing from the table makes the row indexer throw.
                    row[columnName] = proInfo.GetValue(eo, null) ?? DBNull.Value;
                }
            }
        }

        /// <summary>
        /// 数据行的值写入实体的列属性(DBNull为属性类型的默认值)
        /// </summary>
        private static void Row2Eo(DataRow row, Eo eo)
        {
            foreach (PropertyInfo proInfo in typeof(Eo).GetProperties())
            {
                string columnName = GetColumnName(proInfo);
                if (columnName != null)
                {
                    object value = row[columnName];
                    Type type = proInfo.PropertyType;
                    if (value == DBNull.Value)
                    {
                        value = null;
                    }
                    else if (!type.IsInstanceOfType(value))
                    {
                        // Values of another type are converted with invariant culture, e.g. a
                        // stored decimal 12 for an int property becomes 12; a value that cannot
                        // convert throws from Convert.ChangeType.
                        value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    }
                    proInfo.SetValue(eo, value, null);
                }
            }
        }

        #endregion
    }
}
