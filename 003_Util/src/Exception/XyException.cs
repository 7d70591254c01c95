namespace BrireRa.Exce
{
    /// <summary>
    /// BrireRa异常的公共基类
    /// </summary>
    public class XyException : System.Exception
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public XyException(string msg)
            : base(msg)
        {
        }
    }
}
