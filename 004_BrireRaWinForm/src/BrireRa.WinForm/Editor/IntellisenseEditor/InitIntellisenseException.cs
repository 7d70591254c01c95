/*
 * Exception for intellisense control setup errors; prefixes the message with "error initializing
 * control".
 */
using BrireRa.Exce;

namespace BrireRa.WinForm.Editor.IntellisenseEditor
{
    public class InitIntellisenseException : XyLogicException
    {
        public InitIntellisenseException(string msg)
            : base("初始化控件出错：" + msg)
        { }
    }
}
