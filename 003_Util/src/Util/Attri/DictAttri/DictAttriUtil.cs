/*
 * Reads the Dict attribute from an enum type and pairs it with the DictEntry attributes of its
 * members. GetDictAttributes builds on GetDictAttribute and asks DictEntryAttriUtil for the
 * entries.
 */
using BrireRa.Exce;
using System;
using System.Reflection;
using System.Collections.Generic;
using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.Attri.DictAttri
{
    /// <summary>
    /// 枚举属性类
    /// </summary>
    public static class DictAttriUtil
    {
        /// <summary>
        /// 获得枚举类型属性
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static DictAttribute GetDictAttribute(Type enumType)
        {
            // Null and the static System.Nullable type are both rejected with
            // EnumTypeNullException.
            if (enumType == null ||
               enumType == typeof(Nullable))
            {
                throw new EnumTypeNullException();
            }

            object[] dictAttriObjs = enumType.GetCustomAttributes(typeof(DictAttribute), false);

            // Exactly one DictAttribute must be declared on the type itself (inherit is false);
            // zero or several give null.
            if (dictAttriObjs != null && dictAttriObjs.Length == 1)
            {
                DictAttribute dictAttri = dictAttriObjs[0] as DictAttribute;

                if (dictAttri != null)
                {
                    // DictName on the returned attribute is overwritten with the type's simple
                    // name.
                    dictAttri.DictName = enumType.Name;
                }

                return dictAttri;
            }

            return null;
        }

        /// <summary>
        /// 获得枚举项属性集合
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static Dictionary<DictAttribute, List<DictEntryAttribute>>
            GetDictAttributes(Type enumType)
        {
            if (enumType == null ||
                enumType == typeof(Nullable))
            {
                throw new EnumTypeNullException();
            }

            Dictionary<DictAttribute, List<DictEntryAttribute>> dictAttributes =
                new Dictionary<DictAttribute, List<DictEntryAttribute>>();

            DictAttribute dictAttri = GetDictAttribute(enumType);

            if (dictAttri != null)
            {
                List<DictEntryAttribute> entryAttris =
                    DictEntryAttriUtil.GetDictEntryAttributes(enumType);

                // The result holds a single key, the type's DictAttribute, mapped to its entry
                // attributes. A type without the attribute yields null instead of an empty
                // dictionary.
                dictAttributes[dictAttri] = entryAttris;
            }
            else
            {
                return null;
            }

            return dictAttributes;
        }

    }
}
