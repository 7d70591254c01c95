namespace BrireRa.Exce
{
    /// <summary>
    /// 查询结果多于一条
    /// </summary>
    public class FetchMoreThanOneException : XyDbException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public FetchMoreThanOneException()
            : base("查询结果多于一条")
        {
        }
    }
}
