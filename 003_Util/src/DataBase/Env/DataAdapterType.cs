using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.DataBase.Env
{
    /// <summary>
    /// 适配器操作类型
    /// </summary>
    [Dict("适配器操作类型")]
    public enum DataAdapterType
    {
        /// <summary>
        /// 选择
        /// </summary>
        [DictEntry("选择")]
        Select=1,
        
        /// <summary>
        /// 增加
        /// </summary>
        [DictEntry("增加")]
        Insert,
        
        /// <summary>
        /// 更新
        /// </summary>
        [DictEntry("更新")]
        Update,
        
        /// <summary>
        /// 删除
        /// </summary>
        [DictEntry("删除")]
        Delete,

        /// <summary>
        /// 所有
        /// </summary>
        [DictEntry("所有")]
        All
    }
}
