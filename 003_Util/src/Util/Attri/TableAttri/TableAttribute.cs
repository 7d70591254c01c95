/*
 * Marks an entity class with its table name and a Chinese display name, both set by the
 * constructor and exposed read-only. AttributeUsage allows it only on classes and only once per
 * class, because AllowMultiple defaults to false. Inherited defaults to true, so derived classes
 * also see it through inheriting lookups.
 */
using System;

namespace BrireRa.Util.Attri.TableAttri
{
    /// <summary>
    /// 表属性（标注在实体类上）
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        #region 成员变量
        private string m_TableName;
        private string m_TableCnName;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="tableCnName">表中文名称</param>
        /// <param name="relationTypes">关联的类型</param>
        public TableAttribute(string tableName, string tableCnName, params Type[] relationTypes)
        {
            m_TableName = tableName;
            m_TableCnName = tableCnName;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取 表名
        /// </summary>
        public string TableName
        {
            get { return m_TableName; }
        }

        /// <summary>
        /// 获取 表中文名称
        /// </summary>
        public string TableCnName
        {
            get { return m_TableCnName; }
        }
        #endregion
    }
}
