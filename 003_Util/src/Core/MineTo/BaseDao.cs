/*
 * Wraps a lazily obtained DbEnv with helpers that run a command text and return an affected-row
 * count, a single scalar, or a filled DataTable or DataSet. Every call goes through the Db
 * property. The first use pulls an environment from the cache, and later calls reuse it until the
 * setter replaces it or Dispose clears it. The typed ExecuteScalar2 methods all go through the
 * virtual ExecuteScalar and reject a result that CheckInput.IsNullOrEmpty flags. They turn a
 * failed conversion into TransErrorException carrying the raw value. Overriding ExecuteScalar or
 * Db in a subclass therefore changes every helper at once.
 */
using System;
using System.Data;

using BrireRa.DataBase.Env;
using BrireRa.Core.ORMaping;
using System.Data.Common;

namespace BrireRa.Core.MineTo
{
    /// <summary>
    /// 数据库操作基类，包含数据库操作的基本方法
    /// </summary>
    public class BaseDao : IDataAccess, IDisposable
    {
        /// <summary>
        /// 数据库操作
        /// </summary>
        private DbEnv m_Db;

        /// <summary>
        /// 数据库操作属性
        /// </summary>
        public virtual DbEnv Db
        {
            get
            {
                // The environment is fetched from the cache only while the field is null, so a
                // value set through the setter, or one fetched earlier, is reused on every later
                // access.
                if (m_Db == null)
                {
                    m_Db = BrireRa.Util.General.Cache.GetMainDbEnvFromPool();
                }
                return m_Db;
            }
            set
            {
                // Assigning null here makes the next read of Db fetch an environment from the
                // cache again.
                m_Db = value;
            }
        }

        #region IDataAccess 成员

        /// <summary>
        /// 返回受影响的行数
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行<paramref name="cmdText"/>受影响的行数</returns>
        public virtual int ExecuteNonQuery(string cmdText)
        {
            System.Data.Common.DbCommand dbComm = this.Db.Command;
            try
            {
                dbComm.CommandText = cmdText;
                // The connection is opened only after CommandText is set. The finally block
                // disposes the command and closes the connection even when execution throws, so a
                // failed statement leaves no connection open from this call.
                this.Db.OpenConnect();
                // Returns the provider's count of affected rows; for statements other than INSERT,
                // UPDATE and DELETE, ADO.NET providers usually report -1.
                return dbComm.ExecuteNonQuery();
            }
            finally
            {
                dbComm.Dispose();//释放资源
                this.Db.CloseConnect();
            }
        }

