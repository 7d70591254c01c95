using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 排序类型
    /// </summary>
    [Dict("排序类型")]
    public enum SortType
    {
        /// <summary>
        /// 无
        /// </summary>
        [DictEntry("无")]
        None = 0,

        /// <summary>
        /// 升序
        /// </summary>
        [DictEntry("升序")]
        Asc = 1,

        /// <summary>
        /// 降序
        /// </summary>
        [DictEntry("降序")]
        Desc = 2
    }
}
