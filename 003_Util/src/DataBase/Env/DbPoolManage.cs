/*
 * Keeps a process-wide count of open connections for each connection string used by DbEnv
 * instances. CreateDb checks its input and can test the connection. It then registers the plain
 * connection string with a count of zero and stores the encrypted form in m_RealConnString.
 * DistributionDb builds copies that carry that encrypted form over. A static handler on
 * DbEnv.EvtConnectionStateChange decrypts the sender's string and raises or lowers the count for
 * the matching key as connections open and close. The Get methods read these counts.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BrireRa.Util.DECrypt;
using BrireRa.Util.General;

namespace BrireRa.DataBase.Env
{
    /// <summary>
    /// 数据库池操作管理类
    /// </summary>
    public class DbPoolManage
    {
        //key:连接字符串，value:分配次数
        private static Dictionary<string, int> m_DbPoolCache;
        /// <summary>
        /// Guards m_DbPoolCache in the event handler, in CreateDb and in the two count readers.
        /// </summary>
        private static Object m_LockState;          //锁

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static DbPoolManage()
        {
            m_DbPoolCache = new Dictionary<string, int>();
            m_LockState = new Object();

            // Subscribed once, when the class is first used; state changes raised through this
            // static event feed the counter.
            DbEnv.EvtConnectionStateChange += new StateChangeEventHandler(Db_ConnectionStateChange);
        }

        /// <summary>
        /// 连接状态改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Db_ConnectionStateChange(object sender, StateChangeEventArgs e)
        {
            lock (m_LockState)
            {
                DbEnv db = sender as DbEnv;

                // A sender that is not a DbEnv, or that has no encrypted string, is ignored.
                if (db != null && !String.IsNullOrEmpty(db.m_RealConnString))
                {
                    string srvValue = String.Empty;

                    try
                    {
                        srvValue = Des3Crypt.Decrypt(db.m_RealConnString, SC.BRIRERA);
                    }
                    catch (Exception exp)
                    {
                        // The failure is rethrown as XyLogicException, and the lock is released as
                        // the exception leaves the handler.
                        throw new Exce.XyLogicException("解密出现错误:" + exp.Message);
                    }

                    // Only strings added by CreateDb are counted, and the decrypted value must
                    // equal the key exactly.
                    if (m_DbPoolCache.ContainsKey(srvValue))
                    {
                        //打开操作
                        if (e.OriginalState != ConnectionState.Open && e.CurrentState == ConnectionState.Open)
                        {
                            // Example: two copies from DistributionDb that both open raise the
                            // count from 0 to 2.
                            m_DbPoolCache[srvValue]++;
                        }
                        //关闭操作
                        else
                            if (e.OriginalState == ConnectionState.Open && e.CurrentState != ConnectionState.Open)
                            {
                                // The count never drops below zero, so a close with no counted
                                // open leaves it at 0.
                                if(m_DbPoolCache[srvValue] >= 1)
                                    m_DbPoolCache[srvValue]--;
                            }
                    }
                }            
            }
        }

        /// <summary>
        /// 创建数据库操作类
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connString">连接字符串</param>
        /// <param name="needConnect">是否需要检查数据库连接</param>
        /// <returns></returns>
        public static DbEnv CreateDb(DataBaseType dbType, string connString,bool needConnect)
        {
            //验证：是否已经定义处理的数据库类型
            if (dbType == DataBaseType.None)
                throw new Exce.DataBaseNullException();
            //验证：是否已经定义连接数据库的字符串
            if (String.IsNullOrEmpty(connString))
                throw new Exce.ConnStringNullException();

            //转换合法的数据库操作类
            DbEnv db = new DbEnv(dbType, connString);

            //测锁数据库连接
            if(needConnect)
            {
                // This test open and close run before the string is registered below and before
                // m_RealConnString is set.
                db.OpenConnect();
                db.CloseConnect();
            }

            lock (m_LockState)
            {
                // A repeated connection string keeps its existing count rather than being reset to
                // 0.
                if (!m_DbPoolCache.ContainsKey(connString))
                    m_DbPoolCache.Add(connString, 0);    //默认分配次数是：0次
            }

            // Stored encrypted; the handler and DistributionDb decrypt it with the same SC.BRIRERA
            // argument.
            db.m_RealConnString = Des3Crypt.Encrypt(connString, SC.BRIRERA);

            return db;
        }

        /// <summary>
        /// 分配数据库
        /// </summary>
        /// <param name="originalDb">原始数据库操作类</param>
        /// <returns></returns>
        public static DbEnv DistributionDb(DbEnv originalDb)
        {
            if (originalDb != null)
            {
                string srvConn = originalDb.m_RealConnString;
                
                // Builds a fresh DbEnv from the decrypted string, reusing the original's database
                // type and provider factory.
                DbEnv dbEnv = new DbEnv(originalDb.DbType, 
                    Des3Crypt.Decrypt(srvConn, SC.BRIRERA), originalDb.ProviderFactory);

                // Copying the encrypted string lets the handler count this copy under the same key
                // as the original.
                dbEnv.m_RealConnString = srvConn;

                return dbEnv;
            }

            // Null input yields null rather than an exception.
            return null;
        }

        /// <summary>
        /// 获取数据库池缓存个数
        /// </summary>
        /// <returns></returns>
        public static int GetDbPoolCount()
        {
            // Number of distinct registered connection strings, not the number of open
            // connections.
            return m_DbPoolCache.Count;
        }

        /// <summary>
        /// 获取指定连接字符串剩余的可分配数据库个数
        /// </summary>
        /// <param name="connString">要获取的连接字符串</param>
        /// <returns></returns>
        public static int GetDistributionDbCount(string connString)
        {
            lock (m_LockState)
            {
                // Null, empty or unregistered strings fall through to 0; the key is the plain
                // string that was passed to CreateDb.
                if(!String.IsNullOrEmpty(connString) && m_DbPoolCache.ContainsKey(connString))
                    return m_DbPoolCache[connString];
            }
            
            return 0;
        }

        /// <summary>
        /// 获取所有连接数据库剩余的可分配数据库个数
        /// </summary>
        /// <returns></returns>
        public static int GetAllDistributionDbCount()
        {
            int total = 0;

            lock (m_LockState)
            {
                // Example: counts of 2 and 1 for two strings give a total of 3.
                foreach (int v in m_DbPoolCache.Values)
                {
                        total = total + v;
                }
            }

            return total;
        }
    }
}
