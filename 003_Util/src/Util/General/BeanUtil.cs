/*
 * Copies values from one object to another by matching public property names through reflection.
 * The two types need not be related.
 */
using System;
using System.Reflection;
using BrireRa.Exce;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 对象之间复制工具类
    /// </summary>
    public static class BeanUtil
    {
        /// <summary>
        /// 复制来源对象的属性值到目标对象的同名属性
        /// </summary>
        /// <param name="source">来源对象</param>
        /// <param name="dest">目标对象</param>
        /// <param name="copyNull">来源属性值为null时是否也复制</param>
        /// <param name="throwOnError">复制出错时是否抛出异常(否则写入日志后继续)</param>
        public static void CopyObj2Obj(object source, object dest, bool copyNull, bool throwOnError)
        {
            // Both nulls are rejected before any property is touched, so nothing is ever copied in
            // part.
            if (source == null)
                throw new SourceNullException();
            if (dest == null)
                throw new DestNullException();

            Type destType = dest.GetType();

            foreach (PropertyInfo sourceProperty in source.GetType().GetProperties())
            {
                if (!sourceProperty.CanRead)
                {
                    continue;
                }

                PropertyInfo destProperty = destType.GetProperty(sourceProperty.Name);

                //目标对象有同名属性并且可以公开修改
                if (destProperty == null || destProperty.GetSetMethod() == null)
                {
                    continue;
                }

                try
                {
                    object value = sourceProperty.GetValue(source, null);

                    // When copyNull is false, a null source value leaves the destination's current
                    // value in place.
                    if (value != null || copyNull)
                    {
                        destProperty.SetValue(dest, value, null);
                    }
                }
                catch (Exception ex)
                {
                    // Failures such as a type mismatch in SetValue or a read of an indexed
                    // property throw inside the try. The bare throw keeps the original stack;
                    // otherwise the error is logged and the loop moves on to the next property.
                    if (throwOnError)
                    {
                        throw;
                    }
                    Logger.SaveLog(Logger.LogDefaultFolder, ex);
                }
            }
        }
    }
}
