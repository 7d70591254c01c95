/*
 * Lets the user pick a configured database or edit a connection by hand, then opens it and hands
 * it back through WorkDb. LoadDbFromCfg fills the name list and selects the main entry. Each name
 * selection runs InitDb, which sets the type list. A type change swaps in an editor control from
 * DbConnectionCtrlFactory, and the editor is then filled from the connection string. The OK button
 * validates the editor's fields and creates the DbEnv through DbPoolManage. It closes the dialog
 * only when that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrireRa.DataBase.Env;
using BrireRa.WinForm.Editor.DbEditor;

namespace BrireRa.WinForm.DataBase.Env
{
    /// <summary>
    /// 选择或编辑数据库环境的界面类
    /// </summary>
    public partial class FrmDbEnvManage : BaseFrm.FrmBase
    {
        #region 私有成员

        /// <summary>
        /// Configured environments keyed by display name. LoadDbFromCfg replaces the whole
        /// dictionary, so until it runs, selecting a name loads nothing.
        /// </summary>
        private Dictionary<string, DbEnv> m_DbEnvs = new Dictionary<string, DbEnv>();

        /// <summary>
        /// Editor for the selected type. It is null when no type is chosen or the factory threw,
        /// and both buttons refuse to proceed in that case.
        /// </summary>
        private IDbConnectionCtrl m_ConnCtrl;

        /// <summary>
        /// Assigned only after a successful connection in btn_Ok_Click, so it stays null if the
        /// dialog is cancelled.
        /// </summary>
        private DbEnv m_WorkDb;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDbEnvManage()
        {
            InitializeComponent();
            // The type list holds the enum values themselves, which
            // cbo_DbType_SelectedIndexChanged casts back. None is left out so it can never be
            // chosen.
            foreach (DataBaseType dbType in Enum.GetValues(typeof(DataBaseType)))
            {
                if (dbType != DataBaseType.None)
                {
                    cbo_DbType.Items.Add(dbType);
                }
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 选定的数据库环境(DialogResult.OK后有效)
        /// </summary>
        public DbEnv WorkDb
        {
            get { return m_WorkDb; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 从配置文件加载已配置的数据库,并选中主数据库
        /// </summary>
        public void LoadDbFromCfg()
        {
            DbEnv mainDb;
            m_DbEnvs = DbCfgHelper.GetDbEnvList(out mainDb);
            cbo_DbNames.Items.Clear();
            foreach (string dbName in m_DbEnvs.Keys)
            {
                cbo_DbNames.Items.Add(dbName);
                // Setting SelectedItem fires cbo_DbNames_SelectedIndexChanged, which loads this
                // entry's type and connection string into the editor. If several entries match,
                // the last one stays selected.
                if (m_DbEnvs[dbName] == mainDb)
                {
                    cbo_DbNames.SelectedItem = dbName;
                }
            }
        }

        /// <summary>
        /// 初始化数据库类型及连接字符串
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connString">连接字符串</param>
        public void InitDb(DataBaseType dbType, string connString)
        {
            // Changing the type list's selection fires cbo_DbType_SelectedIndexChanged, which
            // swaps the editor. When the type is already selected no event fires, so the editor is
            // rebuilt directly. That way the new connection string is parsed into a fresh control.
            if (!dbType.Equals(cbo_DbType.SelectedItem))
            {
                cbo_DbType.SelectedItem = dbType;
            }
            else
            {
                ChangeConnCtrl(dbType);
            }
            // Null here means the factory failed and its message has already been shown.
            if (m_ConnCtrl != null)
            {
                m_ConnCtrl.ParseConnString(connString);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 切换数据库连接编辑器
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        private void ChangeConnCtrl(DataBaseType dbType)
        {
            // Disposing a control removes it from the panel, so the count drops on each pass and
            // the loop ends with an empty panel.
            while (pnl_ConnCtrl.Controls.Count > 0)
            {
                pnl_ConnCtrl.Controls[0].Dispose();
            }
            // Cleared before the factory call so that a failure leaves no stale editor behind.
            m_ConnCtrl = null;
            try
            {
                m_ConnCtrl = DbConnectionCtrlFactory.GetConnectionCtrl(dbType);
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return;
            }
            // An editor that is not a UserControl is still kept and used, but nothing is shown in
            // the panel.
            UserControl uc = m_ConnCtrl as UserControl;
            if (uc != null)
            {
                uc.Dock = DockStyle.Fill;
                pnl_ConnCtrl.Controls.Add(uc);
            }
        }

        private void cbo_DbNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, string.Concat(null) gives an empty string.
            string dbName = string.Concat(cbo_DbNames.SelectedItem);
            if (m_DbEnvs.ContainsKey(dbName))
            {
                DbEnv db = m_DbEnvs[dbName];
                InitDb(db.DbType, db.ConnString);
            }
        }

        private void cbo_DbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo_DbType.SelectedItem != null)
            {
                ChangeConnCtrl((DataBaseType)cbo_DbType.SelectedItem);
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (m_ConnCtrl == null)
            {
                Alert("请选择数据库类型.");
                return;
            }
            string errorMsg = string.Empty;
            if (!m_ConnCtrl.CheckConnString(ref errorMsg))
            {
                Alert(errorMsg);
                return;
            }
            try
            {
                // The string is rebuilt from the editor's current fields. Any exception is shown
                // and the form stays open.
                m_WorkDb = DbPoolManage.CreateDb(m_ConnCtrl.DbType, m_ConnCtrl.BuildConnString(), true);
            }
            catch (Exception ex)
            {
                Alert("连接数据库失败:" + ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btn_ConnStringBuilder_Click(object sender, EventArgs e)
        {
            if (m_ConnCtrl == null)
            {
                Alert("请选择数据库类型.");
                return;
            }
            // Writes the current fields into ConnStringBuilder so the builder dialog starts from
            // them. After OK, the edited values are parsed back into the fields.
            m_ConnCtrl.BuildConnString();
            using (FrmConnStringBuilder frm = new FrmConnStringBuilder(m_ConnCtrl.ConnStringBuilder))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    m_ConnCtrl.ParseConnString(m_ConnCtrl.ConnStringBuilder.ConnectionString);
                }
            }
        }

        #endregion
    }
}
