using BrireRa.Util.Attri.DictAttri;

namespace BrireRa.Util.ProjCfg
{
    /// <summary>
    /// 配置文件类型
    /// </summary>
    [Dict("配置文件类型")]
    public enum ProjCfgSourceType
    {
        /// <summary>
        /// 本地文件
        /// </summary>
        [DictEntry("本地文件")]
        LocalFile=1,

        /// <summary>
        /// 远程网页
        /// </summary>
        [DictEntry("远程网页")]
        RemotePage=2
    }
}
