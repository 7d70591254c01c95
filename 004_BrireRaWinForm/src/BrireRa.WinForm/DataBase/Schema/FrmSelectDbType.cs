/*
 * Dialog that lists the given data type names, can preselect one through InitDbType, and closes
 * with OK only when an item is selected. DbType then returns that item as a string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrireRa.WinForm.DataBase.Schema
{
    /// <summary>
    /// 选择目标数据库的数据类型界面类
    /// </summary>
    public partial class FrmSelectDbType : BaseFrm.FrmBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbTypes">可选的数据类型</param>
        public FrmSelectDbType(List<string> dbTypes)
        {
            InitializeComponent();
            lst_DbTypes.Items.AddRange(dbTypes.ToArray());
        }

        /// <summary>
        /// 选中的数据类型
        /// </summary>
        public string DbType
        {
            // Gives an empty string when nothing is selected, because string.Concat(null) returns
            // String.Empty.
            get { return string.Concat(lst_DbTypes.SelectedItem); }
        }

        /// <summary>
        /// 初始化当前的数据类型
        /// </summary>
        /// <param name="dbType">当前的数据类型</param>
        public void InitDbType(string dbType)
        {
            lst_DbTypes.SelectedItem = dbType;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (lst_DbTypes.SelectedItem == null)
            {
                Alert("请选择数据类型.");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
