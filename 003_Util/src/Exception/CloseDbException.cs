namespace BrireRa.Exce
{
    /// <summary>
    /// 关闭数据库连接出错
    /// </summary>
    public class CloseDbException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public CloseDbException(string msg)
            : base("关闭数据库连接出错:" + msg)
        {
        }
    }
}
