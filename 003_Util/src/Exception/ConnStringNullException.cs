namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库连接字符串为空
    /// </summary>
    public class ConnStringNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public ConnStringNullException()
            : base("数据库连接字符串为空")
        {
        }
    }
}
