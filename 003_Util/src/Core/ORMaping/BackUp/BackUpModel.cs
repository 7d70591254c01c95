using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Core.ORMaping.BackUp
{
    /// <summary>
    /// 备份模式
    /// </summary>
    [Dict("备份模式")]
    public enum BackUpModel
    {
        /// <summary>
        /// 序列化文本
        /// </summary>
        /// <remarks>
        /// 比较适合于支持系列化的实体类型
        /// </remarks>
        [DictEntry("序列化文本")]
        SerializeText = 1,

        /// <summary>
        /// 实体行类型
        /// </summary>
        /// <remarks>
        /// 将实体里每列的值保存为一行数据，方便备份等需求
        /// </remarks>
        [DictEntry("实体行")]
        EntityRow = 2
    }
}
