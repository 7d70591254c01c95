/*
 * Collects filter conditions and turns the usable ones into a chain of SQL conditions. Each
 * condition is prefixed with " and ", so the result can follow a where clause that already holds a
 * true condition.
 */
using System.Collections.Generic;
using System.Text;
using BrireRa.DataBase.Env;
using BrireRa.Util.Validate;

namespace BrireRa.Util.Filter
{
    /// <summary>
    /// 过滤条件列表
    /// </summary>
    public class FilterList
    {
        private List<IFilter> m_Filters = new List<IFilter>();

        /// <summary>
        /// 构造过滤条件列表
        /// </summary>
        /// <param name="filters">过滤条件</param>
        public FilterList(params IFilter[] filters)
        {
            m_Filters.AddRange(filters);
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        public List<IFilter> Filters
        {
            get { return m_Filters; }
        }

        /// <summary>
        /// 获取SQL条件字符串:每个选中且有值的过滤条件生成" and 条件"(接在"where 1=1"后面)
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <returns>条件字符串,没有条件时为空字符串</returns>
        public string ToString(DataBaseType dbType)
        {
            StringBuilder sbWhere = new StringBuilder();

            foreach (IFilter filter in m_Filters)
            {
                // A filter counts only when it is selected and its first value is not empty. A
                // Between filter also needs its second value, so a selected Between with only a
                // lower bound is skipped.
                if (filter.FilterSelected && !CheckInput.IsNullOrEmpty(filter.Filter1Value)
                    && (filter.FilterType != FilterType.Between || !CheckInput.IsNullOrEmpty(filter.Filter2Value)))
                {
                    sbWhere.Append(" and ");
                    sbWhere.Append(filter.ToString(dbType));
                }
            }

            return sbWhere.ToString();
        }
    }
}
