namespace BrireRa.Exce
{
    /// <summary>
    /// 数据访问对象(Dao)为空
    /// </summary>
    public class DaoNullException : XyLogicException
    {
        /// <summary>
        /// 异常构造
        /// </summary>
        /// <param name="typeFullName">业务对象的类型全名</param>
        public DaoNullException(string typeFullName)
            : base(typeFullName + " 的数据访问对象(Dao)为空")
        {
        }
    }
}
