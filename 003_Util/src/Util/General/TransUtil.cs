/*
 * Converts values to and from the text stored in XML attributes. The two public pairs differ only
 * in their null marker: database values map DBNull to SC.DB_NULL_VALUE, and data values map null
 * to SC.DATA_NULL_VALUE. All other values go through ToXmlText, which picks a lossless text form
 * and escapes it. FromXmlText parses the text back using a System type name.
 */
using System;
using System.Globalization;
using System.Text;
using BrireRa.Exce;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 值与XML属性文本之间的转换类
    /// </summary>
    public static class TransUtil
    {
        #region 数据库值

        /// <summary>
        /// 数据库值转换为XML属性值(DBNull转为SC.DB_NULL_VALUE)
        /// </summary>
        /// <param name="value">数据库值</param>
        /// <param name="typeName">类型名(如Int32)</param>
        /// <returns>已转义的XML属性值</returns>
        public static string TransDb2XmlValue(object value, string typeName)
        {
            if (value is DBNull)
            {
                return SC.DB_NULL_VALUE;
            }

            return ToXmlText(value, typeName);
        }

        /// <summary>
        /// XML属性值转换为数据库值(SC.DB_NULL_VALUE转为DBNull)
        /// </summary>
        /// <param name="value">XML属性值</param>
        /// <param name="typeName">类型名(如Int32)</param>
        /// <returns>数据库值</returns>
        public static object TransXml2DbValue(string value, string typeName)
        {
            // The comparison is by string value, so only an exact match of the marker becomes
            // DBNull. All other text is parsed by type name.
            if (value == SC.DB_NULL_VALUE)
            {
                return DBNull.Value;
            }

            return FromXmlText(value, typeName);
        }

        #endregion

        #region 数据存储值

        /// <summary>
        /// 属性值转换为XML属性值(null转为SC.DATA_NULL_VALUE)
        /// </summary>
        /// <param name="value">属性值</param>
        /// <param name="typeName">类型名(如Int32)</param>
        /// <returns>已转义的XML属性值</returns>
        public static string TransData2XmlValue(object value, string typeName)
        {
            if (value == null)
            {
                return SC.DATA_NULL_VALUE;
            }

            return ToXmlText(value, typeName);
        }

        /// <summary>
        /// XML属性值转换为属性值(SC.DATA_NULL_VALUE转为null)
        /// </summary>
        /// <param name="value">XML属性值</param>
        /// <param name="typeName">类型名(如Int32)</param>
        /// <returns>属性值</returns>
        public static object TransXml2DataValue(string value, string typeName)
        {
            if (value == SC.DATA_NULL_VALUE)
            {
                return null;
            }

            return FromXmlText(value, typeName);
        }

        #endregion

        #region 内部转换

        /// <summary>
        /// 值转换为文本并按XML属性转义
        /// </summary>
        private static string ToXmlText(object value, string typeName)
        {
            string text;

            // Each branch picks a text form that parses back exactly. Bytes use Base64, dates use
            // the round-trip "o" format, which keeps their kind, floating values use "R", and
            // everything else uses the invariant culture.
            if (value is byte[])
            {
                text = Convert.ToBase64String((byte[])value);
            }
            else if (value is DateTime)
            {
                text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            else if (value is double || value is float)
            {
                text = ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            StringBuilder sb = new StringBuilder(text.Length);

            // For example, a<b & "c" becomes a&lt;b &amp; &quot;c&quot;.
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\'': sb.Append("&apos;"); break;
                    // Line breaks and tabs are written as character references because an XML
                    // parser turns raw ones inside attribute values into spaces.
                    case '\r': sb.Append("&#xD;"); break;
                    case '\n': sb.Append("&#xA;"); break;
                    case '\t': sb.Append("&#x9;"); break;
                    default: sb.Append(c); break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 文本按类型名(System命名空间下的类型)转换为值,未知类型返回原文本
        /// </summary>
        private static object FromXmlText(string value, string typeName)
        {
            // The name is looked up under System, so Int32 gives System.Int32 and Byte[] gives
            // byte[]. An unknown name returns the text unchanged.
            Type type = Type.GetType("System." + typeName);

            if (type == null || type == typeof(string))
            {
                return value;
            }

            try
            {
                if (type == typeof(byte[]))
                {
                    return Convert.FromBase64String(value);
                }
                if (type == typeof(DateTime))
                {
                    // RoundtripKind restores the Utc or Local kind that the "o" format wrote.
                    return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }
                // Guid and TimeSpan are parsed directly because Convert.ChangeType cannot turn a
                // string into these types.
                if (type == typeof(Guid))
                {
                    return new Guid(value);
                }
                if (type == typeof(TimeSpan))
                {
                    return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
                }

                // For example, "12" with Int32 gives 12, while "abc" with Int32 fails and surfaces
                // as a TransErrorException holding the text and the type name.
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw new TransErrorException(value, typeName);
            }
        }

        #endregion
    }
}
