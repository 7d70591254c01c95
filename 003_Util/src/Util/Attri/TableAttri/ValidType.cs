using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.Attri.TableAttri
{
    /// <summary>
    /// 通过列属性进行最值验证的类型
    /// </summary>
    [Dict("通过列属性进行最值验证的类型")]
    public enum ValidType
    {
        /// <summary>
        /// 比较长度
        /// </summary>
        [DictEntry("比较长度")]
        Length = 1,

        /// <summary>
        /// 比较值
        /// </summary>
        [DictEntry("比较值")]
        Value = 2,
    }
}
