/*
 * Provides a query window over the working database held in QasDb.Value: the user edits SQL, opens
 * or saves it as .sql files, and runs or validates it statement by statement. The constructor
 * stores the database, and the Load event calls LoadData. LoadData builds m_DbSchema from that
 * database, fills the tree with tables and their columns, procedures, views, reserved words and
 * indexes, and feeds the same names to the editor as keywords. Run and btn_CheckSql_Click split
 * the text on the single character held in lbl_Split. Queries go to m_QasBo and appear as grids in
 * tab_Result, and other commands report to edit_Msg. Closing the form clears QasDb.Value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using BrireRa.Util.General;
using BrireRa.Util.Validate;

using BrireRa.DataBase.Env;
using BrireRa.DataBase.Schema;

using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Editor.IntellisenseEditor;
using BrireRa.WinForm.DataBase.Env;


using TelteRel.Common;

namespace TelteRel.Frm
{
    public partial class FrmQueryAnalysis : FrmBase
    {
        /// <summary>
        /// 查询业务逻辑层
        /// </summary>
        private QasBo m_QasBo = new QasBo(new QasDao());

        /// <summary>
        /// 动态加载工作数据库模型
        /// </summary>
        private DbSchema m_DbSchema = null;

        /// <summary>
        /// 计时器
        /// </summary>
        private Stopwatch m_Watch = new Stopwatch();

        /// <summary>
        /// 保存SQL的文件名
        /// </summary>
        private string m_SaveFileName = string.Empty;

        /// <summary>
        /// Set while Run is working through its statements. ChangeStatus calls Application.DoEvents
        /// mid-run, so a second F5 or Run click can be handled before the first run ends; this flag
        /// makes that nested call return at once.
        /// </summary>
        private bool IsRuning = false;

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="workDb">工作数据库的环境配置</param>
        public FrmQueryAnalysis(DbEnv workDb)
        {
            // The controls must exist before anything else touches the form, so this runs even
            // when the database turns out to be null and the constructor then throws.
            InitializeComponent();

            if (workDb == null)
            {
                throw new BrireRa.Exce.MainDbNullException();
            }

            // Shared holder for the working database. LoadData reads it back through
            // DbSchemaFactory, btn_ChangeWorkDb_Click replaces it and FrmQueryAnalysis_FormClosing
            // clears it.
            QasDb.Value = workDb;
        }

        /// <summary>
        /// 允许快捷键
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Each shortcut calls the matching click handler with null sender and args, which
            // works because none of those handlers reads its parameters.
            if (e.KeyCode == Keys.F5)
            {
                this.Run();
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.btn_CheckSql_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                this.btn_ChangeWorkDb_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.S)
            {
                this.btn_Save_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                this.btn_Open_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.W)
            {
                this.btn_Reload_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                this.btn_Help_Click(null, null);
            }

            // Called for every key, matched or not, so the base form and any KeyDown subscribers
            // still see it.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 打开按钮.
        /// 打开 SQL 文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "TelteRel 打开 *.sql";
            openDialog.Filter = "*.sql(SQL文件)|*.sql";

            // On OK the file replaces the editor text and its path becomes the target of later
            // Save calls. Cancelling changes nothing.
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                edit_Sql.Text = FileUtil.FileRead(openDialog.FileName);
                m_SaveFileName = openDialog.FileName;
            }
        }

        /// <summary>
        /// 保存按钮.
        /// 保存 SQL 文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Only the first save of unnamed text asks for a path. Cancelling that dialog returns
            // before writing, so the status line is not set to success.
            if (string.IsNullOrEmpty(m_SaveFileName))
            {
                SaveFileDialog saveAs = new SaveFileDialog();
                saveAs.Title = "TelteRel 另存为 *.sql";
                saveAs.Filter = "*.sql(SQL文件)|*.sql";

                if (saveAs.ShowDialog() == DialogResult.OK)
                {
                    m_SaveFileName = saveAs.FileName;
                }
                else
                {
                    return;
                }
            }

            FileUtil.FileWrite(m_SaveFileName, true, edit_Sql.Text);
            ChangeStatus("保存成功");
        }

        /// <summary>
        /// 另存为箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SaveAs_Click(object sender, EventArgs e)
        {
            // Always asks for a path, even when one is known. On OK it writes the file and makes
            // the new path the default for later plain saves.
            SaveFileDialog saveAs = new SaveFileDialog();
            saveAs.Title = "TelteRel 另存为 *.sql";
            saveAs.Filter = "*.sql(SQL文件)|*.sql";

            if (saveAs.ShowDialog() == DialogResult.OK)
            {
                FileUtil.FileWrite(saveAs.FileName, true, edit_Sql.Text);
                ChangeStatus("保存成功");
                m_SaveFileName = saveAs.FileName;
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Run_Click(object sender, EventArgs e)
        {
            this.Run();
        }

        /// <summary>
        /// 获取真实的SQL字符串
        /// </summary>
        /// <returns></returns>
        private string GetRealSql()
        {
            //获取选择的文本
            string realsql = edit_Sql.SelectedText.Trim();

            //如果没有选择,则获取编辑器所有文字
            if (string.IsNullOrEmpty(realsql))
            {
                // A non-blank selection takes precedence, so selecting one statement runs or
                // validates only that statement.
                realsql = edit_Sql.Text.Trim();
            }

            //获取不到选择文本和所有文字,那就真不知道执行什么SQL了
            if (string.IsNullOrEmpty(realsql))
            {
                return string.Empty;
            }

            //如果执行SQL以;结尾,则去掉, Tsql 支持 GO 和 分号间隔.
            if (realsql.EndsWith(lbl_Split.Text))
            {
                // Removes exactly one trailing character, which assumes the separator is one
                // character long. For example, "select 1;" becomes "select 1", and "a;;" becomes
                // "a;".
                realsql = realsql.Substring(0, realsql.Length - 1);
            }

            return realsql;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        private void Run()
        {
            string realsql;
            string[] sqls;
            string cmd;

            try
            {
                //正在执行就干得退出
                if (IsRuning)
                {
                    return;
                }

                // Returns with IsRuning still false when there is nothing to run. This return and
                // the one above skip the reset at the end of the method.
                realsql = GetRealSql();

                //没有可执行的SQL
                if (string.IsNullOrEmpty(realsql))
                {
                    return;
                }

                IsRuning = true;

                //清除消息
                edit_Msg.Text = "";

                //清除结果
                InitTableResultControls();

                //一句一句的执行
                sqls = realsql.Split(lbl_Split.Text.ToCharArray()[0]);
                ChangeStatus("正在执行:...");

                m_Watch.Reset();
                m_Watch.Start();

                for (int i = 0; i < sqls.Length; i++)
                {
                    // Leading comment lines are stripped from each piece. A piece that is only a
                    // comment still starts with "--" and is skipped by the next check.
                    cmd = TrimCommentLines(sqls[i].Trim());

                    //不是可用的SQL
                    if (cmd.StartsWith("--"))
                    {
                        continue;
                    }

                    //是查询
                    if (m_QasBo.StartsWith(cmd,"select"))
                    {
                        QueryCmd(cmd);
                        xtc_Result.SelectedTab = tab_Result;
                        continue;
                    }

                    if (m_QasBo.StartsWith(cmd,"exec") || m_QasBo.StartsWith(cmd, "execute"))
                    {
                        QueryCmd(cmd);
                        xtc_Result.SelectedTab = tab_Result;
                        continue;
                    }

                    //不是查询,插入,更新,删除
                    ExecCmd(cmd);
                    xtc_Result.SelectedTab = tab_Msg;
                }

                // The elapsed time covers every statement and the grid building together, not a
                // single statement.
                if (m_Watch.IsRunning)
                {
                    m_Watch.Stop();
                    ChangeStatus("执行完毕," + m_Watch.ElapsedMilliseconds + "毫秒");
                }
            }
            catch (Exception ex)
            {
                // The first failing statement ends the loop. Effects of earlier statements and
                // grids already added stay in place.
                if (m_Watch.IsRunning)
                {
                    m_Watch.Stop();
                }

                ChangeStatus("查询或者执行命令语句失败...");
                xtc_Result.SelectedTab = tab_Msg;
                // Replaces any message written earlier in this run with the error and a reminder
                // of the current separator.
                edit_Msg.Text = ex.Message + Environment.NewLine + "如果执行多条命令语句，请用 '" + lbl_Split.Text + "' 隔开";
            }

            // Reached after both normal completion and a caught error, which lets the next Run
            // proceed.
            IsRuning = false;
        }

        /// <summary>
        /// 去掉语句前的注释行(只有注释时原样返回)
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private static string TrimCommentLines(string cmd)
        {
            // Drops one leading "--" line per pass until the text no longer starts with a comment.
            // For example, "--a\n--b\nselect 1" becomes "select 1". A comment with no following
            // newline is returned as it is.
            while (cmd.StartsWith("--") && cmd.IndexOf('\n') > 0)
            {
                cmd = cmd.Substring(cmd.IndexOf('\n') + 1).Trim();
            }

            return cmd;
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        /// <param name="cmdText"></param>
        private void QueryCmd(string cmdText)
        {
            // Each table in the returned set gets its own grid sized to half the tab height. Grids
            // from earlier statements in the same run stay, because the tab is cleared only at the
            // start of Run.
            DataSet ds = m_QasBo.QueryDataSet(cmdText);

            // A null set or a set with no tables adds nothing and reports nothing.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataTable dt in ds.Tables)
                {
                    EditGridBinding gridView = new EditGridBinding();
                    gridView.Height = tab_Result.Height / 2;
                    gridView.DataSource = dt;
                    tab_Result.Controls.Add(gridView);
                    gridView.BringToFront();
                }
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="cmdText"></param>
        private void ExecCmd(string cmdText)
        {
            int result = m_QasBo.ExecuteNonQuery(cmdText);

            // A result of 0 or -1 is shown as plain success. Any other value is shown as a row
            // count; for example, 3 gives "影响的行数： 3 行". Each call overwrites edit_Msg, so only the
            // last command's text remains.
            if (result == 0 || result == -1)
            {
                edit_Msg.Text = "命令已成功完成。";
                return;
            }

            edit_Msg.Text = "影响的行数： " + result + " 行";
        }

        /// <summary>
        /// 初始化窗体.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmQueryAnalysis_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// 加载数据库结构
        /// </summary>
        private void LoadData()
        {
            // Rebuilds everything from the current QasDb.Value. The schema must be created first
            // because every Init method below reads m_DbSchema.
            base.ShowTip("加载数据...");

            //获取当前数据库架构.
            this.m_DbSchema = DbSchemaFactory.GetDbSchema(TelteRel.Common.QasDb.Value);
            // Clears the editor text, so any unsaved SQL is lost on reload or database change.
            base.ShowTip("加载数据...");

            //查询分析器UI初始化
            InitInput();

            //初始化执行查询分割符
            InitSplitChar();

            //初始化目录树
            InitNodes();

            //初始化结果集控件
            InitTableResultControls();

            //支持智能提示
            base.ShowTip("加载数据...");
            // InitNodes has already emptied the tree, so each category is added once per load, in
            // this order: tables, procedures, views, reserved words, indexes.
            List<string> tblNames = IniTables();

            //支持智能提示
            base.ShowTip("加载数据...");
            Dictionary<string, string> procs = InitProcs();

            //支持智能提示
            base.ShowTip("加载数据...");
            Dictionary<string, string> viewNames = InitViews();

            //支持智能提示
            base.ShowTip("加载数据...");
            List<string> reservedKeyWords = InitReservedWords();

            //支持智能提示
            base.ShowTip("加载数据...");
            List<IndexSchema> indexes = InitIndexs();

            //支持智能提示
            edit_Sql.SupportContext = true;
            edit_Sql.SupportHistry = true;
            edit_Sql.SupportKeyWord = true;

            //添加关键字
            base.ShowTip("加载数据...");
            // The keyword list is reset before adding, so names from a previous database do not
            // linger.
            edit_Sql.InitKeyWordList();
            AddKeyWords(tblNames, procs, viewNames);

            // The first time this runs, the collapse radio goes from unchecked to checked, which
            // raises its CheckedChanged handler and collapses the new tree.
            ChangeStatus("完成");
            base.HideTip();

            //折叠目录树
            this.btn_CloseExpand.Checked = true;

            //获取编辑器焦点
            edit_Sql.Focus();
        }

        /// <summary>
        /// 加载索引
        /// </summary>
        private List<IndexSchema> InitIndexs()
        {
            List<IndexSchema> indexs = null;

            // A schema error is swallowed and returns null, so the index category is left out of
            // the tree instead of aborting the load.
            try
            {
                indexs = this.m_DbSchema.GetIndexes();
            }
            catch
            {
                return null;
            }

            if (indexs != null)
            {
                // 23 is the position of "dbindex.gif" in imgLst_Qas. It is used for both the
                // category node and each index node.
                TreeNode[] indexNodes = new TreeNode[indexs.Count];

                for (int i = 0; i < indexs.Count; i++)
                {
                    indexNodes[i] = new TreeNode(indexs[i].IndexName);
                    indexNodes[i].ImageIndex = 23;
                    indexNodes[i].SelectedImageIndex = 23;
                }

                TreeNode idxNode = new TreeNode("索引", 23, 23, indexNodes);
                this.trl_Qas.Nodes.Add(idxNode);
            }

            return indexs;
        }

        /// <summary>
        /// 加载保留字
        /// </summary>
        private List<string> InitReservedWords()
        {
            List<string> reservedWords = null;

            // As with the other Init methods, a failure returns null and adds no category.
            try
            {
                reservedWords = this.m_DbSchema.GetReservedWords();
            }
            catch
            {
                return null;
            }

            if (reservedWords != null)
            {
                TreeNode[] reservedWordNodes = new TreeNode[reservedWords.Count];

                for (int i = 0; i < reservedWords.Count; i++)
                {
                    reservedWordNodes[i] = new TreeNode(reservedWords[i]);
                    reservedWordNodes[i].ImageIndex = 51;
                    reservedWordNodes[i].SelectedImageIndex = 51;
                }

                TreeNode reservedWordNode = new TreeNode("保留字", 51, 51, reservedWordNodes);
                this.trl_Qas.Nodes.Add(reservedWordNode);
            }

            return reservedWords;
        }

        /// <summary>
        /// 重载初始化结果集控件
        /// </summary>
        private void InitTableResultControls()
        {
            // Removes every grid from the result tab. Run calls this before executing and LoadData
            // calls it on each load.
            this.tab_Result.Controls.Clear();
        }

        /// <summary>
        /// 添加关键字
        /// 数据表
        /// 视图
        /// 存储过程
        /// 保留字
        /// </summary>
        /// <param name="tblNames"></param>
        /// <param name="procs"></param>
        /// <param name="viewNames"></param>
        private void AddKeyWords(List<string> tblNames, Dictionary<string, string> procs, Dictionary<string, string> viewNames)
        {
            //数据表
            if (tblNames != null && tblNames.Count > 0)
            {
                // Tables, procedures and views are added as plain keywords, and for the
                // dictionaries only the keys are used. Null or empty inputs are skipped.
                foreach (string n in tblNames)
                {
                    edit_Sql.AddKeyWord(n);
                }
            }

            //存储过程
            if (procs != null && procs.Count > 0)
            {
                foreach (string p in procs.Keys)
                {
                    edit_Sql.AddKeyWord(p);
                }
            }

            //视图
            if (viewNames != null && viewNames.Count > 0)
            {
                foreach (string v in viewNames.Keys)
                {
                    edit_Sql.AddKeyWord(v);
                }
            }

            //保留字
            if (m_DbSchema != null)
            {
                // Reserved words are fetched from the schema again instead of being passed in, and
                // they are added in blue. This call has no try/catch, so a failure here is not
                // handled inside this method.
                List<string> reservedKeyWords = m_DbSchema.GetReservedWords();
                foreach (string r in reservedKeyWords)
                {
                    edit_Sql.AddKeyWord(r, Color.Blue);
                }
            }
        }

        /// <summary>
        /// 清除目录树
        /// </summary>
        private void InitNodes()
        {
            // Must run before the Init methods, which only append category nodes.
            this.trl_Qas.Nodes.Clear();
        }

        /// <summary>
        /// 清除输入
        /// </summary>
        private void InitInput()
        {
            this.edit_Sql.Text = string.Empty;
        }

        /// <summary>
        /// 加载分号
        /// </summary>
        private void InitSplitChar()
        {
            // lbl_Split.Text is the one place the separator lives. GetRealSql, Run,
            // btn_CheckSql_Click and the error hint all read it.
            lbl_Split.Text = ";";
        }

        /// <summary>
        /// 加载视图
        /// </summary>
        private Dictionary<string, string> InitViews()
        {
            Dictionary<string, string> views = null;

            try
            {
                // Only the keys, the view names, become tree nodes.
                views = this.m_DbSchema.GetViews();
            }
            catch
            {
                return null;
            }

            if (views != null)
            {
                TreeNode[] viewNodes = new TreeNode[views.Count];

                int idx = 0;
                foreach (string viewName in views.Keys)
                {
                    viewNodes[idx] = new TreeNode(viewName);
                    viewNodes[idx].ImageIndex = 31;
                    viewNodes[idx].SelectedImageIndex = 31;
                    idx = idx + 1;
                }

                TreeNode viewNode = new TreeNode("视图", 31, 31, viewNodes);
                this.trl_Qas.Nodes.Add(viewNode);
            }

            return views;
        }

        /// <summary>
        /// 初始化存储过程
        /// </summary>
        private Dictionary<string, string> InitProcs()
        {
            Dictionary<string, string> procs = null;

            try
            {
                // Each procedure node keeps its dictionary value in Tag, while its key is the text
                // shown.
                procs = this.m_DbSchema.GetProcedures();
            }
            catch
            {
                return null;
            }

            if (procs != null)
            {
                TreeNode[] procNodes = new TreeNode[procs.Count];

                int idx = 0;
                foreach (string k in procs.Keys)
                {
                    procNodes[idx] = new TreeNode(k);
                    procNodes[idx].ImageIndex = 46;
                    procNodes[idx].SelectedImageIndex = 46;
                    procNodes[idx].Tag = procs[k];

                    idx = idx + 1;
                }

                TreeNode procNode = new TreeNode("存储过程", 46, 46, procNodes);
                this.trl_Qas.Nodes.Add(procNode);
            }

            return procs;
        }

        /// <summary>
        /// 初始化数据表
        /// </summary>
        private List<string> IniTables()
        {
            List<string> tblNames = null;

            try
            {
                // Only this call is guarded. The per-table GetColumnNames calls below run outside
                // the try, so their exceptions reach the caller.
                tblNames = this.m_DbSchema.GetTables();
            }
            catch
            {
                return null;
            }

            if (tblNames != null)
            {
                List<TreeNode> tblNodeList = new List<TreeNode>();

                for (int i = 0; i < tblNames.Count; i++)
                {
                    string n = tblNames[i];
                    TreeNode tn = new TreeNode(n);
                    tn.ImageIndex = 27;
                    tn.SelectedImageIndex = 27;
                    tblNodeList.Add(tn);

                    // Calls the schema once per table to build that table's column child nodes.
                    List<string> cols = m_DbSchema.GetColumnNames(n);
                    TreeNode[] colNodes = new TreeNode[cols.Count];
                    for (int j = 0; j < cols.Count; j++)
                    {
                        colNodes[j] = new TreeNode(cols[j]);
                        colNodes[j].ImageIndex = 24;
                        colNodes[j].SelectedImageIndex = 24;
                    }

                    tn.Nodes.AddRange(colNodes);
                }

                TreeNode tblNode = new TreeNode("表", 27, 27, tblNodeList.ToArray());
                this.trl_Qas.Nodes.Add(tblNode);
            }

            return tblNames;
        }

        /// <summary>
        /// 转换数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ChangeWorkDb_Click(object sender, EventArgs e)
        {
            // The save offer comes first because LoadData, reached on OK below, clears the editor.
            if (!string.IsNullOrEmpty(edit_Sql.Text.Trim()))
            {
                if (this.Confirm("是否保存?"))
                {
                    this.btn_Save_Click(null, null);
                }
            }

            FrmDbEnvManage frm = new FrmDbEnvManage();
            frm.LoadDbFromCfg();

            // Cancelling keeps the current database and tree. The dialog is disposed in both
            // cases.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                TelteRel.Common.QasDb.Value = frm.WorkDb;
                LoadData();
            }

            frm.Dispose();
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="msg"></param>
        private void ChangeStatus(string msg)
        {
            lbl_Status.Text = msg;
            // Lets the label repaint during the synchronous Run loop. This also processes queued
            // input, which is why Run checks IsRuning.
            Application.DoEvents();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Reload_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree and keywords from the same database and also clears the editor
            // text.
            LoadData();
        }

        /// <summary>
        /// 关闭退出前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmQueryAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Declining sets e.Cancel, so the form stays open with its state intact. Confirming
            // releases the fields and clears the shared database holder.
            if (this.Confirm("是否退出查询分析器?"))
            {
                m_DbSchema = null;

                this.m_QasBo = null;
                this.m_Watch = null;

                QasDb.Value = null;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 验证SQL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_CheckSql_Click(object sender, EventArgs e)
        {
            // Validates the same text Run would execute, split on the same separator, but sends
            // nothing to the database. The outcome comes from CheckInput.IsSql.
            string realsql = GetRealSql();
            if (!string.IsNullOrEmpty(realsql))
            {
                edit_Msg.Text = "";

                ChangeStatus("正在验证...");
                StringBuilder sbMsg = new StringBuilder();

                //一句一句的执行
                string[] sqls = realsql.Split(lbl_Split.Text.ToCharArray()[0]);

                if (sqls != null && sqls.Length > 0)
                {
                    // A single statement gets an unnumbered message. Empty or comment-only input
                    // produces no message line.
                    if (sqls.Length == 1)
                    {
                        string cmd = TrimCommentLines(sqls[0]);

                        if (!string.IsNullOrEmpty(cmd) && !cmd.StartsWith("--"))
                        {
                            if (CheckInput.IsSql(cmd))
                            {
                                sbMsg.AppendLine("验证SQL通过.");
                            }
                            else
                            {
                                sbMsg.AppendLine("验证SQL失败.");
                            }
                        }
                    }
                    else
                    {
                        // Numbers are 1-based positions among all pieces, skipped ones included.
                        // For example, "--x;select 1" reports only "验证第2条SQL通过.".
                        for (int i = 0; i < sqls.Length; i++)
                        {
                            string cmd = TrimCommentLines(sqls[i].Trim());

                            if (!string.IsNullOrEmpty(cmd) && !cmd.StartsWith("--"))
                            {
                                if (CheckInput.IsSql(cmd))
                                {
                                    sbMsg.AppendLine(string.Format("验证第{0}条SQL通过.", (i + 1)));
                                }
                                else
                                {
                                    sbMsg.AppendLine(string.Format("验证第{0}条SQL失败.", (i + 1)));
                                }
                            }

                        }
                    }

                    edit_Msg.Text = sbMsg.ToString();
                    xtc_Result.SelectedTab = tab_Msg;
                    ChangeStatus("验证完成.");
                }
            }
        }

        private void btn_Copy_Click(object sender, EventArgs e)
        {
            // Copies only the current selection. An empty selection puts empty text on the
            // clipboard.
            Clipboard.SetData(DataFormats.Text, edit_Sql.SelectedText);
        }

        private void btn_Cut_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Text, edit_Sql.SelectedText);
            // Removes the selected range by rebuilding the whole editor text from the current
            // selection start and length.
            edit_Sql.Text = this.edit_Sql.Text.Remove(edit_Sql.SelectionStart, edit_Sql.SelectionLength);
        }

        private void btn_Paste_Click(object sender, EventArgs e)
        {
            // Appending "" turns a null clipboard result into an empty string, so nothing is
            // inserted when the clipboard holds no text.
            string sql = Clipboard.GetData(DataFormats.Text) + "";
            if (!string.IsNullOrEmpty(sql))
            {
                // Inserts at the selection start without removing any selected text.
                this.edit_Sql.Text = this.edit_Sql.Text.Insert(edit_Sql.SelectionStart, sql);
            }
        }

        private void btn_About_Click(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.ShowDialog();
        }

        private void btn_ExpandAll_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio buttons share pnl_Expand, so checking one unchecks the other. Each
            // handler acts only when its own button becomes checked.
            if (this.btn_ExpandAll.Checked)
            {
                this.trl_Qas.ExpandAll();
            }
        }

        private void btn_CloseExpand_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btn_CloseExpand.Checked)
            {
                this.trl_Qas.CollapseAll();
            }
        }

        private void btn_Undo_Click(object sender, EventArgs e)
        {
            // Sends Ctrl+Q to the control that has focus, so undo relies on that control's own key
            // handling. Redo and the context list work the same way with Ctrl+Y and Ctrl+J.
            SendKeys.Send("^Q");
        }

        private void btn_Redo_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^Y");
        }

        private void btn_ShowContext_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^J");
        }

        private void btn_Help_Click(object sender, EventArgs e)
        {
            // Looks for the help file in the application's base directory and opens it with
            // whatever program the system associates with .chm files.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "TelteRelHelp.chm"))
            {
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "TelteRelHelp.chm");
            }
            else
            {
                this.Alert("帮助文档不存在.");
            }
        }
    }
}
