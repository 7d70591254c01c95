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
            if (enumType == null ||
               enumType == typeof(Nullable))
            {
                throw new EnumTypeNullException();
            }

            object[] descriptionAttriObj = enumType.GetCustomAttributes(typeof(DictAttribute), false);

            if (descriptionAttriObj != null && descriptionAttriObj.Length == 1)
            {
                DictAttribute descriptionAttri = descriptionAttriObj[0] as DictAttribute;

                if (descriptionAttri != null)
                {
                    descriptionAttri.DictName = enumType.Name;
                }

                return descriptionAttri;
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

            Dictionary<DictAttribute, List<DictEntryAttribute>> ddDicDict =
                new Dictionary<DictAttribute, List<DictEntryAttribute>>();

            DictAttribute dictAttri = GetDictAttribute(enumType);

            if (dictAttri != null)
            {
                List<DictEntryAttribute> ldEnEntryAttri =
                    DictEntryAttriUtil.GetDictEntryAttributes(enumType);

                ddDicDict[dictAttri] = ldEnEntryAttri;
            }
            else
            {
                return null;
            }

            return ddDicDict;
        }

    }
}
