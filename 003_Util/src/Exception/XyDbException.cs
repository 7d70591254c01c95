namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库异常
    /// </summary>
    public class XyDbException : XyException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public XyDbException(string msg)
            : base(msg)
        {
        }
    }
}
