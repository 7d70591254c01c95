/*
 * Reads and deletes rows of the dictionary entry table by their dict_id column, returning them as
 * a DataTable or as an EoList of entities. SQL is built by string.Format with single quotes
 * doubled, and the connection is the static DictDb.Value shared with DictDao.
 */
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;
using BrireRa.Util.Paging;
using BrireRa.WinForm.Dict.Db;
using BrireRa.WinForm.Dict.Eo;
using System.Data;


namespace BrireRa.WinForm.Dict.Dao
{
    /// <summary>
    /// 字典项数据访问对象
    /// </summary>
    public class DictEntryDao : BaseDao<DictEntryEo>
    {
        /// <summary>
        /// Db
        /// </summary>
        public override DbEnv Db
        {
            get
            {
                // Same static value as DictDao.Db, so setting it here also changes the connection
                // used by DictDao.
                return DictDb.Value;
            }
            set
            {
                DictDb.Value = value;
            }
        }

        /// <summary>
        /// 根据DictId查询字典项表
        /// </summary>
        /// <param name="dictId">字典ID</param>
        /// <returns>字典项数据表</returns>
        public DataTable QueryByDictId(string dictId)
        {
            string strWhereHql = "select {0} from {1} where {2}='{3}'";
            // A null dictId formats as an empty string, so the query matches rows whose dict_id is
            // ''.
            strWhereHql = string.Format(strWhereHql, "*", Entity.TableName, "dict_id", dictId == null ? null : dictId.Replace("'", "''"));
            return this.QueryDataTable(strWhereHql);
        }

        /// <summary>
        /// 根据DictId加载字典项EO集合
        /// </summary>
        /// <param name="dictId">字典ID</param>
        /// <returns>字典项EO集合</returns>
        public EoList<DictEntryEo> LoadDictEntriesByDictId(string dictId)
        {
            string strWhereHql = "select {0} from {1} where {2}='{3}'";
            strWhereHql = string.Format(strWhereHql, "*", Entity.TableName, "dict_id", dictId == null ? null : dictId.Replace("'", "''"));
            // Same SQL as QueryByDictId, but each row is loaded into an entity.
            return this.LoadEoList(strWhereHql);
        }

        /// <summary>
        /// 根据DictId删除字典项
        /// </summary>
        /// <param name="dictId">字典ID</param>
        public void DeleteDictEntryByDictId(string dictId)
        {
            string strWhereHql = "delete from {0} where {1}='{2}'";
            strWhereHql = string.Format(strWhereHql, Entity.TableName, "dict_id", dictId == null ? null : dictId.Replace("'", "''"));
            // Removes every entry row of the dictionary in one statement, however many there are.
            this.ExecuteNonQuery(strWhereHql);
        }
    }
}
