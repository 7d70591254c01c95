/*
 * Loads the database environments from configuration once, on first use. After that it serves the
 * main environment, or one environment by name. Every lookup first goes through InitDbEnvPool
 * under a lock.
 */
using System.Collections.Generic;
using BrireRa.DataBase.Env;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 缓存类:保存配置文件中的数据库环境(只加载一次)
    /// </summary>
    public static class Cache
    {
        private static readonly object m_Lock = new object();

        private static Dictionary<string, DbEnv> m_DbEnvPool;

        private static DbEnv m_MainDbEnv;

        /// <summary>
        /// 获取主数据库环境
        /// </summary>
        /// <returns>主数据库环境</returns>
        public static DbEnv GetMainDbEnvFromPool()
        {
            InitDbEnvPool();
            return m_MainDbEnv;
        }

        /// <summary>
        /// 按配置的数据库名获取数据库环境
        /// </summary>
        /// <param name="dbName">数据库名</param>
        /// <returns>数据库环境,未配置时返回null</returns>
        public static DbEnv GetDbEnvFromPool(string dbName)
        {
            InitDbEnvPool();
            DbEnv dbEnv;
            // An unknown name leaves dbEnv null. A null name makes Dictionary throw
            // ArgumentNullException.
            m_DbEnvPool.TryGetValue(dbName, out dbEnv);
            return dbEnv;
        }

        /// <summary>
        /// 第一次使用时从配置文件加载数据库环境
        /// </summary>
        private static void InitDbEnvPool()
        {
            lock (m_Lock)
            {
                if (m_DbEnvPool == null)
                {
                    DbEnv mainDb;
                    Dictionary<string, DbEnv> dbEnvPool = DbCfgHelper.GetDbEnvList(out mainDb);
                    // The pool is assigned last, so the null check treats loading as done only
                    // once both values are set. If GetDbEnvList throws, the pool stays null and
                    // the next call tries again.
                    m_MainDbEnv = mainDb;
                    m_DbEnvPool = dbEnvPool;
                }
            }
        }
    }
}
