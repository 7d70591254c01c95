/*
 * Holds the one connection environment used by the dictionary DAOs and resolves it lazily on first
 * read.
 */
using System.Data.Common;
using BrireRa.DataBase.Env;
using BrireRa.Util.General;

namespace BrireRa.WinForm.Dict.Db
{
    /// <summary>
    /// 数据访问工具类
    ///
    /// 简介：
    /// 添加不同应用的数据库连接池，配置应用数据连接池优先于主数据连接池
    ///
    /// 使用说明：
    /// 在配置文件中添加属性为"XyConnConfig"的section('/'后面的为节点key)，添加绑定类
    /// 添加节点对需要的*.dll将其增加到PublishDir中
    /// 指定的数据连接池会先被查找，存在查找的连接池则返回，否则返回主连接池
    /// </summary>
    public static class DictDb
    {
        /// <summary>
        /// dictdb
        /// </summary>
        private static DbEnv m_DictDb = null;

        /// <summary>
        /// DictDbEnv
        /// </summary>
        public static DbEnv Value
        {
            get
            {
                // Resolution runs only while the field is null: the pool named DictDb is tried
                // first, then the main pool; assigning null through the setter makes the next read
                // resolve again.
                if (m_DictDb == null)
                {
                    m_DictDb = Cache.GetDbEnvFromPool("DictDb");
                    if (m_DictDb == null)
                    {
                        m_DictDb = Cache.GetMainDbEnvFromPool();
                    }
                }
                return DictDb.m_DictDb;
            }
            set
            {
                DictDb.m_DictDb = value;
            }
        }
    }

}
