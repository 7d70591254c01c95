namespace BrireRa.Exce
{
    /// <summary>
    /// 源对象为空
    /// </summary>
    public class SourceNullException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public SourceNullException()
            : base("源对象为空")
        {
        }
    }
}
