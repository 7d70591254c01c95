/*
 * Holds one process-wide DbEnv in a static field. Callers must assign Value before reading it,
 * because the getter throws MainDbNullException while nothing is set.
 */
using BrireRa.DataBase.Env;
using BrireRa.Exce;

namespace TelteRel.Common
{
    /// <summary>
    /// XyQas对数据库连接
    /// </summary>
    public class QasDb
    {
        private static DbEnv m_Value = null;

        /// <summary>
        /// XyQas主库属性
        /// </summary>
        public static DbEnv Value
        {
            set
            {
                // Any assignment replaces the shared value for all readers, and assigning null
                // makes later reads throw again.
                m_Value = value;
            }
            get
            {
                if (m_Value == null)
                {
                    throw new MainDbNullException();
                }

                return m_Value;
            }
        }
    }
}
