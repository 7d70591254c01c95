/*
 * Maps one dictionary item to the DICT_ENTRY table through Table and Column attributes on a BaseEo
 * subclass that also implements IDictEntry. The class holds an item's key, the id of the
 * dictionary it belongs to, two names and an integer value. A newly built object gets its own key
 * at construction. Concurrency is fixed to overwrite changes rather than inherited from the base.
 */
using System;
using System.Data;

using BrireRa.Util.General;
using BrireRa.Util.Attri.TableAttri;
using BrireRa.Core.MineTo;
using BrireRa.Util.Dict;

namespace BrireRa.WinForm.Dict.Eo
{
    /// <summary>
    /// 字典项表
    /// </summary>
    [Table("DICT_ENTRY", "字典项表")]
    public class DictEntryEo : BaseEo, IDictEntry
    {
        #region 成员变量
        private string m_Id;
        private string m_DictId;
        private string m_EntryName;
        private string m_EntryCnName;
        /// <summary>
        /// Starts at 0, so an item whose value is never set persists 0.
        /// </summary>
        private int m_EntryValue = 0;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        public DictEntryEo()
            : base()
        {
            // Only objects the base constructor marks as New get a generated key, so objects in
            // any other state keep the Id set on them later. The key is base.TableName, an
            // underscore, then a fresh Guid string.
            if (this.State == BrireRa.Core.ORMaping.Persistent.PersistentState.New)
            {
                this.Id = base.TableName + "_" + Guid.NewGuid().ToString();
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置 ID
        /// </summary>
        [Column("id", "字典项主键", -1, 60, ValidType.IsString, false)]
        public string Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// 获取或设置 字典ID
        /// </summary>
        [Column("dict_id", "字典ID", -1, 60, ValidType.IsString, false)]
        public string DictId
        {
            get { return this.m_DictId; }
            set { this.m_DictId = value; }
        }

        /// <summary>
        /// 获取或设置 名称
        /// </summary>
        [Column("entry_name", "名称", -1, 20, ValidType.IsString, false)]
        public string EntryName
        {
            get { return this.m_EntryName; }
            set { this.m_EntryName = value; }
        }

        /// <summary>
        /// 获取或设置 中文名称
        /// </summary>
        [Column("entry_cn_name", "中文名称", -1, 20, ValidType.IsString, false)]
        public string EntryCnName
        {
            get { return this.m_EntryCnName; }
            set { this.m_EntryCnName = value; }
        }

        /// <summary>
        /// 获取或设置 枚举值
        /// </summary>
        [Column("entry_value", "枚举值", 0, null, ValidType.IsNumeric, false)]
        public int EntryValue
        {
            get { return this.m_EntryValue; }
            set { this.m_EntryValue = value; }
        }
        /// <summary>
        /// 获取对象并发冲突选项，默认OverwriteChanges
        /// </summary>
        public override ConflictOption OptimismConcurrent
        {
            get
            {
                return ConflictOption.OverwriteChanges;
            }
        }
        #endregion
    }
}
