namespace BrireRa.Exce
{
    /// <summary>
    /// 打开数据库连接出错
    /// </summary>
    public class OpenDbException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public OpenDbException(string msg)
            : base("打开数据库连接出错:" + msg)
        {
        }
    }
}
