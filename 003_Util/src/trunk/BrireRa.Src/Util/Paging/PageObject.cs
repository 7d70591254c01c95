using System;
using System.Data;
using System.Data.Common;
using System.Text;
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
            if (string.IsNullOrEmpty(cmdText) || pageNo == 0 || pageSize == 0)
            {
                throw new InitPageObjectException("cmdText\\pageNo\\pageSize 属性不能为空");
            }

            /*获取记录总数*/

            string countSql = null;

            string cmdTextLower = cmdText.ToLower();

            int fromIndex = cmdTextLower.IndexOf("from");

            int orderByIndex = cmdTextLower.IndexOf("order by");

            int distincIndex = cmdTextLower.IndexOf("distinct");

            if (distincIndex >= 0)
            {
                StringBuilder sb = new StringBuilder();

                bool isSeperate = false;

                for (int i = distincIndex + "distinct".Length; i < cmdText.Length; i++)
                {
                    if (isSeperate &&
                        !(!" ".Equals(cmdText[i].ToString()) &&
                        !",".Equals(cmdText[i].ToString())))
                    {
                        break;
                    }

                    if (!" ".Equals(cmdText[i].ToString()))
                    {
                        isSeperate = true;
                    }

                    sb.Append(cmdText[i]);
                }

                countSql = "select count(distinct " + sb.ToString() + ") ";
            }
            else
            {

                countSql = "select count(*) ";
            }

            if (fromIndex >= 0)
            {
                if (orderByIndex > fromIndex)
                {
                    countSql += cmdText.Substring(fromIndex, orderByIndex - fromIndex);
                }
                else
                {
                    countSql += cmdText.Substring(fromIndex);
                }
            }

            DbCommand countCommand = this.GetCommand(countSql);

            this.Db.OpenConnect();

            object countResult = countCommand.ExecuteScalar();

            if (countResult == null)
            {
                recordCount = 0;
            }
            else
            {
                recordCount = int.Parse(countResult.ToString());
            }

            /*获取页数目*/

            int pageCountTable = recordCount / pageSize;

            int yushu = recordCount % pageSize;

            //余数不为0，页数加1
            pageCount = pageCountTable + (yushu == 0 ? 0 : 1);

            /*根据分页提取数据*/

            DataTable dtReturn = new DataTable();

            DbDataAdapter adapter = this.GetDataAdapter(cmdText);

            adapter.Fill((pageNo - 1) * pageSize, pageSize, dtReturn);

            this.Db.CloseConnect();

            return dtReturn;
        }


    }
}
