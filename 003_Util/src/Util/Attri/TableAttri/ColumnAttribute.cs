using System;

namespace BrireRa.Util.Attri.TableAttri
{
    /// <summary>
    /// 列属性（标注在实体属性上）
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        #region 成员变量
        private string m_ColumnName;
        private string m_ColumnCnName;
        private object m_MinValue;
        private object m_MaxValue;
        private ValidType m_ValidType;
        private bool m_IsNullable = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法（不做验证）
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="columnCnName">列中文名称</param>
        /// <param name="relationTypes">关联的类型</param>
        public ColumnAttribute(string columnName, string columnCnName, params Type[] relationTypes)
        {
            m_ColumnName = columnName;
            m_ColumnCnName = columnCnName;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="columnCnName">列中文名称</param>
        /// <param name="minValue">最小值（长度或值，null为不限）</param>
        /// <param name="maxValue">最大值（长度或值，null为不限）</param>
        /// <param name="validType">验证类型</param>
        /// <param name="isNullable">可否为空</param>
        /// <param name="relationTypes">关联的类型</param>
        public ColumnAttribute(string columnName, string columnCnName, object minValue, object maxValue,
            ValidType validType, bool isNullable, params Type[] relationTypes)
            : this(columnName, columnCnName, relationTypes)
        {
            m_MinValue = minValue;
            m_MaxValue = maxValue;
            m_ValidType = validType;
            m_IsNullable = isNullable;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取 列名
        /// </summary>
        public string ColumnName
        {
            get { return m_ColumnName; }
        }

        /// <summary>
        /// 获取 列中文名称
        /// </summary>
        public string ColumnCnName
        {
            get { return m_ColumnCnName; }
        }

        /// <summary>
        /// 获取 最小值（长度或值，null为不限）
        /// </summary>
        public object MinValue
        {
            get { return m_MinValue; }
        }

        /// <summary>
        /// 获取 最大值（长度或值，null为不限）
        /// </summary>
        public object MaxValue
        {
            get { return m_MaxValue; }
        }

        /// <summary>
        /// 获取 验证类型
        /// </summary>
        public ValidType ValidType
        {
            get { return m_ValidType; }
        }

        /// <summary>
        /// 获取 可否为空
        /// </summary>
        public bool IsNullable
        {
            get { return m_IsNullable; }
        }
        #endregion
    }
}
