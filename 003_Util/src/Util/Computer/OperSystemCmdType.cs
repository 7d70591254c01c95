using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.Computer
{
    /// <summary>
    /// 操作系统命令类型
    /// </summary>
    [Dict("/// 操作系统命令类型")]
    public enum OperSystemCmdType
    {
        /// <summary>
        /// 注销
        /// </summary>
        [DictEntry("注销")]
        LogOff=0,

        /// <summary>
        /// 关闭操作系统和电源
        /// </summary>
        [DictEntry("关闭操作系统和电源")]
        PowerOff=8,

        /// <summary>
        /// 关闭系统然后重启
        /// </summary>
        [DictEntry("关闭系统然后重启")]
        Reboot=2,

        /// <summary>
        /// 关闭系统，等待合适的时刻关闭电源
        /// </summary>
        [DictEntry("关闭系统，等待合适的时刻关闭电源")]
        ShutDown=1,

        /// <summary>
        /// 挂起
        /// </summary>
        [DictEntry("挂起")]
        Suspend = -1,

        /// <summary>
        /// 休眠
        /// </summary>
        [DictEntry("休眠")]
        Hibernate = -2
    }
}
