namespace BrireRa.Exce
{
    /// <summary>
    /// 序列化出错
    /// </summary>
    public class SerializeException : XySystemException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public SerializeException(string msg)
            : base("序列化出错:" + msg)
        {
        }
    }
}
