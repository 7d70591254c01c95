namespace BrireRa.Exce
{
    /// <summary>
    /// 以系统类开发的异常（通过类InstanceEo异常侦捕时使用）
    /// </summary>
    [global::System.Serializable]
    public class InstanceEoException : XySystemException
    {
        /// <summary>
        /// 异常构造（反射实例对象出错）
        /// </summary>
        /// <param name="typeFullName">类型的全名</param>
        /// <param name="msg">附加消息</param>
        public InstanceEoException(string typeFullName, string msg)
            : base("在实例化类:" + typeFullName + "时出现异常.\r\n" + msg)
        {

        }
    }
}
