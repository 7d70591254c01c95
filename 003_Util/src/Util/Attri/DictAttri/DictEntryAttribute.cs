/*
 * Marks an enum member as a dictionary entry. The constructor supplies only the display name. The
 * entry name and numeric value are assigned afterwards from the field itself, as
 * DictEntryAttriUtil.GetDictEntryAttributes does. It implements IDictEntry.
 */
using System;
using BrireRa.Util.Dict;

namespace BrireRa.Util.Attri.DictAttri
{
    /// <summary>
    /// 字典项属性（标注在枚举项上）
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DictEntryAttribute : Attribute, IDictEntry
    {
        #region 成员变量
        /// <summary>
        /// Null until EntryName is set, because the constructor takes only the display name.
        /// </summary>
        private string m_EntryName;
        private string m_EntryCnName;
        /// <summary>
        /// Defaults to 0 until set, so an attribute that was never filled reports 0 whatever the
        /// member's real value.
        /// </summary>
        private int m_EntryValue;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="cnName">字典项中文名称</param>
        public DictEntryAttribute(string cnName)
        {
            // cnName is the only attribute argument and is stored unchanged, null included.
            m_EntryCnName = cnName;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置 字典项名称（枚举项名）
        /// </summary>
        public string EntryName
        {
            get { return m_EntryName; }
            set { m_EntryName = value; }
        }

        /// <summary>
        /// 获取 字典项中文名称
        /// </summary>
        public string EntryCnName
        {
            get { return m_EntryCnName; }
        }

        /// <summary>
        /// 获取或设置 字典项值（枚举值）
        /// </summary>
        public int EntryValue
        {
            get { return m_EntryValue; }
            // Typed int, so enum values outside the Int32 range cannot be stored here.
            set { m_EntryValue = value; }
        }
        #endregion
    }
}
