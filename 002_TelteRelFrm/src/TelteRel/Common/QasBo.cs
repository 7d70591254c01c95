/*
 * Wraps a QasDao, runs SQL text through it and hands back a row count, a single value, a DataSet
 * or a DataTable. The same dao is passed to the BaseBo constructor and also kept in a private
 * field. Every query method reads the dao through a guarded property, so a QasBo built with a null
 * dao fails only when a method is first called. StartsWith is a separate text helper that tests
 * whether SQL text begins with a given keyword.
 */
using System;
using System.Data;
using BrireRa.Core.MineTo;

namespace TelteRel.Common
{
    /// <summary>
    /// 业务类
    /// </summary>
    public class QasBo
        : BaseBo
    {
        /// <summary>
        /// Set only by the constructor; it may be null, and the QasDao property checks for that on
        /// each use.
        /// </summary>
        private QasDao m_QasDao = null;

        public QasBo(QasDao qasDao)
            : base(qasDao)
        {
            this.m_QasDao = qasDao;
        }

        /// <summary>
        /// Every query method goes through this getter, so a null dao surfaces here as
        /// DaoNullException carrying this type's full name rather than as a NullReferenceException.
        /// </summary>
        private QasDao QasDao
        {
            get
            {
                if (this.m_QasDao == null)
                {
                    throw new BrireRa.Exce.DaoNullException(this.GetType().FullName);
                }

                return this.m_QasDao;
            }
        }

        /// <summary>
        /// 以实例执行命令并返回受影响的行数
        /// </summary>
        /// <param name="cmdText">命令内容</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText) {
            return this.QasDao.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// 执行查询，并返回查询所返回的结果集中第一行的第一列。所有其他的列和行将被忽略
        /// </summary>
        /// <param name="cmdText">命令内容</param>
        /// <returns>结果集中第一行的第一列</returns>
        public object ExecuteScalar(string cmdText) {
            return this.QasDao.ExecuteScalar(cmdText);
        }

        /// <summary>
        /// 以Sql模式查询DataSet对象
        /// </summary>
        /// <param name="cmdText">Sql语句</param>
        /// <returns>DataSet对象</returns>
        public DataSet QueryDataSet(string cmdText) {
            return this.QasDao.QueryDataSet(cmdText);
        }

        /// <summary>
        /// 以Sql模式查询DataTable对象
        /// </summary>
        /// <param name="cmdText">Sql语句</param>
        /// <returns>DataTable对象</returns>
        public DataTable QueryDataTable(string cmdText) {
            return this.QasDao.QueryDataTable(cmdText);
        }

        /// <summary>
        /// 判定字符串是否由指定关键字开始
        /// </summary>
        /// <param name="cmdText">非""或非null字符串</param>
        /// <param name="keyWord">非""或非null关键字</param>
        /// <returns>是否以指定关键字开始</returns>
        /// <remarks>字符串以@" "或@"\r\n"开始</remarks>
        public bool StartsWith(string cmdText, string keyWord) {
            // A null or empty text or keyword falls through to false.
            if (!(string.IsNullOrEmpty(cmdText) || string.IsNullOrEmpty(keyWord))) {
                // The keyword must be followed by a space, either at the very start or right after
                // one leading "\r\n", compared ordinally ignoring case. Example: "select * from t"
                // with "SELECT" gives true, while "SELECT\r\n*" or " select x" gives false.
                if (cmdText.StartsWith(keyWord + " ", StringComparison.OrdinalIgnoreCase) || cmdText.StartsWith("\r\n" + keyWord + " ", StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            
            return false;
        }
    }
}
