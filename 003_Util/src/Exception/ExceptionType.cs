using System;
using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Exce
{
    /// <summary>
    /// 异常类型
    /// </summary>
    [Dict("异常类型")]
    public enum ExceptionType
    {
        /// <summary>
        /// 未知异常
        /// </summary>
        [DictEntry("未知异常")]
        UnknownException = 0,

        /// <summary>
        /// 系统异常
        /// </summary>
        /// <remarks>
        /// 比如找不到文件之类的，属于系统可能预知的异常，多用于文件处理。
        /// </remarks>
        [DictEntry("系统异常")]
        SystemException=1,

        /// <summary>
        /// 业务逻辑
        /// </summary>
        /// <remarks>
        /// 业务层运行时发生了错误使得相应异常产生。
        /// </remarks>
        [DictEntry("业务逻辑")]
        LogicException=2,

        /// <summary>
        /// 数据库异常
        /// </summary>
        [DictEntry("数据库异常")]
        DbException=3
    }
}
