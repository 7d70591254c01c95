/*
 * Serves as a shared base form. It wraps the tip and message-box helpers in short instance
 * methods, shows the form's runtime type name on Ctrl+Shift+F10, and can paint a small help marker
 * in the window frame. When ShowHelp is set, the Load handler resolves the icon path and places
 * the marker rectangle, and SizeChanged keeps it anchored to the right edge. WndProc repaints the
 * marker after certain window messages and opens the About/Help context menu when a click lands
 * inside it. The static InitSkinEvent lets outside code style each instance, because the
 * constructor raises it right after InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BrireRa.Util.General;
using BrireRa.WinForm.Util.General;
using BrireRa.WinForm.Util.TipUtil;
using System.IO;

namespace BrireRa.WinForm.BaseFrm
{
    public class FrmBase : Form
    {
        #region Events
        /// <summary>
        /// Raised by the Help menu item only while ShowHelp is true; with no subscriber that item
        /// does nothing.
        /// </summary>
        public event EventHandler EvtHelp;
        /// <summary>
        /// Raised by the About menu item only while ShowHelp is true; with no subscriber a default
        /// FrmAbout dialog is shown instead.
        /// </summary>
        public event EventHandler EvtAbout;
        /// <summary>
        /// Static, so a handler added once applies to every FrmBase, and every subclass,
        /// constructed afterwards.
        /// </summary>
        public static event InitSkinHandler InitSkinEvent;
        /// <summary>
        /// A null component or an event with no subscribers makes this a no-op.
        /// </summary>
        private static void InitSkin(Component component)
        {
            if (component != null)
            {
                if (InitSkinEvent != null)
                {
                    InitSkinEvent(component);
                }
            }
        }
        #endregion
        #region attributes
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip ctxMs_Help;
        private System.Windows.Forms.ToolStripMenuItem btn_About;
        private System.Windows.Forms.ToolStripMenuItem btn_Help;
        private bool m_ShowHelp = false;
        /// <summary>
        /// Filled by the Load handler with the full path, or null when the file is missing.
        /// ShowHelpIco draws the icon only when this holds more than three characters and otherwise
        /// draws a blue question mark.
        /// </summary>
        private string m_RealHelpIco = String.Empty;
        /// <summary>
        /// A relative name here is prefixed with the application base directory on Load.
        /// </summary>
        private string m_HelpIco = "BrireRaHelp.ico";
        /// <summary>
        /// The marker area in whole-window coordinates, with the origin at the window's top-left
        /// corner rather than the client area. It stays empty until ChangeHelpIcoLS runs with
        /// ShowHelp true.
        /// </summary>
        private System.Drawing.Rectangle m_HelpIcoRect = new Rectangle();
        private string m_FormGuid;
        #endregion
        #region constructors
        public FrmBase()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that skin handlers see the finished menu and form
            // settings.
            InitSkin(this);
        }
        #endregion
        #region override methods


        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees this key combination even
        /// when a child control has focus. For a subclass, GetType shows the subclass name.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.F10)
            {
                Tip_InfoBox.ShowMsg(GetType().FullName);
            }
            base.OnKeyDown(e);
        }
        #endregion
        #region methods
        /// <summary>
        /// Compares exact runtime types, so a subclass of frmType does not match. Returns the first
        /// match in MdiChildren order, or null.
        /// </summary>
        public System.Windows.Forms.Form FindMdiChild(Type frmType)
        {
            for (int i = 0; i < MdiChildren.Length; i++)
            {
                if (MdiChildren[i].GetType() == frmType)
                {
                    return MdiChildren[i];
                }
            }
            return null;
        }
        public void Alert(String msg)
        {
            Tip_MessageBox.Show("警告", msg, Util.TipUtil.MessageType.Alert);
        }
        public void Info(String msg)
        {
            Tip_MessageBox.Show("提示", msg, Util.TipUtil.MessageType.Info);
        }
        public bool Confirm(String msg)
        {
            return Confirm("请确认", msg);
        }
        public bool Confirm(String caption, String msg)
        {
            // Only Yes counts as confirmation; any other result returns false.
            DialogResult dr = Tip_MessageBox.Show(caption, msg, Util.TipUtil.MessageType.Question);
            if (dr == DialogResult.Yes) {
                return true;
            } else {
                return false;
            }
        }
        public void Error(String msg)
        {
            Tip_MessageBox.Show("错误", msg, Util.TipUtil.MessageType.Error);
        }
        public void ShowWaitDialog(String title, String msg, ActionHandler method)
        {
            Tip_WaitDialogBox.ShowWaitDialog(title, msg, method);
        }
        public void ShowTip(String title, String msg)
        {
            Tip_WaitDialogBox.ShowTip(title, msg);
        }
        public void ShowTip(String msg)
        {
            Tip_WaitDialogBox.ShowTip(null, msg);
        }
        public void HideTip()
        {
            Tip_WaitDialogBox.HideTip();
        }
        public void AutoTip(String title, String msg, int milliseconds)
        {
            Tip_WaitDialogBox.AutoTip(title, msg, milliseconds);
        }
        public void AutoTip(String msg, int milliseconds)
        {
            Tip_WaitDialogBox.AutoTip(null, msg, milliseconds);
        }
        /// <summary>
        /// These overloads anchor the message to parentControl through Tip_ContextMenuBox rather
        /// than showing a message box. Success uses the Right message type.
        /// </summary>
        public void Info(Control parentControl, String msg)
        {
            Tip_ContextMenuBox.Show(parentControl, msg, Util.TipUtil.MessageType.Info);
        }
        public void Alert(Control parentControl, String msg)
        {
            Tip_ContextMenuBox.Show(parentControl, msg, Util.TipUtil.MessageType.Alert);
        }
        public void Error(Control parentControl, String msg)
        {
            Tip_ContextMenuBox.Show(parentControl, msg, Util.TipUtil.MessageType.Error);
        }
        public void Success(Control parentControl, String msg)
        {
            Tip_ContextMenuBox.Show(parentControl, msg, Util.TipUtil.MessageType.Right);
        }
        public void ShowInfoBox(String msg)
        {
            Tip_InfoBox.ShowMsg(msg);
        }
        public void ShowInfoBox(Exception ex)
        {
            Tip_InfoBox.ShowException(ex);
        }
        public Control GetBaseControl(Control currentControl)
        {
            return ControlUtil.GetBaseControl(currentControl);
        }
        public List<Control> GetChildControls(Control currentControl)
        {
            return ControlUtil.GetChildControls(currentControl);
        }
        #endregion

        #region properties
        /// <summary>
        /// Read by Load, SizeChanged, the message handlers and both menu handlers. If it is turned
        /// on after Load, path resolution is skipped and m_RealHelpIco stays empty, so the marker
        /// is drawn as "?".
        /// </summary>
        [DefaultValue(false), Category("HelpDocument"), Description("获取或者设置是否显示帮助图标")]
        public bool ShowHelp
        {
            get { return m_ShowHelp; }
            set { m_ShowHelp = value; }
        }
        /// <summary>
        /// Load overwrites a relative value with the absolute path.
        /// </summary>
        [Browsable(false), DefaultValue(false), Category("HelpDocument"), Description("获取或者设置帮助图标")]
        public string HelpIco
        {
            get { return m_HelpIco; }
            set { m_HelpIco = value; }
        }

        #endregion

        #region dllimports
        /// <summary>
        /// GetWindowDC gives a device context for the whole window, including title bar and border,
        /// which lets the marker be drawn outside the client area.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);
        [DllImport("User32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
        [DllImport("Kernel32.dll", EntryPoint = "GetLastError")]
        static extern int GetLastError();
        #endregion

        #region private methods

        /// <summary>
        /// Draws only when ShowHelp is on and the platform is Win32NT. The Graphics is disposed
        /// before ReleaseDC so the handle is not released while it is still in use.
        /// </summary>
        private void ShowHelpIco(ref Message m)
        {
            if (ShowHelp && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                Graphics g = Graphics.FromHdc(hDC);
                // A length above 3 separates a resolved path from the empty initial value; null is
                // what Load sets when the file does not exist.
                if (m_RealHelpIco != null && m_RealHelpIco.Length > 3)
                {
                    using (Icon ico = new Icon(m_RealHelpIco))
                    {
                        g.DrawIcon(ico, m_HelpIcoRect);
                    }
                }
                else
                {
                    g.DrawString("?", Font, Brushes.Blue, m_HelpIcoRect);
                }
                g.Dispose();
                ReleaseDC(m.HWnd, hDC);
            }
        }
        private void ShowHelpContent(ref Message m)
        {
            if (ShowHelp)
            {
                // The Point(int) constructor takes x from the low 16 bits and y from the high 16
                // bits. Subtracting Left and Top converts the screen point into window
                // coordinates, so a window at (100, 50) clicked at (600, 65) gives (500, 15).
                Point p = new Point((int)m.LParam);
                p.Offset(-Left, -Top);
                if (m_HelpIcoRect.Contains(p))
                {
                    // Moves the menu 15 pixels up and left of the click before showing it relative
                    // to the form.
                    p.Offset(-15, -15);
                    ctxMs_Help.Show(this, p);
                }
            }
        }
        /// <summary>
        /// Puts the marker 150 px in from the right of the full window bounds, 8 px down, at 20x15;
        /// a window 600 wide gives X = 450. Nothing changes while ShowHelp is false.
        /// </summary>
        private void ChangeHelpIcoLS()
        {
            if (ShowHelp)
            {
                m_HelpIcoRect.X = Bounds.Width - 150;
                m_HelpIcoRect.Y = 8;
                m_HelpIcoRect.Width = 20;
                m_HelpIcoRect.Height = 15;
            }
        }
        /// <summary>
        /// Skipped in the designer. Resolves HelpIco once: a relative name becomes BaseDirectory +
        /// name, and m_RealHelpIco gets that path only if the file exists, else null.
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            if (ShowHelp)
            {
                ChangeHelpIcoLS();
                if (!Path.IsPathRooted(HelpIco))
                {
                    HelpIco = AppDomain.CurrentDomain.BaseDirectory + HelpIco;
                }
                if (File.Exists(HelpIco))
                {
                    m_RealHelpIco = HelpIco;
                }
                else
                {
                    m_RealHelpIco = null;
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the default frame handling finishes before the marker
            // is drawn over it.
            base.WndProc(ref m);
            if (DesignMode)
                return;
            switch (m.Msg)
            {
                // The two codes in this group lead to a repaint of the marker, and the third to
                // the click hit-test.
                case 0x0085:
                case 0x0086:
                    ShowHelpIco(ref m);
                    break;
                case 0x00A1:
                    ShowHelpContent(ref m);
                    break;
            }
        }
        /// <summary>
        /// Keeps the marker's X tied to the right edge as the window is resized.
        /// </summary>
        private void FrmBase_SizeChanged(object sender, EventArgs e)
        {
            ChangeHelpIcoLS();
        }
        private void btn_About_Click(object sender, EventArgs e)
        {
            // Does nothing unless ShowHelp is on; EvtAbout subscribers replace the default modal
            // FrmAbout.
            if (ShowHelp)
            {
                if (EvtAbout != null)
                {
                    EvtAbout(btn_About, new EventArgs());
                }
                else
                {
                    FrmAbout frm = new FrmAbout();
                    frm.ShowDialog();
                }
            }
        }
        private void btn_Help_Click(object sender, EventArgs e)
        {
            if (ShowHelp)
            {
                if (EvtHelp != null)
                {
                    EvtHelp(btn_Help, new EventArgs());
                }
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// 获取或者设置当前表单的唯一标识
        /// </summary>
        [Description("获取或者设置当前表单的唯一标识")]
        public string FormGUID
        {
            get { return m_FormGuid; }
            protected set { m_FormGuid = value; }
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the About/Help context menu, wires Load and SizeChanged to the help-marker
        /// handlers and turns on KeyPreview for the Ctrl+Shift+F10 shortcut.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.ctxMs_Help = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btn_About = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMs_Help.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxMs_Help
            // 
            this.ctxMs_Help.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_About,
            this.btn_Help});
            this.ctxMs_Help.Name = "ctxMs_Help";
            this.ctxMs_Help.Size = new System.Drawing.Size(101, 48);
            // 
            // btn_About
            // 
            this.btn_About.Image = global::BrireRa.WinForm.Properties.Resources.BrireRa;
            this.btn_About.Name = "btn_About";
            this.btn_About.Size = new System.Drawing.Size(100, 22);
            this.btn_About.Text = "关于";
            this.btn_About.Click += new System.EventHandler(this.btn_About_Click);
            // 
            // btn_Help
            // 
            this.btn_Help.Image = global::BrireRa.WinForm.Properties.Resources.info;
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.Size = new System.Drawing.Size(100, 22);
            this.btn_Help.Text = "帮助";
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 322);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBase";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            this.SizeChanged += new System.EventHandler(this.FrmBase_SizeChanged);
            this.ctxMs_Help.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
