/*
 * Exception thrown with a fixed message saying that a dictionary entry is empty.
 */
namespace BrireRa.WinForm.Dict.Exce
{
    public class DictEntryNullException : BrireRa.Exce.XyDbException
    {
        public DictEntryNullException()
            : base("字典项为空")
        { }
    }
}
