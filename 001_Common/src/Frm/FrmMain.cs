/*
 * Main window that shows the connection entries from the project configuration file and lets the
 * user pick the main database and add, edit or delete entries. FrmMain_Load is the single refresh
 * path: it reloads the file, refills m_ConnectionCfgs and m_MainDbName, then rebuilds the combo
 * box and one tab per entry, and every successful change calls it again. Each tab is titled
 * "name:type", and the edit and delete handlers recover the entry from that title. Adding and
 * editing go through a FrmConnectionCfg dialog, and the form encrypts the connection string it
 * returns before ConnectionCfgBo stores it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Editor.DbEditor;
using XyConnCfg.Common;
using BrireRa.Util.DECrypt;
using BrireRa.Util.ProjCfg;

namespace XyConnCfg.Frm
{
    /// <summary>
    /// 连接配置管理
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        private string m_MainDbName = string.Empty;

        /// <summary>
        /// Decrypted entries keyed by DbName, replaced on each load; the tabs and the combo box are
        /// built from it.
        /// </summary>
        private Dictionary<string, ConnectionCfg> m_ConnectionCfgs = new Dictionary<string, ConnectionCfg>();

        private ConnectionCfgBo m_ConnectionCfgBo = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            // ConnectionCfgBo loads the file here and throws if the path is empty or the root node
            // is not unique.
            m_ConnectionCfgBo = new ConnectionCfgBo(ProjCfgHelper.ProjectConfigPath);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            ShowTip("正在加载...");
            m_ConnectionCfgBo.ReLoadXmlDoc();
            // Must run before InitConnectionCfgs, which builds its tabs from the m_ConnectionCfgs
            // filled here.
            InitDbNamesAndMainDbName();
            InitConnectionCfgs();
            HideTip();
        }

        private void InitConnectionCfgs()
        {
            tctl_ConnCfg.TabPages.Clear();

            foreach (string dbName in m_ConnectionCfgs.Keys)
            {
                ConnectionCfg cc = m_ConnectionCfgs[dbName];
                TabPage tpg = new TabPage(dbName + ":" + cc.DbType.ToString());
                // When no control exists for the type, or the control is not a UserControl, the
                // tab is added empty.
                IDbConnectionCtrl idbConnCtrl = DbConnectionCtrlFactory.GetConnectionCtrl(cc.DbType);
                if (idbConnCtrl != null)
                {
                    idbConnCtrl.ParseConnString(cc.ConnString);
                    UserControl uc = idbConnCtrl as UserControl;
                    if (uc != null)
                    {
                        uc.Dock = DockStyle.Fill;
                        // Disabled so the tab is only a view; changes go through the dialog.
                        uc.Enabled = false;
                        tpg.Controls.Add(uc);
                    }
                }
                tctl_ConnCfg.TabPages.Add(tpg);
            }
        }

        private void InitDbNamesAndMainDbName()
        {
            m_ConnectionCfgs = m_ConnectionCfgBo.LoadConnectionCfgs();
            m_MainDbName = m_ConnectionCfgBo.LoadMainDbName();

            cbo_DbNames.Items.Clear();
            foreach (string dbName in m_ConnectionCfgs.Keys)
            {
                cbo_DbNames.Items.Add(dbName);
            }
            // m_MainDbName was set above, so the SelectedIndexChanged this selection raises sees
            // an equal name and asks nothing.
            cbo_DbNames.SelectedItem = m_MainDbName;
        }

        #region 事件方法

        private void cbo_DbNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // string.Concat turns a null selection into an empty string, so Equals never runs on
            // null.
            string dbName = string.Concat(cbo_DbNames.SelectedItem);
            if (!dbName.Equals(m_MainDbName))
            {
                if (Confirm("是否更改主数据库名称？"))
                {
                    try
                    {
                        m_ConnectionCfgBo.ChangeMainDbName(dbName);
                        FrmMain_Load(null, null);
                    }
                    catch (Exception ex)
                    {
                        Alert("更改主数据名失败：" + ex.Message);
                    }
                }
                else
                {
                    // Restoring the old selection raises this handler again, but the name now
                    // matches, so it stops there.
                    cbo_DbNames.SelectedItem = m_MainDbName;
                }
            }
        }

        private void btn_ReLoad_Click(object sender, EventArgs e)
        {
            FrmMain_Load(null, null);
        }

        private void btn_AddConnCfg_Click(object sender, EventArgs e)
        {
            ShowTip("Loading...");
            FrmConnectionCfg frmConnCfg = new FrmConnectionCfg();
            frmConnCfg.DbNames.AddRange(m_ConnectionCfgs.Keys);
            frmConnCfg.Open(null);
            if ((frmConnCfg.ShowDialog() == DialogResult.OK))
            {
                ConnectionCfg cc = frmConnCfg.ConnectionCfg;
                if (cc != null)
                {
                    if (string.IsNullOrEmpty(cc.ConnString))
                    {
                        Alert("获取连接串失败，请查看连接提供程序是否可用!");
                        return;
                    }
                    // LoadConnectionCfgs decrypts what it reads, so the string is encrypted before
                    // it is written.
                    cc.ConnString = Des3Crypt.Encrypt(cc.ConnString, BrireRa.Util.General.SC.BRIRERA);

                    m_ConnectionCfgBo.SaveConnectionCfg(cc);
                    FrmMain_Load(null, null);
                }
            }
        }

        private void btn_UpdateCfg_Click(object sender, EventArgs e)
        {
            ConnectionCfg old_cc = null;
            if (tctl_ConnCfg.SelectedTab != null)
            {
                // The DbName is the tab title up to the first colon: a tab titled "A:X" looks up
                // "A"; with no match old_cc stays null and the click does nothing.
                m_ConnectionCfgs.TryGetValue(tctl_ConnCfg.SelectedTab.Text.Split(':')[0], out old_cc);
            }
            if (old_cc != null)
            {
                // The old name is kept because the dialog may rename the entry, and
                // UpdateConnectionCfg finds the element by its old name.
                string oldDbName = old_cc.DbName;
                ShowTip("Loading...");
                FrmConnectionCfg frmConnCfg = new FrmConnectionCfg();
                frmConnCfg.DbNames.AddRange(m_ConnectionCfgs.Keys);
                frmConnCfg.Open(old_cc);
                if ((frmConnCfg.ShowDialog() == DialogResult.OK))
                {
                    ConnectionCfg new_cc = frmConnCfg.ConnectionCfg;
                    if (new_cc != null)
                    {
                        if (string.IsNullOrEmpty(new_cc.ConnString))
                        {
                            Alert("获取连接串失败，请查看连接提供程序是否可用!");
                            return;
                        }
                        new_cc.ConnString = Des3Crypt.Encrypt(new_cc.ConnString, BrireRa.Util.General.SC.BRIRERA);

                        m_ConnectionCfgBo.UpdateConnectionCfg(new_cc, oldDbName);
                        // When the main database is renamed, MainDbName follows it, otherwise the
                        // next load would throw for a missing main database.
                        if (m_MainDbName.Equals(oldDbName))
                        {
                            m_ConnectionCfgBo.ChangeMainDbName(new_cc.DbName);
                        }
                        FrmMain_Load(null, null);
                    }
                }
            }
        }

        private void btn_DeleteConnCfg_Click(object sender, EventArgs e)
        {
            ConnectionCfg cc = null;
            if (tctl_ConnCfg.SelectedTab != null)
            {
                m_ConnectionCfgs.TryGetValue(tctl_ConnCfg.SelectedTab.Text.Split(':')[0], out cc);
            }
            if (cc != null)
            {
                // Removing the main entry would make LoadConnectionCfgs throw on the next load, so
                // it is blocked here.
                if (m_MainDbName.Equals(cc.DbName))
                {
                    Alert("该数据库为主数据库，请先重设主数据库名称，再删除.");
                    return;
                }
                if (Confirm("是否删除此数据库?"))
                {
                    m_ConnectionCfgBo.DeleteConnectionCfg(cc);
                    FrmMain_Load(null, null);
                }
            }
        }

        #endregion
    }
}
