using System.Data.Common;
using System.ComponentModel;

using BrireRa.DataBase.Env;

namespace BrireRa.WinForm.Editor.DbEditor
{
    /// <summary>
    /// 数据库连接编辑器接口
    /// </summary>
    public interface IDbConnectionCtrl
    {
        /// <summary>
        /// 数据库类型
        /// </summary>
        DataBaseType DbType { get; }

        /// <summary>
        /// 连接字符串生成器
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        DbConnectionStringBuilder ConnStringBuilder { get; set; }

        /// <summary>
        /// 解析连接字符串
        /// </summary>
        /// <param name="connString">连接字符串</param>
        void ParseConnString(string connString);

        /// <summary>
        /// 构造连接字符串
        /// </summary>
        /// <returns>连接字符串</returns>
        string BuildConnString();

        /// <summary>
        /// 检查连接字符串
        /// </summary>
        /// <param name="errorMsg">错误消息</param>
        /// <returns>连接字符串是否有效</returns>
        bool CheckConnString(ref string errorMsg);
    }
}