        /// <summary>
        /// 执行结果中的第一行第一列值
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行<paramref name="cmdText"/>结果中的第一行第一列值</returns>
        public virtual object ExecuteScalar(string cmdText)
        {
            // Same open, run, dispose and close order as ExecuteNonQuery. The provider returns
            // null for an empty result set and DBNull.Value for a database NULL, and the typed
            // helpers below receive either one.
            System.Data.Common.DbCommand dbComm = this.Db.Command;
            try
            {
                dbComm.CommandText = cmdText;
                this.Db.OpenConnect();
                return dbComm.ExecuteScalar();
            }
            finally
            {
                dbComm.Dispose();//释放资源
                this.Db.CloseConnect();
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.String"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public string ExecuteScalar2String(string cmdText)
        {
            // Concatenating with an empty string turns a null result into an empty string instead
            // of throwing, and otherwise uses the value's ToString, so 42 becomes "42".
            return ExecuteScalar(cmdText) + "";
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Int32"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public int ExecuteScalar2Int(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            // Guard shared by every typed helper: a result this check flags raises
            // FetchResultNullException before any parsing is attempted.
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // Parsing goes through the text form, so an int 7 or a long 7 both give 7. A
                // decimal 7.5 becomes "7.5", fails int.Parse and is rethrown as
                // TransErrorException.
                int result = int.Parse(obj.ToString());
                // obj is cleared only after a successful parse, so the catch block still receives
                // the original value to report.
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(int).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Decimal"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public decimal ExecuteScalar2Decimal(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // decimal.Parse here and DateTime.Parse below read the text with the current
                // culture, so the same stored value can parse differently, or fail, under another
                // culture setting.
                decimal result = decimal.Parse(obj.ToString());
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(decimal).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.DateTime"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public DateTime ExecuteScalar2DateTime(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                DateTime result = DateTime.Parse(obj.ToString());
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(DateTime).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Byte"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public byte ExecuteScalar2Byte(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // byte.Parse accepts only 0 through 255, so a stored 300 overflows and surfaces as
                // TransErrorException.
                byte result = byte.Parse(obj.ToString());
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(byte).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Byte"/>数组
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public byte[] ExecuteScalar2Bytes(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // There is no text conversion here. The raw object must already be a byte array,
                // otherwise the cast fails and is rethrown as TransErrorException.
                byte[] result = (byte[])obj;
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(byte[]).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Boolean"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public bool ExecuteScalar2Boolean(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding
                // whitespace. A numeric 1 from the database becomes "1" and fails.
                Boolean result = Boolean.Parse(obj.ToString());
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(bool).Name);
            }
        }

        /// <summary>
        /// 执行<paramref name="cmdText"/>结果中的第一行第一列值转换成<see cref="System.Char"/>
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回执行结果中的第一行第一列值</returns>
        public char ExecuteScalar2Char(string cmdText)
        {
            object obj = ExecuteScalar(cmdText);
            if (BrireRa.Util.Validate.CheckInput.IsNullOrEmpty(obj))
            {
                throw new BrireRa.Exce.FetchResultNullException();
            }
            try
            {
                // Char.Parse needs exactly one character, so "A" gives 'A' while "AB" fails.
                Char result = Char.Parse(obj.ToString());
                obj = null;
                return result;
            }
            catch (Exception)
            {
                throw new BrireRa.Exce.TransErrorException(obj, typeof(Char).Name);
            }
        }

        /// <summary>
        /// 返回连接数据库的<paramref name="cmdText"/>结果数据表
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回连接数据库的<paramref name="cmdText"/>结果数据表</returns>
        public virtual DataTable QueryDataTable(string cmdText)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            // Fill opens a closed connection itself and closes it again, so no OpenConnect call is
            // needed. The adapter is disposed after filling because the table does not depend on
            // it.
            System.Data.Common.DbDataAdapter dataAdp = this.Db.GetDataAdapter(cmdText, DataAdapterType.Select);
            dataAdp.Fill(dataTable);
            dataAdp.Dispose();
            return dataTable;
        }

        /// <summary>
        /// 获取<paramref name="cmdText"/>的数据适配器
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <param name="sudAdapter">数据至数据库的适配器</param>
        /// <returns>返回连接数据库的<paramref name="cmdText"/>结果数据表</returns>
        public virtual DataTable QueryDataTable(string cmdText, out System.Data.Common.DbDataAdapter sudAdapter)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            // Built with DataAdapterType.All and returned through the out parameter without being
            // disposed. The caller owns the adapter and must dispose it after using it with the
            // returned table.
            sudAdapter = this.Db.GetDataAdapter(cmdText, DataAdapterType.All);
            sudAdapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// 返回连接数据库的<paramref name="cmdText"/>结果数据集
        /// </summary>
        /// <param name="cmdText">SQL 语句或存储过程</param>
        /// <returns>返回连接数据库的<paramref name="cmdText"/>结果数据集</returns>
        public virtual DataSet QueryDataSet(string cmdText)
        {
            DataSet dataSet = new DataSet();
            System.Data.Common.DbDataAdapter dataAdp = this.Db.GetDataAdapter(cmdText, DataAdapterType.Select);
            // Filling a DataSet adds one table for each result set the command returns, so a batch
            // of two SELECT statements yields two tables.
            dataAdp.Fill(dataSet);
            dataAdp.Dispose();
            return dataSet;
        }

        #endregion

        #region IDisposable 成员

        public virtual void Dispose()
        {
            // Only the reference is dropped and the environment itself is not disposed here. A
            // later read of Db fetches one from the cache again.
            m_Db = null;
        }

        #endregion
    }
}
