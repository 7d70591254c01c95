/*
 * Defines the persisted dictionary record that the Table and Column attributes map, holding an id,
 * an English and a Chinese name, a stored entry count and the list of its entries. When the base
 * class reports the new state at construction, the constructor gives the record a generated id and
 * a zero count. The entry list is not a mapped column. FrmDict loads and saves the entries
 * separately and copies the list's count into DictEntryCount just before saving.
 */
using System;
using System.Data;
using BrireRa.Core.MineTo;
using BrireRa.Core.ORMaping.Persistent;
using BrireRa.Util.Attri.TableAttri;
using BrireRa.Util.Dict;

namespace BrireRa.WinForm.Dict.Eo
{
    /// <summary>
    /// 字典的实体
    /// </summary>
    [Table("DICT", "字典表")]
    public class DictEo : BaseEo,IDict
    {
        private string m_Id;
        private string m_DictName;
        private string m_DictCnName;
        private int m_DictEntryCount;
        /// <summary>
        /// Starts as an empty list, so a new dictionary can take entries at once. FrmDict.Open
        /// replaces it with the loaded entries when it edits an existing record.
        /// </summary>
        private EoList<DictEntryEo> m_DictEntries = new EoList<DictEntryEo>();

        public DictEo()
        {
            if (State == PersistentState.New)
            {
                // The id is TableName, an underscore and a 36-character GUID string, which is 37
                // characters after the prefix. The id column allows 60, so this only fits if
                // TableName is at most 23 characters.
                Id = TableName + "_" + Guid.NewGuid().ToString();
                DictEntryCount = 0;
            }
        }

        [Column("id", "字典主键", -1, 60, ValidType.NotNull, false)]
        public String Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Column("dict_name", "字典名称", -1, 20, ValidType.NotNull, false)]
        public String DictName
        {
            get { return m_DictName; }
            set { m_DictName = value; }
        }

        [Column("dict_cn_name", "字典中文名称", -1, 20, ValidType.NotNull, false)]
        public String DictCnName
        {
            get { return m_DictCnName; }
            set { m_DictCnName = value; }
        }

        /// <summary>
        /// Nothing here keeps this in step with DictEntries. FrmDict sets it from the list's count
        /// right before saving.
        /// </summary>
        [Column("dict_entry_count", "子项数")]
        public int DictEntryCount
        {
            get { return m_DictEntryCount; }
            set { m_DictEntryCount = value; }
        }

        public EoList<DictEntryEo> DictEntries
        {
            get
            {
                return m_DictEntries;
            }
            set
            {
                m_DictEntries = value;
            }
        }

        /// <summary>
        /// Always returns OverwriteChanges.
        /// </summary>
        public override ConflictOption OptimismConcurrent
        {
            get
            {
                return ConflictOption.OverwriteChanges;
            }
        }
    }
}
