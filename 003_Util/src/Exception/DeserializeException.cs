namespace BrireRa.Exce
{
    /// <summary>
    /// 反序列化出错
    /// </summary>
    public class DeserializeException : XySystemException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public DeserializeException(string msg)
            : base("反序列化出错:" + msg)
        {
        }
    }
}
