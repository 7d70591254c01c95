/*
 * Reads rows of the dictionary table through BaseDao: one entity by id, a DataTable filtered by
 * dictionary name, or one page of rows narrowed by a FilterList. Each query is a plain SQL string
 * built with string.Format against Entity.TableName. All of them run on the connection held in
 * DictDb.Value, which DictEntryDao uses as well.
 */
using System.Data;
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;
using BrireRa.Util.Paging;
using BrireRa.WinForm.Dict.Db;
using BrireRa.WinForm.Dict.Eo;

namespace BrireRa.WinForm.Dict.Dao
{
    /// <summary>
    /// 字典数据访问对象
    /// </summary>
    public class DictDao : BaseDao<DictEo>
    {
        /// <summary>
        /// Db
        /// </summary>
        public override DbEnv Db
        {
            get
            {
                // Every DictDao and DictEntryDao instance reads and writes this one static value,
                // so assigning Db on any of them switches all of them.
                return DictDb.Value;
            }
            set
            {
                DictDb.Value = value;
            }
        }

        /// <summary>
        /// 根据Id加载字典EO
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>字典EO</returns>
        public DictEo LoadDict(string id)
        {
            string strWhereHql = "select {0} from {1} where {2}='{3}'";
            // Single quotes are doubled so the id stays inside the SQL literal, e.g. a'b gives
            // where id='a''b'; a null id formats as an empty string, giving where id=''.
            strWhereHql = string.Format(strWhereHql, "*", Entity.TableName, "id", id == null ? null : id.Replace("'", "''"));
            return this.Load(strWhereHql);
        }

        /// <summary>
        /// 根据dictName查询字典数据表
        /// </summary>
        /// <param name="dictName">字典名称</param>
        /// <returns>字典数据表</returns>
        public DataTable QueryByDictName(string dictName)
        {
            string strWhereHql = "select {0} from {1} where {2}='{3}'";
            // Same pattern as LoadDict, but the rows come back as a DataTable instead of an
            // entity.
            strWhereHql = string.Format(strWhereHql, "*", Entity.TableName, "dict_name", dictName == null ? null : dictName.Replace("'", "''"));
            return this.QueryDataTable(strWhereHql);
        }

        /// <summary>
        /// 分页时由开发者实现的数据分页对象属性
        /// </summary>
        private PageObject m_PageObject = null;

        /// <summary>
        /// 分页时由开发者实现的数据分页对象属性
        /// </summary>
        private PageObject PageObject
        {
            get
            {
                // Created on first use from the Db current at that moment and then kept, so a
                // later change of Db does not reach an already built PageObject.
                if (m_PageObject == null)
                {
                    m_PageObject = PageObjectFactory.GetPageObject(this.Db);
                }
                return m_PageObject;
            }
        }

        /// <summary>
        /// 根据过滤条件调用实体表的QueryDataTableByPage方法查询数据表
        /// </summary>
        /// <param name="filterBars">过滤栏列表</param>
        /// <param name="pageNo">页码</param>
        /// <param name="pageSize">页的尺寸</param>
        /// <param name="pageCount">页总数</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>查询后的数据表</returns>
        public DataTable QueryDataTableByPage(FilterList filterBars, int pageNo, int pageSize, out int pageCount, out int recordCount)
        {
            // The where 1=1 lets the filter text be appended as is; with null filters the query
            // covers every row of the table.
            string sqlWhere = string.Format("select * from {0} where 1=1 {1}", Entity.TableName, filterBars == null ? "" : filterBars.ToString(Db.DbType));
            return this.PageObject.QueryDataTableByPage(sqlWhere, pageNo, pageSize, out pageCount, out recordCount);
        }
    }
}
