namespace BrireRa.Exce
{
    /// <summary>
    /// 创建数据库命令出错
    /// </summary>
    public class GetCommandException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public GetCommandException(string msg)
            : base("创建数据库命令出错:" + msg)
        {
        }
    }
}
