using System;
using System.Collections.Generic;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 字符串操作类
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// 比较两个字符串是否相等
        /// </summary>
        /// <param name="strA">字符串A</param>
        /// <param name="strB">字符串B</param>
        /// <param name="ignoreCase">是否忽略大小写</param>
        /// <returns>相等返回true</returns>
        public static bool Equals(string strA, string strB, bool ignoreCase)
        {
            return string.Equals(strA, strB, GetComparison(ignoreCase));
        }

        /// <summary>
        /// 判断源字符串是否包含指定部分
        /// </summary>
        /// <param name="source">源字符串</param>
        /// <param name="part">被包含的部分</param>
        /// <param name="ignoreCase">是否忽略大小写</param>
        /// <returns>包含返回true</returns>
        public static bool Contains(string source, string part, bool ignoreCase)
        {
            return source.IndexOf(part, GetComparison(ignoreCase)) >= 0;
        }

        /// <summary>
        /// 判断字符串列表是否包含指定字符串
        /// </summary>
        /// <param name="list">字符串列表</param>
        /// <param name="value">待查找的字符串</param>
        /// <param name="ignoreCase">是否忽略大小写</param>
        /// <returns>包含返回true</returns>
        public static bool Contains(this List<string> list, string value, bool ignoreCase)
        {
            foreach (string item in list)
            {
                if (Equals(item, value, ignoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取比较方式
        /// </summary>
        private static StringComparison GetComparison(bool ignoreCase)
        {
            return ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        }
    }
}
