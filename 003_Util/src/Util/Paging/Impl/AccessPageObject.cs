/*
 * Paging for Access defers entirely to the base PageObject query and adds no behaviour of its own.
 */
using System.Data;
using BrireRa.DataBase.Env;

namespace BrireRa.Util.Paging.Impl
{
    public class AccessPageObject:PageObject
    {
        public override DataTable QueryDataTableByPage(string cmdText, int pageNo, int pageSize, out int pageCount, out int recordCount)
        {
            return base.QueryDataTableByPage(cmdText, pageNo, pageSize, out pageCount, out recordCount);
        }
    }
}
