using System.Collections.Generic;
using BrireRa.Util.Dict;

namespace BrireRa.WinForm.Editor.DictEditor
{
    /// <summary>
    /// 字典缓存
    /// </summary>
    class DictCache
    {
        /// <summary>
        /// 字段缓存
        /// </summary>
        internal static Dictionary<string, List<IDictEntry>> Value = new Dictionary<string, List<IDictEntry>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public DictCache() { }
    }
}
