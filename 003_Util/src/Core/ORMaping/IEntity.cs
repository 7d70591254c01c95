/*
 * Entity contract that adds table names to the persistence members of IPersistent.
 */
using BrireRa.Core.ORMaping.Persistent;

namespace BrireRa.Core.ORMaping
{
    /// <summary>
    /// 实体接口
    /// </summary>
    public interface IEntity : IPersistent
    {
        //获取对应表的名称
        string TableName { get; }
        string TableCnName { get; }
    }
}
