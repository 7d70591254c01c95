namespace BrireRa.DataBase.Schema
{
    /// <summary>
    /// 数据库索引
    /// </summary>
    public class IndexSchema
    {
        /// <summary>
        /// 索引名
        /// </summary>
        public string IndexName
        {
            get;
            set;
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName
        {
            // One column name per instance, with no null or empty check here.
            get;
            set;
        }

        /// <summary>
        /// 唯一性
        /// </summary>
        public bool Unique
        {
            get;
            set;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// 是否主键
        /// </summary>
        public bool PrimaryKey
        {
            // Kept separate from Unique; nothing here sets Unique when this is true.
            get;
            set;
        }
    }
}
