namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库事务为空
    /// </summary>
    public class DbTrancationNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public DbTrancationNullException()
            : base("数据库事务为空")
        {
        }
    }
}
