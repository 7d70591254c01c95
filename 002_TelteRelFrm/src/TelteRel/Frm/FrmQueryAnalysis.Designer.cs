using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelteRel.Frm
{
    partial class FrmQueryAnalysis
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private Panel panel_QA;
        private Panel panel_Bottom;
        private Panel panel_Top;
        private Label lbl_Split1;
        private Label lbl_Split2;
        private Label lbl_Split;
        private Label lbl_Status1;
        private Label lbl_Status;
        private BrireRa.WinForm.Editor.IntellisenseEditor.EditIntellisense edit_Sql;
        private SplitContainer splitCtrl_1;
        private SplitContainer splitCtrl_2;
        private TabPage tab_Result;
        private TabPage tab_Msg;
        private TabControl xtc_Result;
        private RichTextBox edit_Msg;
        private TreeView trl_Qas;
        private ImageList imgLst_Qas;
        private GroupBox grp_Qas;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQueryAnalysis));
            this.panel_QA = new System.Windows.Forms.Panel();
            this.splitCtrl_1 = new System.Windows.Forms.SplitContainer();
            this.grp_Qas = new System.Windows.Forms.GroupBox();
            this.trl_Qas = new System.Windows.Forms.TreeView();
            this.imgLst_Qas = new System.Windows.Forms.ImageList(this.components);
            this.pnl_Expand = new System.Windows.Forms.Panel();
            this.btn_ReLoad = new System.Windows.Forms.Button();
            this.btn_CloseExpand = new System.Windows.Forms.RadioButton();
            this.btn_ExpandAll = new System.Windows.Forms.RadioButton();
            this.splitCtrl_2 = new System.Windows.Forms.SplitContainer();
            this.edit_Sql = new BrireRa.WinForm.Editor.IntellisenseEditor.EditIntellisense(this.components);
            this.xtc_Result = new System.Windows.Forms.TabControl();
            this.tab_Result = new System.Windows.Forms.TabPage();
            this.tab_Msg = new System.Windows.Forms.TabPage();
            this.edit_Msg = new System.Windows.Forms.RichTextBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.lbl_Split = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.lbl_Status1 = new System.Windows.Forms.Label();
            this.lbl_Split2 = new System.Windows.Forms.Label();
            this.lbl_Split1 = new System.Windows.Forms.Label();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.toolStrip_Qas = new System.Windows.Forms.ToolStrip();
            this.btn_ChangeDataBase = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Open = new System.Windows.Forms.ToolStripButton();
            this.btn_Save = new System.Windows.Forms.ToolStripButton();
            this.btn_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_CheckSql = new System.Windows.Forms.ToolStripButton();
            this.btn_Run = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ShowContext = new System.Windows.Forms.ToolStripButton();
            this.btn_Undo = new System.Windows.Forms.ToolStripButton();
            this.btn_Redo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Copy = new System.Windows.Forms.ToolStripButton();
            this.btn_Cut = new System.Windows.Forms.ToolStripButton();
            this.btn_Paste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btn_About = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Help = new System.Windows.Forms.ToolStripButton();
            this.panel_QA.SuspendLayout();
            this.splitCtrl_1.Panel1.SuspendLayout();
            this.splitCtrl_1.Panel2.SuspendLayout();
            this.splitCtrl_1.SuspendLayout();
            this.grp_Qas.SuspendLayout();
            this.pnl_Expand.SuspendLayout();
            this.splitCtrl_2.Panel1.SuspendLayout();
            this.splitCtrl_2.Panel2.SuspendLayout();
            this.splitCtrl_2.SuspendLayout();
            this.xtc_Result.SuspendLayout();
            this.tab_Msg.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.toolStrip_Qas.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_QA
            // 
            this.panel_QA.Controls.Add(this.splitCtrl_1);
            this.panel_QA.Controls.Add(this.panel_Bottom);
            this.panel_QA.Controls.Add(this.panel_Top);
            this.panel_QA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_QA.Location = new System.Drawing.Point(0, 0);
            this.panel_QA.Name = "panel_QA";
            this.panel_QA.Size = new System.Drawing.Size(922, 448);
            this.panel_QA.TabIndex = 0;
            // 
            // splitCtrl_1
            // 
            this.splitCtrl_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCtrl_1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitCtrl_1.Location = new System.Drawing.Point(0, 45);
            this.splitCtrl_1.Name = "splitCtrl_1";
            // 
            // splitCtrl_1.Panel1
            // 
            this.splitCtrl_1.Panel1.Controls.Add(this.grp_Qas);
            // 
            // splitCtrl_1.Panel2
            // 
            this.splitCtrl_1.Panel2.Controls.Add(this.splitCtrl_2);
            this.splitCtrl_1.Size = new System.Drawing.Size(922, 368);
            this.splitCtrl_1.SplitterDistance = 221;
            this.splitCtrl_1.TabIndex = 2;
            // 
            // grp_Qas
            // 
            this.grp_Qas.Controls.Add(this.trl_Qas);
            this.grp_Qas.Controls.Add(this.pnl_Expand);
            this.grp_Qas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp_Qas.ForeColor = System.Drawing.Color.Blue;
            this.grp_Qas.Location = new System.Drawing.Point(0, 0);
            this.grp_Qas.Name = "grp_Qas";
            this.grp_Qas.Size = new System.Drawing.Size(221, 368);
            this.grp_Qas.TabIndex = 0;
            this.grp_Qas.TabStop = false;
            this.grp_Qas.Text = "列表";
            // 
            // trl_Qas
            // 
            this.trl_Qas.BackColor = System.Drawing.SystemColors.Control;
            this.trl_Qas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.trl_Qas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trl_Qas.ImageIndex = 0;
            this.trl_Qas.ImageList = this.imgLst_Qas;
            this.trl_Qas.Location = new System.Drawing.Point(3, 47);
            this.trl_Qas.Name = "trl_Qas";
            this.trl_Qas.SelectedImageIndex = 0;
            this.trl_Qas.Size = new System.Drawing.Size(215, 318);
            this.trl_Qas.TabIndex = 0;
            // 
            // imgLst_Qas
            // 
            this.imgLst_Qas.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst_Qas.ImageStream")));
            this.imgLst_Qas.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst_Qas.Images.SetKeyName(0, "add.gif");
            this.imgLst_Qas.Images.SetKeyName(1, "alert.gif");
            this.imgLst_Qas.Images.SetKeyName(2, "close.gif");
            this.imgLst_Qas.Images.SetKeyName(3, "connect.gif");
            this.imgLst_Qas.Images.SetKeyName(4, "cut.gif");
            this.imgLst_Qas.Images.SetKeyName(5, "delete.gif");
            this.imgLst_Qas.Images.SetKeyName(6, "down.gif");
            this.imgLst_Qas.Images.SetKeyName(7, "edit.gif");
            this.imgLst_Qas.Images.SetKeyName(8, "error.gif");
            this.imgLst_Qas.Images.SetKeyName(9, "info.jpg");
            this.imgLst_Qas.Images.SetKeyName(10, "open.gif");
            this.imgLst_Qas.Images.SetKeyName(11, "right.gif");
            this.imgLst_Qas.Images.SetKeyName(12, "save.gif");
            this.imgLst_Qas.Images.SetKeyName(13, "search.gif");
            this.imgLst_Qas.Images.SetKeyName(14, "success.gif");
            this.imgLst_Qas.Images.SetKeyName(15, "undo.gif");
            this.imgLst_Qas.Images.SetKeyName(16, "add.gif");
            this.imgLst_Qas.Images.SetKeyName(17, "alert.gif");
            this.imgLst_Qas.Images.SetKeyName(18, "Cfapplication.gif");
            this.imgLst_Qas.Images.SetKeyName(19, "close.gif");
            this.imgLst_Qas.Images.SetKeyName(20, "connect.gif");
            this.imgLst_Qas.Images.SetKeyName(21, "CopyCode.gif");
            this.imgLst_Qas.Images.SetKeyName(22, "cut.gif");
            this.imgLst_Qas.Images.SetKeyName(23, "dbindex.gif");
            this.imgLst_Qas.Images.SetKeyName(24, "dbtable.gif");
            this.imgLst_Qas.Images.SetKeyName(25, "delete.gif");
            this.imgLst_Qas.Images.SetKeyName(26, "down.gif");
            this.imgLst_Qas.Images.SetKeyName(27, "dropDownList.gif");
            this.imgLst_Qas.Images.SetKeyName(28, "edit.gif");
            this.imgLst_Qas.Images.SetKeyName(29, "error.gif");
            this.imgLst_Qas.Images.SetKeyName(30, "first.gif");
            this.imgLst_Qas.Images.SetKeyName(31, "FORM_D.gif");
            this.imgLst_Qas.Images.SetKeyName(32, "info.jpg");
            this.imgLst_Qas.Images.SetKeyName(33, "JSPGetProperty.gif");
            this.imgLst_Qas.Images.SetKeyName(34, "JSPInclude.gif");
            this.imgLst_Qas.Images.SetKeyName(35, "last.gif");
            this.imgLst_Qas.Images.SetKeyName(36, "listBox.gif");
            this.imgLst_Qas.Images.SetKeyName(37, "load.gif");
            this.imgLst_Qas.Images.SetKeyName(38, "next.gif");
            this.imgLst_Qas.Images.SetKeyName(39, "open.gif");
            this.imgLst_Qas.Images.SetKeyName(40, "Page_Load.gif");
            this.imgLst_Qas.Images.SetKeyName(41, "previous.gif");
            this.imgLst_Qas.Images.SetKeyName(42, "right.gif");
            this.imgLst_Qas.Images.SetKeyName(43, "RS_PI.gif");
            this.imgLst_Qas.Images.SetKeyName(44, "save.gif");
            this.imgLst_Qas.Images.SetKeyName(45, "search.gif");
            this.imgLst_Qas.Images.SetKeyName(46, "seealso1a.gif");
            this.imgLst_Qas.Images.SetKeyName(47, "success.gif");
            this.imgLst_Qas.Images.SetKeyName(48, "TRANS.gif");
            this.imgLst_Qas.Images.SetKeyName(49, "undo.gif");
            this.imgLst_Qas.Images.SetKeyName(50, "UR_PI.gif");
            this.imgLst_Qas.Images.SetKeyName(51, "xna.gif");
            // 
            // pnl_Expand
            // 
            this.pnl_Expand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Expand.Controls.Add(this.btn_ReLoad);
            this.pnl_Expand.Controls.Add(this.btn_CloseExpand);
            this.pnl_Expand.Controls.Add(this.btn_ExpandAll);
            this.pnl_Expand.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Expand.Location = new System.Drawing.Point(3, 17);
            this.pnl_Expand.Name = "pnl_Expand";
            this.pnl_Expand.Size = new System.Drawing.Size(215, 30);
            this.pnl_Expand.TabIndex = 1;
            // 
            // btn_ReLoad
            // 
            this.btn_ReLoad.ForeColor = System.Drawing.Color.Firebrick;
            this.btn_ReLoad.Image = global::TelteRel.Properties.Resources.connect;
            this.btn_ReLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ReLoad.Location = new System.Drawing.Point(109, 4);
            this.btn_ReLoad.Name = "btn_ReLoad";
            this.btn_ReLoad.Size = new System.Drawing.Size(102, 23);
            this.btn_ReLoad.TabIndex = 2;
            this.btn_ReLoad.Text = "刷新(ctrl+w)";
            this.btn_ReLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_ReLoad.UseVisualStyleBackColor = true;
            this.btn_ReLoad.Click += new System.EventHandler(this.btn_Reload_Click);
            // 
            // btn_CloseExpand
            // 
            this.btn_CloseExpand.AutoSize = true;
            this.btn_CloseExpand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btn_CloseExpand.Location = new System.Drawing.Point(56, 7);
            this.btn_CloseExpand.Name = "btn_CloseExpand";
            this.btn_CloseExpand.Size = new System.Drawing.Size(47, 16);
            this.btn_CloseExpand.TabIndex = 1;
            this.btn_CloseExpand.TabStop = true;
            this.btn_CloseExpand.Text = "折叠";
            this.btn_CloseExpand.UseVisualStyleBackColor = true;
            this.btn_CloseExpand.CheckedChanged += new System.EventHandler(this.btn_CloseExpand_CheckedChanged);
            // 
            // btn_ExpandAll
            // 
            this.btn_ExpandAll.AutoSize = true;
            this.btn_ExpandAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btn_ExpandAll.Location = new System.Drawing.Point(4, 7);
            this.btn_ExpandAll.Name = "btn_ExpandAll";
            this.btn_ExpandAll.Size = new System.Drawing.Size(47, 16);
            this.btn_ExpandAll.TabIndex = 0;
            this.btn_ExpandAll.TabStop = true;
            this.btn_ExpandAll.Text = "展开";
            this.btn_ExpandAll.UseVisualStyleBackColor = true;
            this.btn_ExpandAll.CheckedChanged += new System.EventHandler(this.btn_ExpandAll_CheckedChanged);
            // 
            // splitCtrl_2
            // 
            this.splitCtrl_2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitCtrl_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCtrl_2.Location = new System.Drawing.Point(0, 0);
            this.splitCtrl_2.Name = "splitCtrl_2";
            this.splitCtrl_2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCtrl_2.Panel1
            // 
            this.splitCtrl_2.Panel1.Controls.Add(this.edit_Sql);
            // 
            // splitCtrl_2.Panel2
            // 
            this.splitCtrl_2.Panel2.Controls.Add(this.xtc_Result);
            this.splitCtrl_2.Size = new System.Drawing.Size(697, 368);
            this.splitCtrl_2.SplitterDistance = 148;
            this.splitCtrl_2.TabIndex = 0;
            // 
            // edit_Sql
            // 
            this.edit_Sql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edit_Sql.Location = new System.Drawing.Point(0, 0);
            this.edit_Sql.Name = "edit_Sql";
            this.edit_Sql.Size = new System.Drawing.Size(693, 144);
            this.edit_Sql.SupportContext = false;
            this.edit_Sql.SupportHistry = false;
            this.edit_Sql.SupportKeyWord = false;
            this.edit_Sql.TabIndex = 0;
            this.edit_Sql.Text = "";
            this.edit_Sql.Value = "";
            this.edit_Sql.WordWrap = false;
            // 
            // xtc_Result
            // 
            this.xtc_Result.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.xtc_Result.Controls.Add(this.tab_Result);
            this.xtc_Result.Controls.Add(this.tab_Msg);
            this.xtc_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtc_Result.Location = new System.Drawing.Point(0, 0);
            this.xtc_Result.Multiline = true;
            this.xtc_Result.Name = "xtc_Result";
            this.xtc_Result.SelectedIndex = 0;
            this.xtc_Result.Size = new System.Drawing.Size(693, 212);
            this.xtc_Result.TabIndex = 0;
            // 
            // tab_Result
            // 
            this.tab_Result.AutoScroll = true;
            this.tab_Result.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.tab_Result.Location = new System.Drawing.Point(4, 4);
            this.tab_Result.Name = "tab_Result";
            this.tab_Result.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Result.Size = new System.Drawing.Size(685, 186);
            this.tab_Result.TabIndex = 0;
            this.tab_Result.Text = "结果";
            this.tab_Result.UseVisualStyleBackColor = true;
            // 
            // tab_Msg
            // 
            this.tab_Msg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.tab_Msg.Controls.Add(this.edit_Msg);
            this.tab_Msg.Location = new System.Drawing.Point(4, 4);
            this.tab_Msg.Name = "tab_Msg";
            this.tab_Msg.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Msg.Size = new System.Drawing.Size(685, 186);
            this.tab_Msg.TabIndex = 1;
            this.tab_Msg.Text = "信息";
            this.tab_Msg.UseVisualStyleBackColor = true;
            // 
            // edit_Msg
            // 
            this.edit_Msg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.edit_Msg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edit_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edit_Msg.Location = new System.Drawing.Point(3, 3);
            this.edit_Msg.Name = "edit_Msg";
            this.edit_Msg.ReadOnly = true;
            this.edit_Msg.Size = new System.Drawing.Size(649, 180);
            this.edit_Msg.TabIndex = 0;
            this.edit_Msg.Text = "";
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.lbl_Split);
            this.panel_Bottom.Controls.Add(this.lbl_Status);
            this.panel_Bottom.Controls.Add(this.lbl_Status1);
            this.panel_Bottom.Controls.Add(this.lbl_Split2);
            this.panel_Bottom.Controls.Add(this.lbl_Split1);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 413);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(922, 35);
            this.panel_Bottom.TabIndex = 1;
            // 
            // lbl_Split
            // 
            this.lbl_Split.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Split.AutoSize = true;
            this.lbl_Split.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Split.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Split.Location = new System.Drawing.Point(589, 8);
            this.lbl_Split.Name = "lbl_Split";
            this.lbl_Split.Size = new System.Drawing.Size(20, 19);
            this.lbl_Split.TabIndex = 9;
            this.lbl_Split.Text = ";";
            // 
            // lbl_Status
            // 
            this.lbl_Status.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Status.Location = new System.Drawing.Point(50, 14);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(0, 12);
            this.lbl_Status.TabIndex = 1;
            // 
            // lbl_Status1
            // 
            this.lbl_Status1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_Status1.AutoSize = true;
            this.lbl_Status1.Location = new System.Drawing.Point(11, 14);
            this.lbl_Status1.Name = "lbl_Status1";
            this.lbl_Status1.Size = new System.Drawing.Size(35, 12);
            this.lbl_Status1.TabIndex = 0;
            this.lbl_Status1.Text = "状态:";
            // 
            // lbl_Split2
            // 
            this.lbl_Split2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Split2.AutoSize = true;
            this.lbl_Split2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Split2.Location = new System.Drawing.Point(604, 8);
            this.lbl_Split2.Name = "lbl_Split2";
            this.lbl_Split2.Size = new System.Drawing.Size(297, 19);
            this.lbl_Split2.TabIndex = 8;
            this.lbl_Split2.Text = "号隔开.(注释以--开头，以;结尾)";
            // 
            // lbl_Split1
            // 
            this.lbl_Split1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Split1.AutoSize = true;
            this.lbl_Split1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Split1.Location = new System.Drawing.Point(367, 8);
            this.lbl_Split1.Name = "lbl_Split1";
            this.lbl_Split1.Size = new System.Drawing.Size(218, 19);
            this.lbl_Split1.TabIndex = 7;
            this.lbl_Split1.Text = "执行多条语句，请用分号";
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.toolStrip_Qas);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(922, 45);
            this.panel_Top.TabIndex = 0;
            // 
            // toolStrip_Qas
            // 
            this.toolStrip_Qas.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.toolStrip_Qas.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Qas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_ChangeDataBase,
            this.toolStripSeparator3,
            this.btn_Open,
            this.btn_Save,
            this.btn_SaveAs,
            this.toolStripSeparator4,
            this.btn_CheckSql,
            this.btn_Run,
            this.toolStripSeparator2,
            this.btn_ShowContext,
            this.btn_Undo,
            this.btn_Redo,
            this.toolStripSeparator5,
            this.btn_Copy,
            this.btn_Cut,
            this.btn_Paste,
            this.toolStripSeparator,
            this.btn_About,
            this.toolStripSeparator6,
            this.btn_Help});
            this.toolStrip_Qas.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Qas.Name = "toolStrip_Qas";
            this.toolStrip_Qas.Size = new System.Drawing.Size(922, 26);
            this.toolStrip_Qas.TabIndex = 0;
            this.toolStrip_Qas.Text = "toolStrip1";
            // 
            // btn_ChangeDataBase
            // 
            this.btn_ChangeDataBase.ForeColor = System.Drawing.Color.Blue;
            this.btn_ChangeDataBase.Image = global::TelteRel.Properties.Resources.connect;
            this.btn_ChangeDataBase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ChangeDataBase.Name = "btn_ChangeDataBase";
            this.btn_ChangeDataBase.Size = new System.Drawing.Size(109, 23);
            this.btn_ChangeDataBase.Text = "切换数据库(F6)";
            this.btn_ChangeDataBase.Click += new System.EventHandler(this.btn_ChangeWorkDb_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
            // 
            // btn_Open
            // 
            this.btn_Open.Image = global::TelteRel.Properties.Resources.open1;
            this.btn_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(96, 23);
            this.btn_Open.Text = "打开(Ctrl+n)";
            this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Image = global::TelteRel.Properties.Resources.save;
            this.btn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(95, 23);
            this.btn_Save.Text = "保存(Ctrl+s)";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.Image = global::TelteRel.Properties.Resources.save;
            this.btn_SaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(64, 23);
            this.btn_SaveAs.Text = "另存为";
            this.btn_SaveAs.Click += new System.EventHandler(this.btn_SaveAs_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 26);
            // 
            // btn_CheckSql
            // 
            this.btn_CheckSql.Image = global::TelteRel.Properties.Resources.right;
            this.btn_CheckSql.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_CheckSql.Name = "btn_CheckSql";
            this.btn_CheckSql.Size = new System.Drawing.Size(96, 23);
            this.btn_CheckSql.Text = "验证SQL(F3)";
            this.btn_CheckSql.Click += new System.EventHandler(this.btn_CheckSql_Click);
            // 
            // btn_Run
            // 
            this.btn_Run.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.btn_Run.ForeColor = System.Drawing.Color.Blue;
            this.btn_Run.Image = global::TelteRel.Properties.Resources.next;
            this.btn_Run.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Run.Name = "btn_Run";
            this.btn_Run.Size = new System.Drawing.Size(88, 23);
            this.btn_Run.Text = "执行 (F5)";
            this.btn_Run.Click += new System.EventHandler(this.btn_Run_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // btn_ShowContext
            // 
            this.btn_ShowContext.Image = global::TelteRel.Properties.Resources.paper_content_pencil_48;
            this.btn_ShowContext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ShowContext.Name = "btn_ShowContext";
            this.btn_ShowContext.Size = new System.Drawing.Size(118, 23);
            this.btn_ShowContext.Text = "智能提示(Ctrl+J)";
            this.btn_ShowContext.Click += new System.EventHandler(this.btn_ShowContext_Click);
            // 
            // btn_Undo
            // 
            this.btn_Undo.Image = global::TelteRel.Properties.Resources.undo1;
            this.btn_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.Size = new System.Drawing.Size(99, 23);
            this.btn_Undo.Text = "撤销(Ctrl+Q)";
            this.btn_Undo.Click += new System.EventHandler(this.btn_Undo_Click);
            // 
            // btn_Redo
            // 
            this.btn_Redo.Image = global::TelteRel.Properties.Resources.redo;
            this.btn_Redo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Redo.Name = "btn_Redo";
            this.btn_Redo.Size = new System.Drawing.Size(96, 23);
            this.btn_Redo.Text = "重做(Ctrl+Y)";
            this.btn_Redo.Click += new System.EventHandler(this.btn_Redo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 26);
            // 
            // btn_Copy
            // 
            this.btn_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_Copy.Image")));
            this.btn_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new System.Drawing.Size(97, 21);
            this.btn_Copy.Text = "复制(Ctrl+C)";
            this.btn_Copy.Click += new System.EventHandler(this.btn_Copy_Click);
            // 
            // btn_Cut
            // 
            this.btn_Cut.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cut.Image")));
            this.btn_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Cut.Name = "btn_Cut";
            this.btn_Cut.Size = new System.Drawing.Size(97, 21);
            this.btn_Cut.Text = "剪切(Ctrl+X)";
            this.btn_Cut.Click += new System.EventHandler(this.btn_Cut_Click);
            // 
            // btn_Paste
            // 
            this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
            this.btn_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Paste.Name = "btn_Paste";
            this.btn_Paste.Size = new System.Drawing.Size(97, 21);
            this.btn_Paste.Text = "粘贴(Ctrl+V)";
            this.btn_Paste.Click += new System.EventHandler(this.btn_Paste_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 26);
            // 
            // btn_About
            // 
            this.btn_About.Image = global::TelteRel.Properties.Resources.info;
            this.btn_About.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_About.Name = "btn_About";
            this.btn_About.Size = new System.Drawing.Size(52, 21);
            this.btn_About.Text = "关于";
            this.btn_About.Click += new System.EventHandler(this.btn_About_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 37);
            // 
            // btn_Help
            // 
            this.btn_Help.Image = global::TelteRel.Properties.Resources.info;
            this.btn_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.Size = new System.Drawing.Size(73, 21);
            this.btn_Help.Text = "帮助(F1)";
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // FrmQueryAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 448);
            this.Controls.Add(this.panel_QA);
            this.Name = "FrmQueryAnalysis";
            this.ShowHelp = true;
            this.Text = "查询分析器";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmQueryAnalysis_FormClosing);
            this.Load += new System.EventHandler(this.FrmQueryAnalysis_Load);
            this.panel_QA.ResumeLayout(false);
            this.splitCtrl_1.Panel1.ResumeLayout(false);
            this.splitCtrl_1.Panel2.ResumeLayout(false);
            this.splitCtrl_1.ResumeLayout(false);
            this.grp_Qas.ResumeLayout(false);
            this.pnl_Expand.ResumeLayout(false);
            this.pnl_Expand.PerformLayout();
            this.splitCtrl_2.Panel1.ResumeLayout(false);
            this.splitCtrl_2.Panel2.ResumeLayout(false);
            this.splitCtrl_2.ResumeLayout(false);
            this.xtc_Result.ResumeLayout(false);
            this.tab_Msg.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.toolStrip_Qas.ResumeLayout(false);
            this.toolStrip_Qas.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 资源文件
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ToolStrip toolStrip_Qas;
        private ToolStripButton btn_ChangeDataBase;
        private ToolStripButton btn_Run;
        private ToolStripButton btn_Open;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_Save;
        private ToolStripButton btn_SaveAs;
        private ToolStripButton btn_CheckSql;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton btn_About;
        private ToolStripButton btn_Cut;
        private ToolStripButton btn_Copy;
        private ToolStripButton btn_Paste;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator5;
        private Panel pnl_Expand;
        private RadioButton btn_CloseExpand;
        private RadioButton btn_ExpandAll;
        private Button btn_ReLoad;
        private ToolStripButton btn_Redo;
        private ToolStripButton btn_Undo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_ShowContext;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btn_Help;
    }
}
