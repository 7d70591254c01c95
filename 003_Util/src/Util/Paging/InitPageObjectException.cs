namespace BrireRa.Util.Paging
{
    /// <summary>
    /// 初始化分页对象出错
    /// </summary>
    public class InitPageObjectException : BrireRa.Exce.XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public InitPageObjectException(string msg)
            : base(msg)
        {
        }
    }
}
