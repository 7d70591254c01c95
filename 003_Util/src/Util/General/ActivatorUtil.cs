/*
 * Gets an object for a type. It reuses a public static field named exactly Instance when the type
 * has one, and otherwise calls the public parameterless constructor, which throws when there is
 * none.
 */
using System;
using System.Reflection;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 实例化工具类
    /// </summary>
    public static class ActivatorUtil
    {
        /// <summary>
        /// 获取类型的实例:存在公共静态字段Instance(如DbProviderFactory)时返回它,否则新建实例
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>实例</returns>
        public static object GetInstanceObject(Type type)
        {
            FieldInfo instanceField = type.GetField("Instance", BindingFlags.Public | BindingFlags.Static);

            if (instanceField != null)
            {
                return instanceField.GetValue(null);
            }

            return Activator.CreateInstance(type);
        }
    }
}
