namespace BrireRa.Exce
{
    /// <summary>
    /// XML配置文件有误
    /// </summary>
    public class XmlDocumentConfigException : XySystemException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public XmlDocumentConfigException(string msg)
            : base(msg)
        {
        }
    }
}
