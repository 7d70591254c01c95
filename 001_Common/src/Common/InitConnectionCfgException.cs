/*
 * Raised by ConnectionCfgBo when the config path, root node or main database name is unusable.
 */
using BrireRa.Exce;

namespace XyConnCfg.Common
{
    /// <summary>
    /// 加载连接配置异常
    /// </summary>
    public class InitConnectionCfgException : XyDbException
    {
        public InitConnectionCfgException(string msg)
            : base(msg)
        { }
    }
}
