using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 程序版本模式
    /// </summary>
    [Dict("程序版本模式")]
    public enum DomainVersionMode
    {
        /// <summary>
        /// 设计模式
        /// </summary>
        /// <remarks>执行使用所有Excp系列的异常机制</remarks>
        [DictEntry("设计模式")]
        DesignMode=0,

        /// <summary>
        /// 调试模式
        /// </summary>
        /// <remarks>执行使用1/2/3/...类似的异常机制</remarks>
        [DictEntry("调试模式")]
        DebugMode=1,

        /// <summary>
        /// 发布模式
        /// </summary>
        /// <remarks>执行使用XyException异常机制为主</remarks>
        [DictEntry("发布模式")]
        Release=2
    }
}
