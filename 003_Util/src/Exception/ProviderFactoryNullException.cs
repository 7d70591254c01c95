namespace BrireRa.Exce
{
    /// <summary>
    /// 数据库提供者工厂为空
    /// </summary>
    public class ProviderFactoryNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public ProviderFactoryNullException()
            : base("数据库提供者工厂为空")
        {
        }
    }
}
