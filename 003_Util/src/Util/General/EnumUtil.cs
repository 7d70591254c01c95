/*
 * Thin wrappers over Enum.Parse and Enum.GetNames; parsing is case-sensitive and throws
 * ArgumentException for an unknown name.
 */
using System;

namespace BrireRa.Util.General
{
    public class EnumUtil
    {
        public static T GetEnumValue<T>(string enumName)
        {
            return (T)Enum.Parse(typeof(T), enumName, false);
        }

        public static object GetEnumValue(Type enumType, string enumName)
        {
            return Enum.Parse(enumType, enumName, false);
        }

        /// <summary>
        /// The unboxing cast works only for enums whose underlying type is int; any other type
        /// throws InvalidCastException.
        /// </summary>
        public static int GetEnumValue2Int(Type enumType, string enumName)
        {
            return (int)Enum.Parse(enumType, enumName, false);
        }

        public static string[] GetEnumNames(Type enumType)
        { 
            return Enum.GetNames(enumType); 
        }
    }
}
