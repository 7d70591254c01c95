namespace BrireRa.Exce
{
    /// <summary>
    /// 系统异常
    /// </summary>
    public class XySystemException : XyException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public XySystemException(string msg)
            : base(msg)
        {
        }
    }
}
