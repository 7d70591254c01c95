/*
 * Base for mapped entities: the table name comes from the TableAttribute on the concrete class,
 * and a PersistentState records whether the entity is to be inserted, updated, deleted or left
 * alone. Outside this assembly the state changes only through SetAvailable and SetUnavailable,
 * while BaseBo and BaseDao set it directly. The concurrency members feed BaseDao's adapter
 * construction.
 */
using System.Data;

using BrireRa.Core.ORMaping;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.Util.Attri.TableAttri;

namespace BrireRa.Core.MineTo
{
    /// <summary>
    /// 实体基类，表名取自类上的Table属性
    /// </summary>
    public abstract class BaseEo : IEntity, IConcurrent
    {
        #region 成员变量

        /// <summary>
        /// 持久化状态
        /// </summary>
        private PersistentState m_State = PersistentState.New;

        #endregion

        #region IEntity 成员

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get
            {
                TableAttribute tableAttri = this.TableAttri;
                // A class without a TableAttribute yields an empty name rather than null.
                return tableAttri == null ? string.Empty : tableAttri.TableName;
            }
        }

        /// <summary>
        /// 表中文名
        /// </summary>
        public string TableCnName
        {
            get
            {
                TableAttribute tableAttri = this.TableAttri;
                return tableAttri == null ? string.Empty : tableAttri.TableCnName;
            }
        }

        /// <summary>
        /// 实体类上的Table属性
        /// </summary>
        private TableAttribute TableAttri
        {
            get
            {
                // Read through reflection on every access from the runtime type, so an attribute
                // on the subclass or inherited from a base class is found; the first one is used.
                object[] attris = this.GetType().GetCustomAttributes(typeof(TableAttribute), true);
                return attris.Length > 0 ? attris[0] as TableAttribute : null;
            }
        }

        #endregion

        #region IPersistent 成员

        /// <summary>
        /// 持久化状态，实例化时为New，从数据库加载后为Modified
        /// </summary>
        public PersistentState State
        {
            get { return m_State; }
            // Internal setter: code outside this assembly cannot assign the state directly.
            internal set { m_State = value; }
        }

        /// <summary>
        /// 是否已删除(不可用)
        /// </summary>
        public bool IsUnavailable
        {
            get
            {
                return m_State == PersistentState.Detached || m_State == PersistentState.Deleted;
            }
        }

        /// <summary>
        /// 恢复为可用：Detached->New，Deleted->Modified
        /// </summary>
        public void SetAvailable()
        {
            // Undoes SetUnavailable: an entity never stored returns to New, a stored one to
            // Modified; other states stay as they are.
            if (m_State == PersistentState.Detached)
            {
                m_State = PersistentState.New;
            }
            else if (m_State == PersistentState.Deleted)
            {
                m_State = PersistentState.Modified;
            }
        }

        /// <summary>
        /// 标记为删除(不可用)：New->Detached，Modified->Deleted
        /// </summary>
        public void SetUnavailable()
        {
            // An unsaved New entity just becomes Detached and is skipped by SaveOrUpdateOrDelete,
            // while a stored Modified one becomes Deleted and is removed there.
            if (m_State == PersistentState.New)
            {
                m_State = PersistentState.Detached;
            }
            else if (m_State == PersistentState.Modified)
            {
                m_State = PersistentState.Deleted;
            }
        }

        #endregion

        #region IConcurrent 成员

        /// <summary>
        /// 自动事务，默认false
        /// </summary>
        public virtual bool AutoTransaction
        {
            get { return false; }
        }

        /// <summary>
        /// 乐观并发策略，默认比较所有可搜索的列
        /// </summary>
        public virtual ConflictOption OptimismConcurrent
        {
            // BaseDao passes this to Db.GetDataAdapter when building write adapters; override it
            // per entity to change the strategy.
            get { return ConflictOption.CompareAllSearchableValues; }
        }

        #endregion
    }
}
