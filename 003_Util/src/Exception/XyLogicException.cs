namespace BrireRa.Exce
{
    /// <summary>
    /// 业务逻辑异常
    /// </summary>
    public class XyLogicException : XyException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public XyLogicException(string msg)
            : base(msg)
        {
        }
    }
}
