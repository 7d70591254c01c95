using System.Data;

namespace BrireRa.Core.ORMaping.BackUp
{
    /// <summary>
    /// 实体备份接口
    /// </summary>
    public interface IEntityBackUp
    {
        /// <summary>
        /// 获取备份方式
        /// </summary>
        BackUpModel BackUpModel { get; }

        /// <summary>
        /// 序列化文本类型
        /// </summary>
        string SerializeText { get; set; }

        /// <summary>
        /// 实体行类型
        /// </summary>
        DataRow EntityRow { get; set; }
    }   
}
