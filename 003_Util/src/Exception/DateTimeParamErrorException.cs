namespace BrireRa.Exce
{
    /// <summary>
    /// 时间参数有误
    /// </summary>
    public class DateTimeParamErrorException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="msg">异常消息</param>
        public DateTimeParamErrorException(string msg)
            : base(msg)
        {
        }
    }
}
