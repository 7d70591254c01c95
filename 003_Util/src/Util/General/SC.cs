namespace BrireRa.Util.General
{
    /// <summary>
    /// 常量类
    /// </summary>
    public static class SC
    {
        /// <summary>
        /// 常用大写英文字母
        /// </summary>
        public const string UPPER_CASE = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// 常用小写英文字母
        /// </summary>
        public const string LOWER_CASE = "abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// 十个数字 0123456789
        /// </summary>
        public const string DIGITAL = "0123456789";
        /// <summary>
        /// 常用空格字符: 空格
        /// </summary>
        public const string BLANK_SPACE = " ";

        /// <summary>
        /// BrireRa 公司简写
        /// </summary>
        public const string BRIRERA = "BrireRa";

        /// <summary>
        /// 数据库空值
        /// </summary>
        public const string DB_NULL_VALUE = "DbNullValue";

        /// <summary>
        /// 数据存储类型的空值
        /// </summary>
        public const string DATA_NULL_VALUE = "DataNullValue";
    }
}
