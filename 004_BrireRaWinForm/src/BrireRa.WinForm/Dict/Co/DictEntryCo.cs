namespace BrireRa.WinForm.Dict.Co
{
    /// <summary>
    /// 字典项常量
    /// </summary>
    public class DictEntryCo
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TBL_DICT_ENTRY = "DICT_ENTRY";

        /// <summary>
        /// 表中文名
        /// </summary>
        public const string TBL_CN_DICT_ENTRY = "字典项表";

        /// <summary>
        /// 列名
        /// </summary>
        public const string COL_ID = "id";

        /// <summary>
        /// 列中文名
        /// </summary>
        public const string COL_CN_ID = "字典项主键";

        /// <summary>
        /// 列名
        /// </summary>
        public const string COL_DICT_ID = "dict_id";

        /// <summary>
        /// 列中文名
        /// </summary>
        public const string COL_CN_DICT_ID = "字典ID";

        /// <summary>
        /// 列名
        /// </summary>
        public const string COL_ENTRY_NAME = "entry_name";

        /// <summary>
        /// 列中文名
        /// </summary>
        public const string COL_CN_ENTRY_NAME = "名称";

        /// <summary>
        /// 列名
        /// </summary>
        public const string COL_ENTRY_CN_NAME = "entry_cn_name";

        /// <summary>
        /// 列中文名
        /// </summary>
        public const string COL_CN_ENTRY_CN_NAME = "中文名称";

        /// <summary>
        ///列名
        /// </summary>
        public const string COL_ENTRY_VALUE = "entry_value";

        /// <summary>
        /// 列中文名
        /// </summary>
        public const string COL_CN_ENTRY_VALUE = "枚举值";
    }
}
