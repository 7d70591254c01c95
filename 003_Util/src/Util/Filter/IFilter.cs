using BrireRa.DataBase.Env;

namespace BrireRa.Util.Filter
{
    /// <summary>
    /// 过滤值接口
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// 设置是否是过滤项
        /// </summary>
        bool FilterSelected { get; }

        /// <summary>
        /// 表
        /// </summary>
        string FilterTable { get; }

        /// <summary>
        /// 过滤参数名称
        /// </summary>
        string FilterName { get; }

        /// <summary>
        /// 过滤类型
        /// </summary>
        FilterType FilterType { get; }

        /// <summary>
        /// 过滤参数值
        /// </summary>
        object Filter1Value { get; }

        /// <summary>
        /// 过滤参数值
        /// </summary>
        object Filter2Value { get; }

        /// <summary>
        /// Takes the database type because the same filter can render different condition text for
        /// different databases.
        /// </summary>
        string ToString(DataBaseType dbType);
    }
}
