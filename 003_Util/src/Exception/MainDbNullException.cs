namespace BrireRa.Exce
{
    /// <summary>
    /// 主数据库为空
    /// </summary>
    public class MainDbNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public MainDbNullException()
            : base("主数据库为空")
        {
        }
    }
}
