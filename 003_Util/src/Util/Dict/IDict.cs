/*
 * Read-only contract exposing two names: DictName and DictCnName.
 */
namespace BrireRa.Util.Dict
{
    /// <summary>
    /// 字典接口
    /// </summary>
    public interface IDict
    {
        #region 属性

        string DictName { get; }
        string DictCnName { get; }

        #endregion
    }
}
