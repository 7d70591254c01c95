using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Core.ORMaping.Persistent
{
    /// <summary>
    /// 持久化对象存在数据库与否的状态枚举
    /// </summary>
    [Dict("表示持久化对象存在数据库与否的状态")]
    public enum PersistentState
    {
        /// <summary>
        /// 实例化的实体(默认的状态)
        /// </summary>
        [DictEntry("实例化的实体(默认的状态)")]
        New,

        /// <summary>
        /// 从数据库加载的实体
        /// </summary>
        [DictEntry("从数据库加载的实体")]
        Modified,

        /// <summary>
        /// 删除，未存在于数据库,称此状态为游离状态
        /// </summary>
        [DictEntry("删除，未存在于数据库,称此状态为游离状态")]
        Detached,

        /// <summary>
        /// 删除，存在于数据库
        /// </summary>
        [DictEntry("删除，存在于数据库")]
        Deleted
    }
}
