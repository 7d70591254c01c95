using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.WinForm.Editor.DictEditor
{
    /// <summary>
    /// 字典项成员模式
    /// </summary>
    [Dict("字典项成员")]
    public enum EntryMember
    {
        /// <summary>
        /// 字典项值
        /// </summary>
        [DictEntry("枚举值")]
        EntryValue = 1,

        /// <summary>
        /// 字典项名称
        /// </summary>
        [DictEntry("字典项名称")]
        EntryName = 2,

        /// <summary>
        /// 字典项中文名称
        /// </summary>
        [DictEntry("字典项中文名称")]
        EntryCnName = 3
    }
}
