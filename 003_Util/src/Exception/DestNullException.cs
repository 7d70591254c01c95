namespace BrireRa.Exce
{
    /// <summary>
    /// 目标对象为空
    /// </summary>
    public class DestNullException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public DestNullException()
            : base("目标对象为空")
        {
        }
    }
}
