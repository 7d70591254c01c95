using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.Filter
{
    /// <summary>
    /// 过滤类型
    /// </summary>
    [Dict("过滤类型")]
    public enum FilterType
    {
        /// <summary>
        /// 等于
        /// </summary>
        [DictEntry("等于")]
        Equal=0,

        /// <summary>
        /// 不等于
        /// </summary>
        [DictEntry("不等于")]
        NotEqual,

        /// <summary>
        /// 大于
        /// </summary>
        [DictEntry("大于")]
        Bigger,

        /// <summary>
        /// 大等于
        /// </summary>
        [DictEntry("大等于")]
        BiggerOrEqual,

        /// <summary>
        /// 小于
        /// </summary>
        [DictEntry("小于")]
        Smaller,

        /// <summary>
        /// 小等于
        /// </summary>
        [DictEntry("小等于")]
        SmallerOrEqual,

        /// <summary>
        /// 介于
        /// </summary>
        [DictEntry("介于")]
        Between,

        /// <summary>
        /// 包含
        /// </summary>
        [DictEntry("包含")]
        Include,

        /// <summary>
        /// 左包含
        /// </summary>
        [DictEntry("左包含")]
        IncludeLeft,

        /// <summary>
        /// 右包含
        /// </summary>
        [DictEntry("右包含")]
        IncludeRight
    }
}
