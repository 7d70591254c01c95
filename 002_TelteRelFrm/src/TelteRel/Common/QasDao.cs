/*
 * Ties the shared data-access base to one database environment: the Db override returns
 * QasDb.Value for every operation.
 */
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;

namespace TelteRel.Common
{
    /// <summary>
    /// XyQas数据访问对象
    /// </summary>
    public class QasDao : BaseDao
    {
        /// <summary>
        /// XyQas主库
        /// </summary>
        public override DbEnv Db
        {
            get
            {
                return QasDb.Value;
            }
        }
    }
}
