/*
 * Runs a SQL query one page at a time. It first derives a count query from the command text to
 * compute the record and page totals, then fills a DataTable with only the requested page. A
 * command and a data adapter are taken from Db on first use and then cached in fields, so later
 * calls on the same instance reuse them with new command text. Db must be assigned before
 * querying.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using BrireRa.DataBase.Env;

namespace BrireRa.Util.Paging
{
    public class PageObject
    {
        private DbEnv m_Db;

        private DbCommand m_Command = null;
        private DbDataAdapter m_DataAdapter = null;

        /// <summary>
        /// 数据库操作对象
        /// </summary>
        public virtual DbEnv Db
        {
            get { return m_Db; }
            set { m_Db = value; }
        }

        /// <summary>
        /// 获取指定的对象
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        protected virtual DbCommand GetCommand(string cmdText)
        {
            if (m_Command == null)
            {
                // The command is obtained from Db once and reused. Each call overwrites its text
                // and passes it to RefreshTransaction.
                m_Command = this.Db.Command;
            }

            m_Command.CommandText = cmdText;

            this.Db.RefreshTransaction(m_Command);

            return m_Command;
        }

        /// <summary>
        /// 获取指定DataAdapter
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        protected virtual DbDataAdapter GetDataAdapter(string cmdText)
        {
            if (m_DataAdapter == null)
            {
                // The adapter is created on the first call and reused by later calls, with its
                // select text replaced each time.
                m_DataAdapter = this.Db.GetDataAdapter(cmdText, DataAdapterType.Select);
            }

            m_DataAdapter.SelectCommand.CommandText = cmdText;

            this.Db.RefreshTransaction(m_DataAdapter, DataAdapterType.Select);

            return m_DataAdapter;
        }

        /// <summary>
        /// 根据分页提取数据
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageCount"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public virtual DataTable QueryDataTableByPage(string cmdText,
            int pageNo,
            int pageSize,
            out int pageCount,
            out int recordCount)
        {
            // Only zero is rejected here for pageNo and pageSize. An empty command text is
            // rejected as well.
            if (string.IsNullOrEmpty(cmdText) || pageNo == 0 || pageSize == 0)
            {
                throw new InitPageObjectException("cmdText\\pageNo\\pageSize 属性不能为空");
            }

            /*获取记录总数*/

            string countSql = null;

            // Indexes found in the lower-cased copy are applied to the original text, so keywords
            // are matched case-insensitively.
            string cmdTextLower = cmdText.ToLower();

            int fromIndex = -1;

            //主查询的 from：跳过括号内子查询的 from 及含 from 的名称
            foreach (Match fromMatch in Regex.Matches(cmdTextLower, @"\bfrom\b"))
            {
                string beforeFrom = cmdTextLower.Substring(0, fromMatch.Index);

                // A from is taken as the main one only when the number of '(' before it equals the
                // number of ')'. In select (select max(x) from u) m from t, the first from has one
                // unclosed '(' and is skipped.
                if (beforeFrom.Split('(').Length == beforeFrom.Split(')').Length)
                {
                    fromIndex = fromMatch.Index;
                    break;
                }
            }

            int orderByIndex = cmdTextLower.IndexOf("order by");

            int distinctIndex = cmdTextLower.IndexOf("distinct");

            //去重或分组的查询按其结果行数计数(多列去重、分组不能只数第一列或第一组)
            bool isCountResultRows = distinctIndex >= 0 || cmdTextLower.IndexOf("group by") >= 0;

            if (isCountResultRows)
            {
                // Distinct or grouped queries are counted by wrapping them in a subquery. A
                // trailing order by is cut off first, so select distinct a from t order by a
                // becomes select count(*) from (select distinct a from t ) t.
                countSql = "select count(*) from (" + (orderByIndex > fromIndex ? cmdText.Substring(0, orderByIndex) : cmdText) + ") t";
            }
            else
            {

                countSql = "select count(*) ";
            }

            if (fromIndex >= 0 && !isCountResultRows)
            {
                if (orderByIndex > fromIndex)
                {
                    // Otherwise the text from the main from up to any order by is appended. For
                    // example, select a from t where x=1 order by a gives select count(*) from t
                    // where x=1.
                    countSql += cmdText.Substring(fromIndex, orderByIndex - fromIndex);
                }
                else
                {
                    countSql += cmdText.Substring(fromIndex);
                }
            }

            DbCommand countCommand = this.GetCommand(countSql);

            // One open connection serves both the count and the fill, and the finally block closes
            // it even when either step throws.
            this.Db.OpenConnect();

            try
            {
                object countResult = countCommand.ExecuteScalar();

                if (countResult == null)
                {
                    recordCount = 0;
                }
                else
                {
                    // The scalar is parsed as an int, so a count beyond the int range throws
                    // OverflowException.
                    recordCount = int.Parse(countResult.ToString());
                }

                /*获取页数目*/

                int fullPageCount = recordCount / pageSize;

                int remainder = recordCount % pageSize;

                //余数不为0，页数加1
                pageCount = fullPageCount + (remainder == 0 ? 0 : 1);

                /*根据分页提取数据*/

                DataTable dtReturn = new DataTable();

                DbDataAdapter adapter = this.GetDataAdapter(cmdText);

                // Fill skips the first (pageNo-1)*pageSize rows of the full result and keeps at
                // most pageSize rows. Page 3 of size 10 keeps rows 21 to 30, and a page past the
                // end gives an empty table.
                adapter.Fill((pageNo - 1) * pageSize, pageSize, dtReturn);

                return dtReturn;
            }
            finally
            {
                this.Db.CloseConnect();
            }
        }


    }
}
