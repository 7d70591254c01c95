namespace BrireRa.Exce
{
    /// <summary>
    /// 表名为空
    /// </summary>
    public class TableNameEmptyException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        public TableNameEmptyException()
            : base("表名为空")
        {
        }
    }
}
