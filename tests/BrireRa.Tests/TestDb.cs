/*
 * Points the library at the test database and runs SQL and configuration changes against it. Use
 * rewrites the main database's encrypted connection string in the in-memory configuration once per
 * process, then returns the main DbEnv from Cache; Exec builds on it. WithConfig swaps the
 * program-directory configuration file for an edited copy while a body runs, then restores the
 * original bytes.
 */
using System;
using System.IO;
using System.Xml;
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Env;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;

namespace BrireRa.Tests
{
    /// <summary>
    /// 测试数据库：连接串取环境变量 BRIRERA_TEST_CONN，缺省为本机 MariaDB 的 brirera 库
    /// </summary>
    public static class TestDb
    {
        /// <summary>
        /// Taken from the environment variable when it is set; otherwise the built-in local default
        /// is used.
        /// </summary>
        public static readonly string ConnString = Environment.GetEnvironmentVariable("BRIRERA_TEST_CONN")
            ?? "Server=localhost;Port=3306;Database=brirera;Uid=brirera;Pwd=brirera;";

        /// <summary>
        /// Set once the configuration has been rewritten, so later calls skip the rewrite.
        /// </summary>
        private static bool m_Used;

        /// <summary>
        /// 让库使用测试连接串(改写配置中主库的加密连接串，须在 Cache 第一次使用前)，返回主库环境
        /// </summary>
        public static DbEnv Use()
        {
            // The lock makes the check and the rewrite one step, so concurrent first calls rewrite
            // the configuration only once.
            lock (typeof(TestDb))
            {
                if (!m_Used)
                {
                    XmlElement cfgs = (XmlElement)DbCfgHelper.ProjectCfgDocument.GetElementsByTagName("ConnectionCfgs")[0];
                    foreach (XmlElement cfg in cfgs.GetElementsByTagName("ConnectionCfg"))
                    {
                        if (cfg.GetAttribute("DbName") == cfgs.GetAttribute("MainDbName"))
                        {
                            // Only the in-memory XML document is changed; the configuration file
                            // on disk is left untouched.
                            cfg.SetAttribute("ConnString", Des3Crypt.Encrypt(ConnString, SC.BRIRERA));
                        }
                    }
                    m_Used = true;
                }
            }
            return Cache.GetMainDbEnvFromPool();
        }

        /// <summary>
        /// 在改写过的程序目录配置文件(ProjectConfig.xycfg 中 find 换成 replace)下运行 body，之后复原
        /// </summary>
        public static void WithConfig(string find, string replace, Action body)
        {
            // The original bytes are written back in finally, so the file comes back exactly as it
            // was even when the body throws.
            string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig.xycfg");
            byte[] old = File.ReadAllBytes(cfg);
            try
            {
                File.WriteAllText(cfg, File.ReadAllText(cfg).Replace(find, replace));
                body();
            }
            finally
            {
                File.WriteAllBytes(cfg, old);
            }
        }

        /// <summary>
        /// 在主库上逐条执行 SQL(建、删 T_TEST_ 临时表)
        /// </summary>
        public static void Exec(params string[] sqls)
        {
            // All statements share one dao and run in order; an exception stops the remaining
            // statements and propagates to the caller.
            BaseDao dao = new BaseDao { Db = Use() };
            foreach (string sql in sqls)
            {
                dao.ExecuteNonQuery(sql);
            }
        }
    }
}
