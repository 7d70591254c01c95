/*
 * Turns one filter into SQL condition text by joining its column, an operator chosen by the filter
 * type, and literal values written into the text. GetSqlValue picks the literal form from the
 * value's runtime type. GetSqlString quotes and escapes text, and it treats Access and MySQL
 * differently.
 */
using System;
using System.Globalization;
using BrireRa.DataBase.Env;
using BrireRa.Util.General;

namespace BrireRa.Util.Filter
{
    /// <summary>
    /// 过滤条件工具类
    /// </summary>
    public static class FilterUtil
    {
        /// <summary>
        /// 由过滤条件生成一个SQL条件,如 DICT.dict_name like '%a%'
        /// </summary>
        /// <param name="filter">过滤条件</param>
        /// <param name="dbType">数据库类型</param>
        /// <returns>SQL条件</returns>
        public static string GetFilterValue(IFilter filter, DataBaseType dbType)
        {
            // Prefixes the table name when one is given, so DICT and dict_name give
            // DICT.dict_name.
            string column = string.IsNullOrEmpty(filter.FilterTable)
                ? filter.FilterName
                : filter.FilterTable + "." + filter.FilterName;

            switch (filter.FilterType)
            {
                case FilterType.NotEqual:
                    return column + " <> " + GetSqlValue(filter.Filter1Value, dbType);
                case FilterType.Bigger:
                    return column + " > " + GetSqlValue(filter.Filter1Value, dbType);
                case FilterType.BiggerOrEqual:
                    return column + " >= " + GetSqlValue(filter.Filter1Value, dbType);
                case FilterType.Smaller:
                    return column + " < " + GetSqlValue(filter.Filter1Value, dbType);
                case FilterType.SmallerOrEqual:
                    return column + " <= " + GetSqlValue(filter.Filter1Value, dbType);
                case FilterType.Between:
                    return column + " between " + GetSqlValue(filter.Filter1Value, dbType)
                        + " and " + GetSqlValue(filter.Filter2Value, dbType);
                case FilterType.Include:
                    // The value is joined with % before quoting, so the number 5 gives like '%5%'.
                    return column + " like " + GetSqlString("%" + filter.Filter1Value + "%", dbType);
                case FilterType.IncludeLeft:
                    return column + " like " + GetSqlString(filter.Filter1Value + "%", dbType);
                case FilterType.IncludeRight:
                    return column + " like " + GetSqlString("%" + filter.Filter1Value, dbType);
                // Any filter type not listed above, including plain equality, becomes "=".
                default:
                    return column + " = " + GetSqlValue(filter.Filter1Value, dbType);
            }
        }

        /// <summary>
        /// 值转换为SQL字面量:数字原样,日期和字符串加引号
        /// </summary>
        private static string GetSqlValue(object value, DataBaseType dbType)
        {
            // Both null and DBNull become the bare word null, for example col <> null.
            if (value == null || value is DBNull)
            {
                return "null";
            }

            if (value is DateTime)
            {
                string date = ((DateTime)value).ToString(DateUtil.fYYYY_MM_DD_HH_MM_SS, CultureInfo.InvariantCulture);
                // Access wraps dates in # marks and the other databases use single quotes. The
                // format is fixed and does not depend on the culture.
                return dbType == DataBaseType.Access ? "#" + date + "#" : "'" + date + "'";
            }

            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // Numbers are written unquoted with the invariant culture, so 1.5m gives 1.5
                    // even where the local decimal separator is a comma.
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    // Every other value, such as a bool or a Guid, is written as quoted text, so
                    // true gives 'True'.
                    return GetSqlString(Convert.ToString(value, CultureInfo.InvariantCulture), dbType);
            }
        }

        /// <summary>
        /// 字符串加单引号并转义
        /// </summary>
        private static string GetSqlString(string value, DataBaseType dbType)
        {
            if (dbType == DataBaseType.MySql)
            {
                // MySQL treats backslash as an escape character in string literals, so each
                // backslash is doubled: a\b becomes a\\b.
                value = value.Replace("\\", "\\\\");
            }

            // Single quotes are doubled for every database type, so O'Brien gives 'O''Brien'.
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}
