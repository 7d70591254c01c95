using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrireRa.WinForm.Util.TipUtil;
using BrireRa.Util.General;
using System.Diagnostics;
using System.ComponentModel;

namespace BrireRa.WinForm.BaseFrm
{
    public class FrmAbout : FrmBase
    {
        private IContainer components = null;

        private Panel pnl_Image;
        private RichTextBox edit_Descri;
        private PictureBox pic_BackGround;
        private RichTextBox edit_CopyRight;
        private Button btn_SystemInfo;
        private Panel pnl_Descri;

        /// <summary>
        /// Empty means "not set by the caller": the Load handler fills these from assembly
        /// attributes only while they are still empty, so values assigned through Product or
        /// Description before the form loads are kept.
        /// </summary>
        string m_Product = string.Empty;
        string m_Description = string.Empty;
        string m_HomePage = "http://www.homepage.example";
        string m_Email = "contact@homepage.example";

        public FrmAbout()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.pnl_Image = new System.Windows.Forms.Panel();
            this.btn_SystemInfo = new System.Windows.Forms.Button();
            this.pic_BackGround = new System.Windows.Forms.PictureBox();
            this.pnl_Descri = new System.Windows.Forms.Panel();
            this.edit_CopyRight = new System.Windows.Forms.RichTextBox();
            this.edit_Descri = new System.Windows.Forms.RichTextBox();
            this.pnl_Image.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pic_BackGround ) ).BeginInit();
            this.pnl_Descri.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Image
            // 
            this.pnl_Image.Controls.Add( this.btn_SystemInfo );
            this.pnl_Image.Controls.Add( this.pic_BackGround );
            this.pnl_Image.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Image.Location = new System.Drawing.Point( 9, 8 );
            this.pnl_Image.Name = "pnl_Image";
            this.pnl_Image.Size = new System.Drawing.Size( 184, 182 );
            this.pnl_Image.TabIndex = 1;
            // 
            // btn_SystemInfo
            // 
            this.btn_SystemInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SystemInfo.Location = new System.Drawing.Point( 109, 159 );
            this.btn_SystemInfo.Name = "btn_SystemInfo";
            this.btn_SystemInfo.Size = new System.Drawing.Size( 75, 23 );
            this.btn_SystemInfo.TabIndex = 1;
            this.btn_SystemInfo.Text = "系统信息";
            this.btn_SystemInfo.UseVisualStyleBackColor = true;
            this.btn_SystemInfo.Click += new System.EventHandler( this.btn_SystemInfo_Click );
            // 
            // pic_BackGround
            // 
            this.pic_BackGround.BackColor = System.Drawing.SystemColors.Window;
            this.pic_BackGround.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_BackGround.Image = global::BrireRa.WinForm.Properties.Resources.BrireRa;
            this.pic_BackGround.Location = new System.Drawing.Point( 0, 0 );
            this.pic_BackGround.Name = "pic_BackGround";
            this.pic_BackGround.Size = new System.Drawing.Size( 166, 153 );
            this.pic_BackGround.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_BackGround.TabIndex = 0;
            this.pic_BackGround.TabStop = false;
            // 
            // pnl_Descri
            // 
            this.pnl_Descri.Controls.Add( this.edit_CopyRight );
            this.pnl_Descri.Controls.Add( this.edit_Descri );
            this.pnl_Descri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Descri.Location = new System.Drawing.Point( 193, 8 );
            this.pnl_Descri.Name = "pnl_Descri";
            this.pnl_Descri.Size = new System.Drawing.Size( 291, 182 );
            this.pnl_Descri.TabIndex = 2;
            // 
            // edit_CopyRight
            // 
            this.edit_CopyRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edit_CopyRight.DetectUrls = false;
            this.edit_CopyRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edit_CopyRight.Enabled = false;
            this.edit_CopyRight.Font = new System.Drawing.Font( "宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 134 ) ) );
            this.edit_CopyRight.Location = new System.Drawing.Point( 0, 75 );
            this.edit_CopyRight.Name = "edit_CopyRight";
            this.edit_CopyRight.ReadOnly = true;
            this.edit_CopyRight.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.edit_CopyRight.ShowSelectionMargin = true;
            this.edit_CopyRight.Size = new System.Drawing.Size( 291, 107 );
            this.edit_CopyRight.TabIndex = 1;
            this.edit_CopyRight.Text = "    版本: Version\n    网址: http://www.homepage.example\n    邮箱: contact@homepage.example\n\n     Copyright © 2008-Now" +
                "Year BrireRa.\n          All Rights Reserved";
            // 
            // edit_Descri
            // 
            this.edit_Descri.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edit_Descri.Dock = System.Windows.Forms.DockStyle.Top;
            this.edit_Descri.Enabled = false;
            this.edit_Descri.Location = new System.Drawing.Point( 0, 0 );
            this.edit_Descri.Name = "edit_Descri";
            this.edit_Descri.ReadOnly = true;
            this.edit_Descri.ShowSelectionMargin = true;
            this.edit_Descri.Size = new System.Drawing.Size( 291, 75 );
            this.edit_Descri.TabIndex = 0;
            this.edit_Descri.Text = "";
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 493, 198 );
            this.Controls.Add( this.pnl_Descri );
            this.Controls.Add( this.pnl_Image );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpIco = "C:\\Program Files\\Microsoft Visual Studio 10.0\\Common7\\IDE\\BrireRaHelp.ico";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.Padding = new System.Windows.Forms.Padding( 9, 8, 9, 8 );
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "关于我们";
            this.Load += new System.EventHandler( this.FrmAbout_Load );
            this.pnl_Image.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pic_BackGround ) ).EndInit();
            this.pnl_Descri.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        /// <summary>
        /// The designer text is split across two literals that join into "NowYear", so the year
        /// replacement finds it. A null or empty product or description leaves the first or second
        /// line of the description box blank.
        /// </summary>
        private void FrmAbout_Load( object sender, EventArgs e )
        {
            // Loads the assembly from the running executable's path so its version and its product
            // and description attributes can be read.
            Assembly currentAssembly = Assembly.LoadFile( Application.ExecutablePath );
            edit_CopyRight.Text = edit_CopyRight.Text.Replace( "Version", currentAssembly.GetName().Version.ToString() );
            edit_CopyRight.Text = edit_CopyRight.Text.Replace( "NowYear", DateTime.Now.Year.ToString() );
            // Checked here rather than always assigned so that a caller's earlier Product or
            // Description value wins over the attribute.
            if ( string.IsNullOrEmpty( m_Product ) )
            {
                m_Product = GetAssemblyProduct( currentAssembly );
            }
            if ( string.IsNullOrEmpty( m_Description ) )
            {
                m_Description = GetAssemblyDescription( currentAssembly );
            }
            edit_Descri.Text = m_Product + Environment.NewLine + m_Description;
        }

        /// <summary>
        /// Returns the Product of the first AssemblyProductAttribute, ignoring inherited ones, or
        /// an empty string when the assembly is null or has no such attribute.
        /// </summary>
        private string GetAssemblyProduct( Assembly currentAssembly )
        {
            if ( currentAssembly == null )
            {
                return string.Empty;
            }
            object[] atts = currentAssembly.GetCustomAttributes( typeof( AssemblyProductAttribute ), false );
            if ( atts.Length == 0 )
            {
                return "";
            }
            return ( (AssemblyProductAttribute)atts[0] ).Product;
        }

        /// <summary>
        /// Works like GetAssemblyProduct, but reads AssemblyDescriptionAttribute.
        /// </summary>
        private string GetAssemblyDescription( Assembly currentAssembly )
        {
            if ( currentAssembly == null )
            {
                return string.Empty;
            }
            object[] atts = currentAssembly.GetCustomAttributes( typeof( AssemblyDescriptionAttribute ), false );
            if ( atts.Length == 0 )
            {
                return "";
            }
            return ( (AssemblyDescriptionAttribute)atts[0] ).Description;
        }

        /// <summary>
        /// 产品
        /// </summary>
        public string Product
        {
            get
            {
                return m_Product;
            }
            set
            {
                // Rebuilds both lines from the new value and the current Description, so setting
                // one property never wipes the other line.
                edit_Descri.Text = value + Environment.NewLine + Description;
                m_Product = value;
            }
        }

        /// <summary>
        /// 程序描述
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                edit_Descri.Text = Product + Environment.NewLine + value;
                m_Description = value;
            }
        }

        /// <summary>
        /// 主页
        /// </summary>
        public string HomePage
        {
            get
            {
                return m_HomePage;
            }
            set
            {
                // Null or empty values are ignored. This keeps m_HomePage non-empty, since a later
                // string.Replace with an empty search string would throw ArgumentException.
                if ( !string.IsNullOrEmpty( value ) )
                {
                    // If the stored address is no longer in the text, Replace changes nothing, but
                    // the field is still updated.
                    edit_CopyRight.Text = edit_CopyRight.Text.Replace( m_HomePage, value );
                    m_HomePage = value;
                }
            }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                if ( !string.IsNullOrEmpty( value ) )
                {
                    edit_CopyRight.Text = edit_CopyRight.Text.Replace( m_Email, value );
                    m_Email = value;
                }
            }
        }

        /// <summary>
        /// Logo
        /// </summary>
        public Image Logo
        {
            get
            {
                return pic_BackGround.Image;
            }
            set
            {
                // A null logo is ignored, so the image from the resources stays.
                if ( value != null )
                {
                    pic_BackGround.Image = value;
                }
            }
        }

        /// <summary>
        /// Runs systeminfo.exe with no window and shows its redirected output in the info box,
        /// showing a "fetching" message first. Tip_InfoBox.InitBox is called before each
        /// ShowInfoBox. Any failure, such as the program not starting, is logged and shown in an
        /// alert.
        /// </summary>
        private void btn_SystemInfo_Click( object sender, EventArgs e )
        {
            try
            {
                Tip_InfoBox.InitBox();
                ShowInfoBox( "正在获取..." );
                Process p = new Process();
                p.StartInfo.FileName = "systeminfo.exe";
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // ReadToEnd blocks the UI thread until the process has written all its output and
                // closed it.
                string result = p.StandardOutput.ReadToEnd();
                Tip_InfoBox.InitBox();
                ShowInfoBox( result );
                p.Close();
            }
            catch ( Exception ex )
            {
                Logger.SaveLog( Logger.LogDefaultFolder, ex );
                Alert( "获取系统信息失败:\r\n" + ex.Message );
            }
        }
    }
}
