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
        IsString = 1,

        /// <summary>
        /// 比较值
        /// </summary>
        [DictEntry("比较值")]
        IsNumeric = 2,

        /// <summary>
        /// 非空（比较长度，且值不能为空）
        /// </summary>
        [DictEntry("非空")]
        NotNull = 3,
    }
}
