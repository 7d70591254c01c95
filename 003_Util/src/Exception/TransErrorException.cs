namespace BrireRa.Exce
{
    /// <summary>
    /// 类型转换出错
    /// </summary>
    public class TransErrorException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="value">待转换的值</param>
        /// <param name="typeName">目标类型名</param>
        public TransErrorException(object value, string typeName)
            : base("值:" + value + " 无法转换为类型:" + typeName)
        {
        }
    }
}
