namespace BrireRa.Exce
{
    /// <summary>
    /// 枚举类型为空
    /// </summary>
    public class EnumTypeNullException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public EnumTypeNullException()
            : base("枚举类型为空")
        {
        }
    }
}
