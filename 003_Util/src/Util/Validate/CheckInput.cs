/*
 * Text checks for emptiness, for whether text starts with a SQL keyword, and for whether typed
 * text is a whole or partial integer or decimal. Two of the checks throw CheckInputException
 * instead of returning false.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using BrireRa.Exce;

namespace BrireRa.Util.Validate
{
    /// <summary>
    /// 输入校验类
    /// </summary>
    public static class CheckInput
    {
        /// <summary>
        /// SQL语句开头的关键字
        /// </summary>
        private static readonly string[] m_SqlVerbs = new string[]
        {
            "select", "insert", "update", "delete", "create", "alter", "drop", "truncate",
            "exec", "execute", "call", "with", "declare", "set", "use", "show", "describe", "desc",
            "explain", "grant", "revoke", "merge", "replace", "begin", "commit", "rollback"
        };

        /// <summary>
        /// 判断值是否为空(null、DBNull、空字符串)
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>为空返回true</returns>
        public static bool IsNullOrEmpty(object value)
        {
            // A string of spaces is not empty, but any object whose ToString returns an empty
            // string is.
            return value == null || value is DBNull || value.ToString().Length == 0;
        }

        /// <summary>
        /// 判断语句是否以SQL关键字开头(只做文本检查)
        /// </summary>
        /// <param name="sql">语句</param>
        /// <returns>是SQL返回true</returns>
        public static bool IsSql(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return false;
            }

            // Takes the first word after any leading spaces; that word must be followed by a
            // space, a ( or the end of the text. "  SELECT 1" gives select and passes, while
            // "selected x" gives selected, which is not in the list.
            Match match = Regex.Match(sql, @"^\s*([A-Za-z]+)(\s|\(|$)");

            if (!match.Success)
            {
                return false;
            }

            string verb = match.Groups[1].Value.ToLowerInvariant();

            return Array.IndexOf(m_SqlVerbs, verb) >= 0;
        }

        /// <summary>
        /// 判断是否是整数(允许输入中的部分内容,如""、"-")
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns>是整数返回true</returns>
        public static bool IsInteger(string value)
        {
            // The pattern allows an optional minus sign and any number of digits, so "" and "-"
            // pass as unfinished input. Other text must also fit in an int, so 99999999999 fails.
            if (value == null || !Regex.IsMatch(value, @"^-?\d*\z"))
            {
                return false;
            }

            int result;
            return value.TrimStart('-').Length == 0 || int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// 判断是否是小数(允许输入中的部分内容,如""、"-"、"1.")
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns>是小数返回true</returns>
        public static bool IsDecimal(string value)
        {
            if (value == null || !Regex.IsMatch(value, @"^-?\d*\.?\d*\z"))
            {
                return false;
            }

            decimal result;
            // Text made only of - and . counts as unfinished input. Beyond that decimal.TryParse
            // decides, so a 30-digit number fails.
            return value.Trim('-', '.').Length == 0 || decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// 校验不能为空,为空时抛出异常
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="value">值</param>
        public static void CheckIsNullOrEmpty(string fieldName, object value)
        {
            if (IsNullOrEmpty(value))
            {
                throw new CheckInputException(string.Format("{0}不能为空.", fieldName));
            }
        }

        /// <summary>
        /// 校验邮箱格式,不正确时抛出异常
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <param name="value">邮箱</param>
        public static void CheckIsEmail(string fieldName, string value)
        {
            // Runs first so the regex never receives a null or empty string.
            CheckIsNullOrEmpty(fieldName, value);

            if (!Regex.IsMatch(value, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+\z"))
            {
                throw new CheckInputException(string.Format("{0}格式不正确:{1}", fieldName, value));
            }
        }
    }
}
