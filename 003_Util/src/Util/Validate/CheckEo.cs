/*
 * Checks an entity against the rules in the ColumnAttribute on each of its properties. It stops at
 * the first broken rule with a CheckInputException whose message names the column's Chinese name.
 * Properties without the attribute are ignored.
 */
using System;
using System.Reflection;
using BrireRa.Core.ORMaping;
using BrireRa.Exce;
using BrireRa.Util.Attri.TableAttri;

namespace BrireRa.Util.Validate
{
    /// <summary>
    /// 实体验证类（按列属性的规则验证）
    /// </summary>
    public static class CheckEo
    {
        /// <summary>
        /// 保存或更新前验证实体，不通过时抛出CheckInputException
        /// </summary>
        /// <param name="entity">实体</param>
        public static void SaveOrUpdateEoCheck(IEntity entity)
        {
            ColumnAttribute column;
            object value;
            // GetProperties returns properties in no guaranteed order, so which broken rule is
            // reported first can vary.
            foreach (PropertyInfo pro in entity.GetType().GetProperties())
            {
                // Inherited attributes also count, because the inherit argument is true.
                column = Attribute.GetCustomAttribute(pro, typeof(ColumnAttribute), true) as ColumnAttribute;
                if (column == null)
                {
                    continue;
                }

                value = pro.GetValue(entity, null);
                // An empty value fails when the column is not nullable or is marked NotNull.
                // Otherwise the empty value skips the length and range checks.
                if (CheckInput.IsNullOrEmpty(value))
                {
                    if (!column.IsNullable || column.ValidType == ValidType.NotNull)
                    {
                        throw new CheckInputException(column.ColumnCnName + "不能为空");
                    }
                    continue;
                }

                // Validation types other than IsString, NotNull and IsNumeric get no further
                // check.
                switch (column.ValidType)
                {
                    case ValidType.IsString:
                    case ValidType.NotNull:
                        // Length counts the characters of the value's text. With MinValue 2 and
                        // MaxValue 10, an 11-character value fails the maximum check.
                        int length = value.ToString().Length;
                        if (column.MinValue != null && length < Convert.ToInt32(column.MinValue))
                        {
                            throw new CheckInputException(column.ColumnCnName + "的长度不能小于" + column.MinValue);
                        }
                        if (column.MaxValue != null && length > Convert.ToInt32(column.MaxValue))
                        {
                            throw new CheckInputException(column.ColumnCnName + "的长度不能大于" + column.MaxValue);
                        }
                        break;
                    case ValidType.IsNumeric:
                        decimal number;
                        try
                        {
                            // Any conversion failure, including overflow, reports that the column
                            // must be a number.
                            number = Convert.ToDecimal(value);
                        }
                        catch (Exception)
                        {
                            throw new CheckInputException(column.ColumnCnName + "必须为数值");
                        }
                        if (column.MinValue != null && number < Convert.ToDecimal(column.MinValue))
                        {
                            throw new CheckInputException(column.ColumnCnName + "不能小于" + column.MinValue);
                        }
                        if (column.MaxValue != null && number > Convert.ToDecimal(column.MaxValue))
                        {
                            throw new CheckInputException(column.ColumnCnName + "不能大于" + column.MaxValue);
                        }
                        break;
                }
            }
        }
    }
}
