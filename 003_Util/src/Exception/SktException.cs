namespace BrireRa.Exce
{
    /// <summary>
    /// Socket通信出错
    /// </summary>
    public class SktException : XySystemException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public SktException(string msg)
            : base(msg)
        {
        }
    }
}
