/*
 * Holds one table column's metadata as plain get/set properties with no checks. MySqlSchema fills
 * one instance per column it reads and later reads it back to write a column definition. The
 * string constants spell out each property's name.
 */
namespace BrireRa.DataBase.Schema
{
    /// <summary>
    /// 列结构
    /// </summary>
    public class ColumnSchema
    {
        /// <summary>
        /// Each constant equals the name of the property it pairs with, for example PROPERTRY_TYPE
        /// is "PropertryType", so a property can be named by a constant instead of a literal.
        /// </summary>
        public const string COLUMN_NAME = "ColumnName";
        public const string DATA_TYPE = "DataType";
        public const string PROPERTRY_TYPE = "PropertryType";
        public const string MAX_LENGTH = "MaxLength";
        public const string PRECISION = "Precision";
        public const string SCALE = "Scale";
        public const string PRIMARY_KEY = "PrimaryKey";
        public const string ALLOW_DB_NULL = "AllowDBNull";
        public const string DEFAULT_VALUE = "DefaultValue";
        public const string AUTO_INCREMENT = "AutoIncrement";
        public const string UNIQUE="Unique";

        private string m_ColumnNameValue;
        private string m_DataTypeValue;
        /// <summary>
        /// Holds the DataType text of the provider's type table for this column's type. MySqlSchema
        /// compares it with "System.String" to decide whether to quote the default value.
        /// </summary>
        private string m_PropertryType;
        /// <summary>
        /// Zero when the column reports no length; MySqlSchema caps reported lengths at
        /// int.MaxValue.
        /// </summary>
        private int m_MaxLengthValue;
        /// <summary>
        /// Precision and Scale are written as (Precision,Scale) only for decimal columns in
        /// MySqlSchema's DDL, and are zero for non-numeric columns.
        /// </summary>
        private int m_PrecisionValue;
        private int m_ScaleValue;
        private bool m_PrimaryKey;
        private bool m_AllowDBNullValue;
        /// <summary>
        /// An object rather than a string because the reader can store the raw cell, which is
        /// DBNull.Value when the column has no default.
        /// </summary>
        private object m_DefaultValue;
        private bool m_AutoIncrement;
        /// <summary>
        /// MySqlSchema sets this only when the column is not also marked as the primary key.
        /// </summary>
        private bool m_Unique;

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get { return m_ColumnNameValue; }
            set { m_ColumnNameValue = value; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            get { return m_DataTypeValue; }
            set { m_DataTypeValue = value; }
        }

        /// <summary>
        /// 属性类型
        /// </summary>
        public string PropertryType
        {
            get { return m_PropertryType; }
            set { m_PropertryType = value; }
        }

        /// <summary>
        /// 一般类型最大长度
        /// </summary>
        public int MaxLength
        {
            get { return m_MaxLengthValue; }
            set { m_MaxLengthValue = value; }
        }

        /// <summary>
        /// Decimal类型的精度
        /// </summary>
        public int Precision
        {
            get { return m_PrecisionValue; }
            set { m_PrecisionValue = value; }
        }

        /// <summary>
        /// Decimal类型的位标度
        /// </summary>
        public int Scale
        {
            get { return m_ScaleValue; }
            set { m_ScaleValue = value; }
        }

        /// <summary>
        /// 主键
        /// </summary>
        public bool PrimaryKey
        {
            get { return m_PrimaryKey; }
            set { m_PrimaryKey = value; }
        }

        /// <summary>
        /// 允许空
        /// </summary>
        public bool AllowDBNull
        {
            get { return m_AllowDBNullValue; }
            set { m_AllowDBNullValue = value; }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public object DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        /// <summary>
        /// 是否自增
        /// </summary>
        public bool AutoIncrement
        {
            get { return m_AutoIncrement; }
            set { m_AutoIncrement = value; }
        }


        /// <summary>
        /// 是否唯一
        /// </summary>
        public bool Unique
        {
            get { return m_Unique; }
            set { m_Unique = value; }
        }
    }
}
