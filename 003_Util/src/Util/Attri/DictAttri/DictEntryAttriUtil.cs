/*
 * Gathers the DictEntryAttribute on each member of an enum into one list. Each entry is filled
 * with its field name and integer value, so callers get the name, display name and value of every
 * entry together.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BrireRa.Util.Attri.DictAttri
{
    /// <summary>
    /// 枚举项属性类
    /// </summary>
    public static class DictEntryAttriUtil
    {
        /// <summary>
        /// 获得枚举项属性集合（名称、值取自枚举项）
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <returns>枚举项属性集合</returns>
        public static List<DictEntryAttribute> GetDictEntryAttributes(Type enumType)
        {
            // Members without the attribute are skipped, so an enum with no marked members yields
            // an empty list, not null.
            List<DictEntryAttribute> entries = new List<DictEntryAttribute>();
            DictEntryAttribute entry;
            // An enum's public static fields are exactly its members, so the instance value__
            // field is left out.
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                entry = Attribute.GetCustomAttribute(field, typeof(DictEntryAttribute), false) as DictEntryAttribute;
                if (entry != null)
                {
                    entry.EntryName = field.Name;
                    // Convert.ToInt32 throws OverflowException for a value that doesn't fit in
                    // int, such as a uint-based member equal to 4294967295.
                    entry.EntryValue = Convert.ToInt32(field.GetValue(null));
                    entries.Add(entry);
                }
            }
            return entries;
        }
    }
}
