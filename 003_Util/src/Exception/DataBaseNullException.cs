namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库类型为空
    /// </summary>
    public class DataBaseNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public DataBaseNullException()
            : base("数据库类型为空")
        {
        }
    }
}
