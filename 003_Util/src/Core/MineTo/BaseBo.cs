/*
 * Business-object bases that hold a data-access object and, for a typed entity, turn each entity's
 * PersistentState into an insert, update or delete on its BaseDao<Eo>. SaveOrUpdate and Delete
 * issue one statement and change the state only after it succeeds, so a failing call leaves the
 * state as it was. SaveOrUpdateOrDelete writes a whole list inside one transaction on the dao's Db
 * and moves states only after the commit.
 */
using System;
using System.Data;

using BrireRa.Core.ORMaping.Persistent;
using BrireRa.DataBase.Env;
using BrireRa.Util.Filter;

namespace BrireRa.Core.MineTo
{
    /// <summary>
    /// 业务基类
    /// </summary>
    public class BaseBo
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private BaseDao m_Dao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">数据访问对象</param>
        public BaseBo(BaseDao dao)
        {
            // Stored once here and never replaced; the typed subclass always passes a BaseDao<Eo>,
            // which its EoDao cast relies on.
            m_Dao = dao;
        }

        /// <summary>
        /// 数据访问对象
        /// </summary>
        protected BaseDao Dao
        {
            get { return m_Dao; }
        }
    }

    /// <summary>
    /// 实体业务基类
    /// </summary>
    /// <typeparam name="Eo">实体类型</typeparam>
    public class BaseBo<Eo> : BaseBo where Eo : BaseEo, new()
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">实体数据访问对象</param>
        public BaseBo(BaseDao<Eo> dao)
            : base(dao)
        {
        }

        /// <summary>
        /// 实体数据访问对象
        /// </summary>
        private BaseDao<Eo> EoDao
        {
            get { return (BaseDao<Eo>)this.Dao; }
        }

        /// <summary>
        /// 保存实体：New则插入，Modified则修改
        /// </summary>
        /// <param name="eo">实体</param>
        public virtual void SaveOrUpdate(Eo eo)
        {
            // Deleted and Detached entities fall through untouched; after a successful insert the
            // entity becomes Modified so a second call updates instead of inserting again.
            if (eo.State == PersistentState.New)
            {
                EoDao.Save(eo);
                eo.State = PersistentState.Modified;
            }
            else if (eo.State == PersistentState.Modified)
            {
                EoDao.Update(eo);
            }
        }

        /// <summary>
        /// 在一个事务中保存实体列表：插入New，修改Modified，删除Deleted
        /// </summary>
        /// <param name="eoList">实体列表</param>
        public virtual void SaveOrUpdateOrDelete(EoList<Eo> eoList)
        {
            DbEnv db = EoDao.Db;
            // Committed only after every entity has been written; any exception rolls back and is
            // rethrown unchanged.
            db.BeginTransaction();
            try
            {
                foreach (Eo eo in eoList)
                {
                    if (eo.State == PersistentState.New)
                    {
                        EoDao.Save(eo);
                    }
                    else if (eo.State == PersistentState.Modified)
                    {
                        EoDao.Update(eo);
                    }
                    else if (eo.State == PersistentState.Deleted)
                    {
                        EoDao.Delete(eo);
                    }
                }
                db.CommitTrancation();
            }
            catch (Exception)
            {
                db.RollBackTrancation();
                throw;
            }
            finally
            {
                // Runs after commit and after rollback alike, so the connection is closed on both
                // paths.
                db.CloseConnect();
            }
            //提交后再改状态，回滚时实体保持原状态可再次保存
            foreach (Eo eo in eoList)
            {
                // Example: [New A, Modified B, Deleted C] ends as A Modified, B Modified, C
                // Detached; this loop is never reached when the transaction threw.
                if (eo.State == PersistentState.New)
                {
                    eo.State = PersistentState.Modified;
                }
                else if (eo.State == PersistentState.Deleted)
                {
                    eo.State = PersistentState.Detached;
                }
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="eo">实体</param>
        public virtual void Delete(Eo eo)
        {
            // The state becomes Detached only if the delete succeeded.
            EoDao.Delete(eo);
            eo.State = PersistentState.Detached;
        }

        /// <summary>
        /// 按过滤器查询实体表，null时查询全部
        /// </summary>
        /// <param name="filterList">过滤器列表</param>
        /// <returns>数据表</returns>
        public virtual DataTable QueryDataTable(FilterList filterList)
        {
            return EoDao.QueryDataTable(filterList);
        }
    }
}
