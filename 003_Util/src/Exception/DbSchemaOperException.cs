namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库结构操作出错
    /// </summary>
    public class DbSchemaOperException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public DbSchemaOperException(string msg)
            : base(msg)
        {
        }
    }
}
