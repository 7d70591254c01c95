namespace BrireRa.Exce
{
    /// <summary>
    /// 查询结果为空
    /// </summary>
    public class FetchResultNullException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public FetchResultNullException()
            : base("查询结果为空")
        {
        }
    }
}
