/*
 * Plain holder for one connection entry: its database name, DataBaseType and connection string,
 * passed between ConnectionCfgBo and the main form.
 */
using BrireRa.DataBase.Env;

namespace XyConnCfg.Common
{
    /// <summary>
    /// 连接配置实体
    /// </summary>
    public class ConnectionCfg
    {
        private string _DbName;
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        private DataBaseType _DbType;
        public DataBaseType DbType
        {
            get { return _DbType; }
            set { _DbType = value; }
        }

        /// <summary>
        /// Holds decrypted text after LoadConnectionCfgs reads it, but must hold encrypted text
        /// when given to SaveConnectionCfg or UpdateConnectionCfg.
        /// </summary>
        private string _ConnString;
        public string ConnString
        {
            get { return _ConnString; }
            set { _ConnString = value; }
        }
    }
}
