using System.Data;

namespace BrireRa.Core.ORMaping
{
    /// <summary>
    /// 并发接口
    /// </summary>
    public interface IConcurrent
    {
        /// <summary>
        /// 自动事务
        /// </summary>
        /// <remarks>
        /// 如定义事务执行的列，则强制性读入操作将在事务范围内，
        /// 此时执行接口IDataAccess读取数据库的Eo实体定义的方法时，
        /// 如不设置可能会导致死锁;
        /// 另外列强制性执行的列集合中如果有非定义的列将会被
        /// 无视掉，组成Where条件的列如用到强制执行的列亦然。
        /// </remarks>
        bool AutoTransaction { get; }

        /// <summary>
        /// 乐观并发策略
        /// </summary>
        /// <remarks>
        /// 由三个枚举组成:Add,Error,None
        /// Add:增加新行，将值合并
        /// Error:如发生并发错误，则触发异常
        /// None:无任何异常触发机制
        /// </remarks>
        ConflictOption OptimismConcurrent { get; }
    }
}
