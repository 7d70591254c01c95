/*
 * Dialog for adding or editing one database connection entry. The caller fills DbNames with the
 * names already in use, calls Open with an existing entry or null, and shows the form. Picking a
 * database type swaps in a matching connection editor control from DbConnectionCtrlFactory. On OK
 * the name and the editor contents are checked in turn, and a new ConnectionCfg is built and the
 * dialog closed with OK only when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrireRa.DataBase.Env;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Editor.DbEditor;
using XyConnCfg.Common;

namespace XyConnCfg.Frm
{
    /// <summary>
    /// 连接配置编辑
    /// </summary>
    public partial class FrmConnectionCfg : FrmBase
    {
        /// <summary>
        /// Names already in use, used for the duplicate-name check. There is no setter, so the
        /// caller fills the list returned by the DbNames getter.
        /// </summary>
        private List<string> m_DbNames = new List<string>();

        /// <summary>
        /// Stays null until OK passes every check, so a cancelled dialog leaves ConnectionCfg null.
        /// </summary>
        private ConnectionCfg m_ConnectionCfg = null;

        /// <summary>
        /// Name the entry had when it was opened, and empty for a new entry. It lets an edited
        /// entry keep its own name without failing the duplicate check.
        /// </summary>
        private string m_OldDbName = string.Empty;

        /// <summary>
        /// Editor for the currently selected database type, or null when none could be created.
        /// </summary>
        private IDbConnectionCtrl m_ConnCtrl = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmConnectionCfg()
        {
            InitializeComponent();
            cbo_DbType.Items.AddRange(new object[] { DataBaseType.SqlServer, DataBaseType.MySql, DataBaseType.Access });
        }

        #region 属性

        /// <summary>
        /// 已有的数据库名称
        /// </summary>
        public List<string> DbNames
        {
            get { return m_DbNames; }
        }

        /// <summary>
        /// 编辑结果（连接串未加密）
        /// </summary>
        public ConnectionCfg ConnectionCfg
        {
            get { return m_ConnectionCfg; }
        }

        #endregion

        /// <summary>
        /// 打开连接配置，为 null 时新增
        /// </summary>
        /// <param name="cc">连接配置</param>
        public void Open(ConnectionCfg cc)
        {
            if (cc == null)
            {
                // Moving the index away from -1 raises SelectedIndexChanged, which creates the
                // editor for the first type.
                cbo_DbType.SelectedIndex = 0;
            }
            else
            {
                m_OldDbName = cc.DbName;
                txt_DbName.Text = cc.DbName;
                // Setting the type first raises SelectedIndexChanged when the selection changes,
                // which creates the editor, so the parse below has a control to fill.
                cbo_DbType.SelectedItem = cc.DbType;
                if (m_ConnCtrl != null)
                {
                    m_ConnCtrl.ParseConnString(cc.ConnString);
                }
            }
            HideTip();
        }

        #region 事件方法

        private void cbo_DbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old editor is dropped before the new one is created, so a failed factory call
            // leaves no stale editor and OK reports it as unavailable.
            pnl_Fill.Controls.Clear();
            m_ConnCtrl = null;
            try
            {
                m_ConnCtrl = DbConnectionCtrlFactory.GetConnectionCtrl((DataBaseType)cbo_DbType.SelectedItem);
            }
            catch (Exception ex)
            {
                Alert("加载连接编辑器失败：" + ex.Message);
            }
            UserControl uc = m_ConnCtrl as UserControl;
            if (uc != null)
            {
                uc.Dock = DockStyle.Fill;
                pnl_Fill.Controls.Add(uc);
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            string dbName = txt_DbName.Text.Trim();
            string errorMsg = string.Empty;
            if (string.IsNullOrEmpty(dbName))
            {
                Alert("名称不能为空");
                return;
            }
            // This is an exact, case-sensitive match. For example, renaming Main to Log when
            // DbNames holds Log is refused, while keeping the name Main is allowed.
            if (!dbName.Equals(m_OldDbName) && DbNames.Contains(dbName))
            {
                Alert("名称已存在：" + dbName);
                return;
            }
            if (m_ConnCtrl == null)
            {
                Alert("连接编辑器不可用");
                return;
            }
            if (!m_ConnCtrl.CheckConnString(ref errorMsg))
            {
                Alert(errorMsg);
                return;
            }

            m_ConnectionCfg = new ConnectionCfg();
            m_ConnectionCfg.DbName = dbName;
            m_ConnectionCfg.DbType = (DataBaseType)cbo_DbType.SelectedItem;
            m_ConnectionCfg.ConnString = m_ConnCtrl.BuildConnString();
            // Setting DialogResult closes a modally shown form and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
