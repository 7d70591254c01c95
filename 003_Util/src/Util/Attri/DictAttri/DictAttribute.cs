/*
 * Marks an enum type as a dictionary. The display name is fixed by the constructor argument, while
 * the dictionary name is left for callers to fill in. It implements IDict, so the enum can be
 * handled through that interface.
 */
using System;
using BrireRa.Util.Dict;

namespace BrireRa.Util.Attri.DictAttri
{
    /// <summary>
    /// 字典属性（标注在枚举上）
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class DictAttribute : Attribute, IDict
    {
        #region 成员变量
        /// <summary>
        /// Stays null until the DictName setter is called, because the constructor does not set it.
        /// </summary>
        private string m_DictName;
        private string m_DictCnName;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="cnName">字典中文名称</param>
        public DictAttribute(string cnName)
        {
            m_DictCnName = cnName;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置 字典名称（枚举类型名）
        /// </summary>
        public string DictName
        {
            get { return m_DictName; }
            // Settable so that code reading the attribute can record the enum type's name
            // afterwards.
            set { m_DictName = value; }
        }

        /// <summary>
        /// 获取 字典中文名称
        /// </summary>
        public string DictCnName
        {
            // Read-only: only the constructor argument decides this value.
            get { return m_DictCnName; }
        }
        #endregion
    }
}
