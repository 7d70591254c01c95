/*
 * Business classes for dictionaries and their entries. Each class takes a typed DAO in its
 * constructor, hands it to BaseBo, keeps its own typed reference, and reaches that reference
 * through a private property that throws DaoNullException while it is null. Most public methods
 * simply forward to that DAO. DictBo adds two methods of its own: BuildEnumString renders
 * dictionary entries as C# enum source text, and CheckExistDictName turns the row count of a name
 * query into a yes, no or error answer.
 */
using System.Data;
using System.Text;
using BrireRa.Util.Filter;
using BrireRa.Util.General;
using BrireRa.WinForm.Dict.Dao;
using BrireRa.WinForm.Dict.Eo;

namespace BrireRa.WinForm.Dict.Bo
{
    /// <summary>
    /// 字典项管理的业务层
    /// </summary>
    public class DictEntryBo : BrireRa.Core.MineTo.BaseBo<DictEntryEo>
    {
        /// <summary>
        /// A typed copy of the DAO passed to the base, kept so that entry-specific DAO methods can
        /// be called without casting.
        /// </summary>
        private DictEntryDao m_DictEntryDao = null;
        public DictEntryBo(DictEntryDao dao)
            : base(dao)
        {
            m_DictEntryDao = dao;
        }

        /// <summary>
        /// A null DAO is not rejected in the constructor. It surfaces as DaoNullException, carrying
        /// this runtime type name, on the first call that goes through this property.
        /// </summary>
        private DictEntryDao DictEntryDao
        {
            get
            {
                if (m_DictEntryDao == null)
                {
                    throw new BrireRa.Exce.DaoNullException(this.GetType().FullName);

                }
                return m_DictEntryDao;
            }
        }

        /// <summary>
        /// 根据字典id加载字典项对象集合
        /// </summary>
        /// <param name="dictId"></param>
        /// <returns></returns>
        public Core.MineTo.EoList<DictEntryEo> LoadDictEntriesByDictId(string dictId)
        {
            return DictEntryDao.LoadDictEntriesByDictId(dictId);
        }

        /// <summary>
        /// 根据字典id删除字典项
        /// </summary>
        /// <param name="dictId"></param>
        public void DeleteDictEntryByDictId(string dictId)
        {
            DictEntryDao.DeleteDictEntryByDictId(dictId);
        }


        /// <summary>
        /// 根据字典Id查询字典项列表
        /// </summary>
        /// <param name="dictId"></param>
        /// <returns></returns>
        public DataTable QueryByDictId(string dictId)
        {
            return DictEntryDao.QueryByDictId(dictId);
        }

    }
    /// <summary>
    /// 字典管理的业务代码
    /// </summary>
    public class DictBo : BrireRa.Core.MineTo.BaseBo<DictEo>
    {
        /// <summary>
        /// A typed copy of the DAO passed to the base, kept so that DictDao-specific methods can be
        /// called without casting.
        /// </summary>
        private DictDao m_DictDao = null;
        public DictBo(DictDao dao)
            : base(dao)
        {
            m_DictDao = dao;
        }

        private DictDao DictDao
        {
            get
            {
                if (m_DictDao == null)
                {
                    throw new BrireRa.Exce.DaoNullException(this.GetType().FullName);

                }
                return m_DictDao;
            }
        }


        /// <summary>
        /// 加载字典，包括字典项集合
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DictEo LoadDict(string id)
        {
            return DictDao.LoadDict(id);
        }

        /// <summary>
        /// 根据字典名称，字典中文名称，字典项集合创建字符串枚举类型
        /// </summary>
        /// <param name="dictName"></param>
        /// <param name="dictCnName"></param>
        /// <param name="dictEntries"></param>
        /// <returns></returns>
        public string BuildEnumString(string dictName, string dictCnName, BrireRa.Core.MineTo.EoList<DictEntryEo> dictEntries)
        {
            // Output shape: a doc comment holding dictCnName, then "public enum dictName { ... }",
            // with each member preceded by its own doc comment. Names, Chinese names and values
            // are inserted exactly as given, with no escaping or validation.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("/// <summary>");
            sb.AppendLine("/// " + dictCnName);
            sb.AppendLine("/// </summary>");

            sb.AppendLine("public enum " + dictName);
            sb.AppendLine("{");

            foreach (DictEntryEo dictEntry in dictEntries)
            {
                // Entries flagged IsUnavailable produce no enum member and no doc comment.
                if (dictEntry.IsUnavailable)
                {
                    continue;
                }

                sb.AppendLine(" /// <summary>");
                sb.AppendLine(" /// " + dictEntry.EntryCnName);
                sb.AppendLine(" /// </summary>");

                // For EntryName "Red" and EntryValue 1 this writes " Red =1,". The comma after the
                // last member is legal C#, so no special case is needed for it.
                sb.AppendLine(" " + dictEntry.EntryName + " =" + dictEntry.EntryValue + ",");

            }

            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// 检查字典名称是否已经存在，用在新增字典时判断用户输入的字典名称是否有效
        /// </summary>
        /// <param name="dictName"></param>
        /// <returns></returns>
        public bool CheckExistDictName(string dictName)
        {
            // Exactly one matching row returns true, zero rows return false, and more than one row
            // throws FetchMoreThanOneException.
            DataTable dt = DictDao.QueryByDictName(dictName);
            if (dt != null && dt.Rows.Count == 1)
            {
                return true;
            }

            if (dt.Rows.Count > 1)
            {
                throw new BrireRa.Exce.FetchMoreThanOneException();
            }

            return false;
        }


        /// <summary>
        /// 根据实体类型，过滤器集合分页查询记录数
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageCount"></param>
        /// <param name="recordCount"></param>
        /// <param name="filterBars"></param>
        /// <returns></returns>
        public DataTable QueryDataTableByPage(FilterList filterBars, int pageNo, int pageSize, out int pageCount, out int recordCount)
        {
            // pageCount and recordCount are filled in by the DAO. This method passes them through
            // unchanged.
            return DictDao.QueryDataTableByPage(filterBars, pageNo, pageSize, out pageCount, out  recordCount);
        }


    }
}
