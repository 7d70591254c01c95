using System;

namespace BrireRa.Util.General
{
    public class EnumUtil
    {
        public static T GetEnumValue<T>(string enumName)
        {
            T value = (T)Enum.Parse(typeof(T), enumName, false);
            return value;
        }

        public static object GetEnumValue(Type enumType, string enumName)
        {
            object value = Enum.Parse(enumType, enumName, false);
            return value;
        }

        public static int GetEnumValue2Int(Type enumType, string enumName)
        {
            object value = Enum.Parse(enumType, enumName, false);
            return (int)value;
        }

        public static string[] GetEnumNames(Type enumType)
        { 
            return Enum.GetNames(enumType); 
        }
    }
}
