using BrireRa.Util;
using BrireRa.Util.Filter;

namespace BrireRa.WinForm.FilterBar
{
    /// <summary>
    /// 过滤栏接口
    /// </summary>
    public interface IFilterBar:IFilter
    {
        /// <summary>
        /// 过滤栏提示
        /// </summary>
        string FilterBarLabel { get; }

        /// <summary>
        /// 过滤栏框长度
        /// </summary>
        int FilterBarBoxLength { get; }

        /// <summary>
        /// 过滤栏框是否只读
        /// </summary>
        bool FilterBarBoxReadOnly { get; }
    }
}
