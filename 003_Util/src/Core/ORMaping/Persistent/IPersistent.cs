/*
 * Read-only persistence state, plus methods that mark the object available or unavailable.
 */
namespace BrireRa.Core.ORMaping.Persistent
{
    /// <summary>
    /// 持久化接口
    /// </summary>
    public interface IPersistent
    {
        PersistentState State { get; }
        bool IsUnavailable { get; }
        void SetAvailable();
        void SetUnavailable();
    }
}
