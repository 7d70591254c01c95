using BrireRa.Exce;

namespace BrireRa.WinForm.Editor.DictEditor
{
    /// <summary>
    /// 字典异常
    /// </summary>
    public class DictException : XyLogicException
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="msg">异常信息</param>
        public DictException(string msg)
            : base(msg)
        { }


    }
}
