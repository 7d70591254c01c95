namespace BrireRa.Exce
{
    /// <summary>
    /// 输入校验不通过
    /// </summary>
    public class CheckInputException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public CheckInputException(string msg)
            : base(msg)
        {
        }
    }
}
