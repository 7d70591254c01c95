namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库事务出错
    /// </summary>
    public class DbTrancationException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public DbTrancationException(string msg)
            : base("数据库事务出错:" + msg)
        {
        }
    }
}
