using BrireRa.Util;
using BrireRa.Util.Dict;
using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 消息类型
    /// </summary>
    [Dict("提示消息类型")]
    public enum MessageType
    {
        /// <summary>
        /// 提示
        /// </summary>
        [DictEntry("提示")]
        Info = 1,

        /// <summary>
        /// 问题
        /// </summary>
        [DictEntry("问题")]
        Question = 2,

        /// <summary>
        /// 警告
        /// </summary>
        [DictEntry("警告")]
        Alert = 3,

        /// <summary>
        /// 错误
        /// </summary>
        [DictEntry("错误")]
        Error = 4,

        /// <summary>
        /// 正确
        /// </summary>
        [DictEntry("正确")]
        Right = 5,
    }
}
