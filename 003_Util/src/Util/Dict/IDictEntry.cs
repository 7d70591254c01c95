/*
 * Read-only contract for one entry: two string names and an integer value.
 */
namespace BrireRa.Util.Dict
{
    /// <summary>
    /// 字典表目接口
    /// </summary>
    public interface IDictEntry
    {
        #region 属性

        string EntryName { get; }
        string EntryCnName { get; }
        int EntryValue { get; }

        #endregion
    }
}
