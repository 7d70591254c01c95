/*
 * Extends RichTextBox with three optional features, each switched on through a property that is
 * ignored in design mode: a typed-text history stepped with Ctrl+Q and Ctrl+Y, keyword
 * highlighting, and a drop-down keyword list opened with Ctrl+J. Keywords come from the project
 * config section whose IntellisenseName matches the control's Name, or from AddKeyWord, and are
 * kept in one dictionary shared by highlighting and the list. Every user edit reaches
 * OnTextChanged, which stores the text as a new history step and re-colours the caret's line. Code
 * that changes Text itself sets m_LockHistry around the change so it is not stored or re-coloured
 * twice. Hiding the list with a keyword selected swaps the partial word before the caret for that
 * keyword.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using BrireRa.Util.General;
using BrireRa.Util.ProjCfg;
using System.Xml;
using System.ComponentModel;
using BrireRa.WinForm.Editor.IntellisenseEditor;

namespace BrireRa.WinForm.Editor.IntellisenseEditor
{
    /// <summary>
    /// 支持Intellisense功能的编辑器
    /// </summary>
    [ToolboxItem(true)]
    public class EditIntellisense : RichTextBox
    {
        /// <summary>
        /// Sends raw window messages to the editor's handle; it is used only to stop repainting
        /// before bulk edits and turn it back on after them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, System.IntPtr lParam);

        /// <summary>
        /// Disposes the designer container when disposing, then lets RichTextBox release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a non-wrapping multiline layout with both scroll bars and wires the key and mouse
        /// handlers that drive history and the keyword list.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditIntellisense
            // 
            this.Width = 100;
            this.Height = 150;
            this.WordWrap = false;
            this.ScrollBars = RichTextBoxScrollBars.Both;
            this.Multiline = true;
            this.KeyDown += new KeyEventHandler(this.EditIntellisense_KeyDown);
            this.MouseDown += new MouseEventHandler(this.EditIntellisense_MouseDown);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keyword text to display options; stays null until SupportContext or SupportKeyWord is
        /// turned on, and AddKeyWord throws while it is null.
        /// </summary>
        private Dictionary<string, KeyWordOption> m_KeyWords = null;

        /// <summary>
        /// History steps keyed by position; InitHistry puts an empty text at position 0 and each
        /// recorded edit goes to m_CurrentPosition + 1.
        /// </summary>
        private Dictionary<int, string> m_HistryList = new Dictionary<int, string>();

        /// <summary>
        /// Position of the history step now shown; GotoPrev and GotoNext move it by one and
        /// ChangeValueWithHistry advances it after storing text.
        /// </summary>
        private int m_CurrentPosition = 0;

        /// <summary>
        /// With Control these give the defaults Ctrl+Y for next, Ctrl+Q for previous and Ctrl+J for
        /// the keyword list; the Set…Key methods change them.
        /// </summary>
        private Keys m_GoNextKey = Keys.Y;

        private Keys m_GoPrevKey = Keys.Q;

        private Keys m_GoContextKey = Keys.J;

        private bool m_SupportHistry = false;

        private bool m_SupportContext = false;

        private bool m_SupportKeyWord = false;

        private IntellisenseContext m_EditIntellisenseContext = null;

        /// <summary>
        /// While true, OnTextChanged skips history and highlighting, so text set by the code itself
        /// is not stored as a new step.
        /// </summary>
        private bool m_LockHistry = false;
        /// <summary>
        /// 初始化Intellisense类
        /// </summary>
        public EditIntellisense()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 初始化Intellisense类
        /// </summary>
        public EditIntellisense(System.ComponentModel.IContainer container)
            : base()
        {
            // Adding to the container lets the designer's container dispose the control with its
            // owner.
            if (container != null)
            {
                container.Add(this);
            }
            this.InitializeComponent();
        }

        /// <summary>
        /// 获取或设置是否支持历史记录
        /// </summary>
        [Browsable(false)]
        public bool SupportHistry
        {
            get { return m_SupportHistry; }
            set
            {
                // In design mode the value is discarded, so none of the features are on in the
                // designer.
                if (!this.DesignMode)
                {
                    m_SupportHistry = value;
                    if (value)
                    {
                        // Enabling history always resets it to a single empty step, dropping any
                        // earlier steps.
                        this.InitHistry();
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置是否支持上下文下拉列表
        /// </summary>
        [Browsable(false)]
        public bool SupportContext
        {
            get { return m_SupportContext; }
            set
            {
                if (!this.DesignMode)
                {
                    m_SupportContext = value;
                    if (value)
                    {
                        // Loads keywords first, because the list built below copies the keys of
                        // m_KeyWords; reading the property forces that list to be created now
                        // instead of on the first key press.
                        this.LoadKeyWordsCfg();
                        object o = this.EditIntellisenseContext;
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置是否支持关键字高亮显示
        /// </summary>
        [Browsable(false)]
        public bool SupportKeyWord
        {
            get { return m_SupportKeyWord; }
            set
            {
                if (!this.DesignMode)
                {
                    m_SupportKeyWord = value;
                    if (value)
                    {
                        // Replaces m_KeyWords with a new dictionary from the config, so keywords
                        // added by AddKeyWord before this point are dropped.
                        this.LoadKeyWordsCfg();
                    }
                }
            }
        }

        #region 事件

        void EditIntellisense_MouseDown(object sender, MouseEventArgs e)
        {
            // A left or right click hides an open list after clearing its selection, so no keyword
            // is inserted when it closes.
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        this.EditIntellisenseContext.SelectNoneKeyWord();
                        this.EditIntellisenseContext.HiddenEditIntellisense();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the list on first read, parented to the editor and filled with the current
        /// keywords, and only when SupportContext is on; with it off, a first read returns null.
        /// Keywords loaded after creation reach the list only through AddKeyWord.
        /// </summary>
        private IntellisenseContext EditIntellisenseContext
        {
            get
            {
                if (m_EditIntellisenseContext == null)
                {
                    if (m_SupportContext)
                    {
                        m_EditIntellisenseContext = new IntellisenseContext();
                        m_EditIntellisenseContext.Visible = false;
                        m_EditIntellisenseContext.Parent = this;
                        m_EditIntellisenseContext.VisibleChanged += new EventHandler(this.EditIntellisenseContext_VisibleChanged);
                        m_EditIntellisenseContext.InitKeyWordList();
                        foreach (string s in m_KeyWords.Keys)
                        {
                            m_EditIntellisenseContext.AddKeyWord(s);
                        }
                    }
                }
                return m_EditIntellisenseContext;
            }
        }

        /// <summary>
        /// Runs when the list is hidden and inserts its selected keyword; Escape and mouse clicks
        /// clear the selection first, so only Space, Enter or the list's own hiding inserts
        /// anything.
        /// </summary>
        void EditIntellisenseContext_VisibleChanged(object sender, EventArgs e)
        {
            if (m_SupportContext)
            {
                if (!this.EditIntellisenseContext.Visible)
                {
                    string key = this.EditIntellisenseContext.GetSelectKeyWord();
                    if (!string.IsNullOrEmpty(key))
                    {
                        // The caret line is clamped into the range of Lines so the indexing below
                        // stays in bounds even when the caret sits after the last line.
                        int SelectIndex = this.SelectionStart;
                        int row = this.GetLineFromCharIndex(SelectIndex);
                        if (row >= this.Lines.Length)
                        {
                            row = this.Lines.Length - 1;
                        }
                        if (row < 0)
                        {
                            row = 0;
                        }
                        string word = string.Empty;

                        if (this.Lines.Length > 0)
                        {
                            string sLine = this.Lines[row];

                            // Sums each earlier line's length plus one newline to get the
                            // character index where the caret line starts. Example: lines "ab" and
                            // "cde" with the caret at 5 give row 1, a line start of 3 and the
                            // prefix "cd".
                            int rowSelection = 0;
                            for (int i = 0; i < row; i++)
                            {
                                rowSelection += this.Lines[i].Length + 1;
                            }

                            sLine = sLine.Substring(0, SelectIndex - rowSelection);
                            string[] words = sLine.Split(m_Splits);
                            // The partial word is the last piece after splitting the text before
                            // the caret on m_Splits; for "select a.na" it is "na", and it is empty
                            // right after a separator.
                            word = words[words.Length - 1];
                        }

                        // Sent with 0 here and with 1 after the edit, the same pair SearchKeyWord
                        // uses, so the remove and insert are not repainted step by step.
                        SendMessage(this.Handle, 11, 0, IntPtr.Zero);

                        if (!string.IsNullOrEmpty(word))
                        {
                            // Only the removal is locked; the insert below runs unlocked, so the
                            // completed word is stored as a single history step and highlighted.
                            m_LockHistry = true;
                            this.Text = this.Text.Remove(SelectIndex - word.Length, word.Length);
                            m_LockHistry = false;
                        }
                        // Example: text "sel", caret 3, key "SELECT": "sel" is removed from index
                        // 0, "SELECT" is inserted there and the caret moves to 6.
                        this.Text = this.Text.Insert(SelectIndex - word.Length, key);
                        this.SelectionStart = SelectIndex - word.Length + key.Length;

                        SendMessage(this.Handle, 11, 1, IntPtr.Zero);
                        this.Refresh();
                    }
                    // Returns focus to the editor, since Up and Down may have moved it to the
                    // list.
                    this.Focus();
                }
            }
        }
        void EditIntellisense_KeyDown(object sender, KeyEventArgs e)
        {
            //goto prev
            if (e.Control && e.KeyCode == m_GoPrevKey)
            {
                if (m_SupportHistry)
                {
                    this.GotoPrev();
                }
            }
            //goto next
            else if (e.Control && e.KeyCode == m_GoNextKey)
            {
                if (m_SupportHistry)
                {
                    this.GotoNext();
                }
            }
            else if (e.Control && e.KeyCode == Keys.Z)
            {
                // Ctrl+Z empties the RichTextBox undo buffer instead of undoing; stepping back
                // goes through the history keys.
                this.ClearUndo();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        this.EditIntellisenseContext.SelectNoneKeyWord();
                        this.EditIntellisenseContext.HiddenEditIntellisense();
                    }
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        // Space hides the list without clearing its selection, so the selected
                        // keyword is inserted by the VisibleChanged handler.
                        this.EditIntellisenseContext.HiddenEditIntellisense();
                    }
                }
            }
            else if (e.Control && e.KeyCode == m_GoContextKey)
            {
                this.GetContextMenu();
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        this.EditIntellisenseContext.SetSelectIndexReduce();
                        // Focus moves to the list after the selection changes, so further keys go
                        // to it.
                        this.EditIntellisenseContext.Focus();
                    }
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        this.EditIntellisenseContext.SetSelectIndexAdd();
                        this.EditIntellisenseContext.Focus();
                    }
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (m_SupportContext)
                {
                    if (this.EditIntellisenseContext.Visible)
                    {
                        this.EditIntellisenseContext.HiddenEditIntellisense();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Shows the list at the caret and filters it by the partial word before the caret, found
        /// the same way the VisibleChanged handler finds it. Focus always returns to the editor,
        /// even with SupportContext off.
        /// </summary>
        private void GetContextMenu()
        {
            if (m_SupportContext)
            {
                //获取光标处位置
                Point point = this.GetPositionFromCharIndex(this.SelectionStart);

                //让上下文菜单显示到光标处
                this.EditIntellisenseContext.Location = this.EditIntellisenseContext.GetLocationFromParent(this, point);

                this.EditIntellisenseContext.ShowEditIntellisense();

                int SelectIndex = this.SelectionStart;

                int row = this.GetLineFromCharIndex(SelectIndex);
                if (row >= this.Lines.Length)
                {
                    row = this.Lines.Length - 1;
                }
                if (row < 0)
                {
                    row = 0;
                }
                string word = string.Empty;


                if (this.Lines.Length > 0)
                {
                    string sLine = this.Lines[row];

                    int rowSelection = 0;
                    for (int i = 0; i < row; i++)
                    {
                        rowSelection += this.Lines[i].Length + 1;
                    }

                    sLine = sLine.Substring(0, SelectIndex - rowSelection);
                    string[] words = sLine.Split(m_Splits);
                    word = words[words.Length - 1];
                }

                this.EditIntellisenseContext.AddKeyWordsWithFilter(word);
                // Steps the list's selection forward once after filtering.
                this.EditIntellisenseContext.SetSelectIndexAdd();
            }
            this.Focus();
        }
        /// <summary>
        /// 初始化关键字
        /// </summary>
        public void InitKeyWordList()
        {
            // Needs SupportContext on beforehand, because both m_KeyWords and the list are created
            // there; it empties both.
            m_KeyWords.Clear();
            this.EditIntellisenseContext.InitKeyWordList();
        }

        /// <summary>
        /// 初始化历史记录
        /// </summary>
        public void InitHistry()
        {
            m_HistryList.Clear();
            // Position 0 always holds empty text, so stepping all the way back clears the editor.
            m_HistryList.Add(0, string.Empty);
        }

        /// <summary>
        /// 是否可以转到上一个历史记录
        /// </summary>
        bool CanGotoPrev
        {
            // Moving back is possible only when a step exists at the position just below the
            // current one.
            get { return m_SupportHistry && m_HistryList.ContainsKey(m_CurrentPosition - 1); }
        }

        /// <summary>
        /// 转到上一个历史记录
        /// </summary>
        private void GotoPrev()
        {
            if (this.CanGotoPrev)
            {
                m_LockHistry = true;
                m_CurrentPosition--;
                // Text is set with the lock held so this jump is not stored as a new step;
                // highlighting is then run explicitly, since the lock also stops OnTextChanged
                // from running it.
                this.Text = m_HistryList[m_CurrentPosition];

                this.SearchKeyWord();

                // The caret goes to the end of the restored text.
                this.SelectionStart = this.Text.Length;
                m_LockHistry = false;
            }
        }

        /// <summary>
        /// 是否可以转到下一个记录
        /// </summary>
        bool CanGotoNext
        {
            // Steps above the current position stay in the list after going back and making edits,
            // so this can still find one.
            get { return m_SupportHistry && m_HistryList.ContainsKey(m_CurrentPosition + 1); }
        }

        /// <summary>
        /// 转到下一个记录
        /// </summary>
        private void GotoNext()
        {
            if (this.CanGotoNext)
            {
                m_LockHistry = true;
                m_CurrentPosition++;
                this.Text = m_HistryList[m_CurrentPosition];

                this.SearchKeyWord();

                this.SelectionStart = this.Text.Length;
                m_LockHistry = false;
            }
        }

        /// <summary>
        /// 获取关键字信息
        /// </summary>
        private void LoadKeyWordsCfg()
        {
            // Always starts from an empty dictionary, then keeps the keywords under the
            // IntellisenseKeyWordsCfgs element whose child's IntellisenseName equals this
            // control's Name. The Name must therefore be set before a feature is enabled.
            m_KeyWords = new Dictionary<string, KeyWordOption>();
            XmlDocument document = null;
            try
            {
                document = ProjCfgHelper.LoadProjectConfig(ProjCfgHelper.ProjectConfigPath, ProjCfgHelper.ProjCfgSourceType);
            }
            catch (Exception e)
            {
                // Any failure to load the project config is rethrown as InitIntellisenseException
                // with the original message appended.
                throw new InitIntellisenseException("关键字只支持英文，如果需要中文关键字，请调用AddKeyWord方法..\r\n" + e.Message);
            }
            XmlNodeList nodeList = document.GetElementsByTagName("IntellisenseKeyWordsCfgs");
            if (nodeList != null && nodeList.Count > 0)
            {
                XmlAttribute attribute;
                KeyWordOption word;
                // Only the first IntellisenseKeyWordsCfgs element is read; each child element of
                // it is one editor's keyword group.
                foreach (XmlNode node in nodeList[0].SelectNodes("*"))
                {
                    attribute = node.Attributes["IntellisenseName"];
                    if (attribute != null)
                    {
                        if (this.Name == attribute.Value)
                        {
                            foreach (XmlNode node2 in node.SelectNodes("*"))
                            {
                                word = this.LoadKeyWordOption(node2);
                                // Items with no Word attribute are skipped, and when a word
                                // repeats the first one is kept.
                                if (word != null && !m_KeyWords.ContainsKey(word.Word))
                                {
                                    m_KeyWords.Add(word.Word, word);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 记录修改历史记录
        /// </summary>
        private void ChangeValueWithHistry()
        {
            if (m_SupportHistry)
            {
                if (m_HistryList.ContainsKey(m_CurrentPosition + 1))
                {
                    m_HistryList[m_CurrentPosition + 1] = this.Text;
                }
                else
                {
                    m_HistryList.Add(m_CurrentPosition + 1, this.Text);
                }
                m_CurrentPosition++;
            }
        }
        /// <summary>
        /// 获取或设置编辑器中的值
        /// </summary>
        [Browsable(false)]
        public string Value
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 表示关键字分隔字符
        /// </summary>
        public static char[] m_Splits = new char[] {' '
															  ,'.'															  
															  ,'\n'
															  ,'('
															  ,')'
															  ,'}'
															  ,'{'
															  ,'\"'
															  ,'['
															  ,']'
															  ,','
															  ,';'
															  ,'+'
															  ,'='};

        protected override void OnTextChanged(EventArgs e)
        {
            // Skipped while locked, so text set by history navigation, keyword insertion or
            // highlighting does not create new steps.
            if (!m_LockHistry)
            {
                this.ChangeValueWithHistry();
                this.SearchKeyWord();
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 搜索关键字并且用特殊颜色显示
        /// </summary>
        private void SearchKeyWord()
        {
            if (!m_SupportKeyWord)
            {
                return;
            }
            if (m_KeyWords == null || m_KeyWords.Count <= 0)
            {
                return;
            }
            // The lock is taken only if the caller did not already hold it and is released only in
            // that case, so a call from GotoPrev or GotoNext keeps their lock in place.
            bool bLockHistry = m_LockHistry;
            if (!bLockHistry)
            {
                m_LockHistry = true;
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                int SelectIndex = this.SelectionStart;


                int row = this.GetLineFromCharIndex(SelectIndex);
                if (row >= this.Lines.Length)
                {
                    row = this.Lines.Length - 1;
                }
                if (row < 0)
                {
                    row = 0;
                }
                string sLine = this.Lines[row];
                int rowSelection = 0;
                // move to row index
                for (int i = 0; i < row; i++)
                {
                    rowSelection += this.Lines[i].Length + 1;
                }

                //禁止重绘
                SendMessage(this.Handle, 11, 0, IntPtr.Zero);

                //SelectionStr
                this.SelectionStart = rowSelection;
                //SelectionLength
                this.SelectionLength = sLine.Length;

                //init word color
                this.InitNotKeyWord();

                // The caret is put back before keyword styling, so the user's position survives
                // the reset of the line.
                this.SelectionStart = SelectIndex;
                this.SelectionLength = 0;

                string[] words = sLine.Split(m_Splits);
                for (int i = 0; i < words.Length; i++)
                {
                    KeyWordOption keyWord = this.CheckIsKeyWord(words[i]);
                    if (keyWord != null)
                    {
                        // Each piece of Split is followed by exactly one separator, so the lengths
                        // of the earlier pieces plus i give this piece's start. Example: "a.from
                        // x" splits into "a", "from", "x", and "from" starts at 1 + 1 = 2.
                        int findIndex = 0;
                        for (int j = 0; j < i; j++)
                        {
                            findIndex += words[j].Length;
                        }
                        //加上所有的分割符的长度作为起始位置
                        findIndex += i;


                        int index = sLine.IndexOf(words[i], findIndex);

                        this.SelectionStart = rowSelection + index;
                        this.SelectionLength = words[i].Length;

                        this.SelectionColor = keyWord.ForeColor;

                        this.SelectionFont = keyWord.Font;

                        this.SelectionBackColor = keyWord.BackColor;

                        // After each keyword the caret is restored and the insertion style reset,
                        // so text typed next is not drawn in keyword style.
                        this.SelectionStart = SelectIndex;
                        this.SelectionLength = 0;

                        //init word color
                        this.InitNotKeyWord();
                    }
                }
                SendMessage(this.Handle, 11, 1, IntPtr.Zero);
                this.Refresh();
            }
            if (!bLockHistry)
            {
                m_LockHistry = false;
            }
        }

        /// <summary>
        /// 验证是否是关键字返回关键字对象，如果不是返回NULL
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private KeyWordOption CheckIsKeyWord(string word)
        {
            if (!string.IsNullOrEmpty(word))
            {
                if (m_KeyWords.ContainsKey(word))
                {
                    return m_KeyWords[word];
                }
                else if (m_KeyWords.ContainsKey(word.ToUpper()))
                {
                    return m_KeyWords[word.ToUpper()];
                }
                else if (m_KeyWords.ContainsKey(word.ToLower()))
                {
                    return m_KeyWords[word.ToLower()];
                }
            }
            return null;
        }

        /// <summary>
        /// 加载关键字配置节点
        /// </summary>
        /// <param name="keyWordOptionNode"></param>
        /// <returns></returns>
        private KeyWordOption LoadKeyWordOption(XmlNode keyWordOptionNode)
        {
            //加载关键字配置文件
            XmlAttribute attribute = keyWordOptionNode.Attributes["Word"];
            if (attribute != null)
            {
                KeyWordOption word = new KeyWordOption(this);
                word.Word = attribute.Value;
                XmlAttribute foreColor = keyWordOptionNode.Attributes["ForeColor"];
                if (foreColor != null && !string.IsNullOrEmpty(foreColor.Value))
                {
                    word.ForeColor = Color.FromName(foreColor.Value);
                }

                XmlAttribute backColor = keyWordOptionNode.Attributes["BackColor"];
                if (backColor != null && !string.IsNullOrEmpty(backColor.Value))
                {
                    word.BackColor = Color.FromName(backColor.Value);
                }

                //设置字体
                Font font = null;
                string fontFamily = this.Font.FontFamily.Name;
                float size = this.Font.Size;
                FontStyle fontStyle = this.Font.Style;

                XmlAttribute fontSize = keyWordOptionNode.Attributes["FontSize"];
                if (fontSize != null && !string.IsNullOrEmpty(fontSize.Value))
                {
                    size = float.Parse(fontSize.Value);
                }

                XmlAttribute fontStyleA = keyWordOptionNode.Attributes["FontStyle"];
                if (fontStyleA != null && !string.IsNullOrEmpty(fontStyleA.Value))
                {
                    fontStyle = EnumUtil.GetEnumValue<FontStyle>(fontStyleA.Value);
                }
                font = new Font(fontFamily, size, fontStyle);
                word.Font = font;

                return word;
            }
            return null;
        }
        /// <summary>
        /// 初始化不是关键字字体样式
        /// </summary>
        private void InitNotKeyWord()
        {
            // Applies the editor's own colours and font to the current selection, or to the
            // insertion point when nothing is selected.
            this.SelectionColor = this.ForeColor;
            this.SelectionBackColor = this.BackColor;
            this.SelectionFont = this.Font;
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        public void AddKeyWord(string keyWord)
        {
            // Each shorter overload fills in the editor's current ForeColor, BackColor, font size
            // or font style and passes the call on to the full overload.
            this.AddKeyWord(keyWord, ForeColor);
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="foreColor">关键字字体颜色</param>
        public void AddKeyWord(string keyWord, Color foreColor)
        {
            this.AddKeyWord(keyWord, foreColor, BackColor);
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="foreColor">关键字前景色</param>
        /// <param name="backColor">关键字背景色</param>
        public void AddKeyWord(string keyWord, Color foreColor, Color backColor)
        {
            this.AddKeyWord(keyWord, foreColor, backColor, Font.Size, Font.Style);
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="foreColor">关键字前景色</param>
        /// <param name="backColor">关键字背景色</param>
        /// <param name="fontSize">字体大小</param>
        public void AddKeyWord(string keyWord, Color foreColor, Color backColor, float fontSize)
        {
            this.AddKeyWord(keyWord, foreColor, backColor, fontSize, Font.Style);
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="foreColor">关键字前景色</param>
        /// <param name="backColr">关键字背景色</param>
        /// <param name="fontStyle">字体样式</param>
        public void AddKeyWord(string keyWord, Color foreColor, Color backColr, FontStyle fontStyle)
        {
            this.AddKeyWord(keyWord, foreColor, backColr, Font.Size, fontStyle);
        }

        /// <summary>
        /// 添加一个关键字
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="foreColor">关键字前景色</param>
        /// <param name="backColr">关键字背景色</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontStyle">字体样式</param>
        public void AddKeyWord(string keyWord, Color foreColor, Color backColr, float fontSize, FontStyle fontStyle)
        {
            // Throws until SupportContext or SupportKeyWord has created the dictionary; empty and
            // already present keywords are ignored.
            if (m_KeyWords == null)
            {
                throw new InitIntellisenseException("请先调用SupportKeyWord或者SupportIntellisense属性.");
            }
            if (!string.IsNullOrEmpty(keyWord) && !m_KeyWords.ContainsKey(keyWord))
            {
                KeyWordOption word = new KeyWordOption(this);
                word.Word = keyWord;
                word.ForeColor = foreColor;
                word.BackColor = backColr;

                //设置字体
                string fontFamily = this.Font.FontFamily.Name;

                Font font = new Font(fontFamily, fontSize, fontStyle);
                word.Font = font;

                m_KeyWords.Add(keyWord, word);

                // With SupportContext on, the new word also goes into the already created list.
                if (this.SupportContext)
                {
                    m_EditIntellisenseContext.AddKeyWord(keyWord);
                }
            }
        }

        /// <summary>
        /// 设置获取上下文下拉列表快捷键
        /// </summary>
        /// <param name="key"></param>
        public void SetContextKey(Keys key)
        {
            // Changes nothing unless SupportContext is on. Control with L, R, Z, A, C, S or X, or
            // a key already used for history, is rejected with InitIntellisenseException.
            if (m_SupportContext)
            {
                if (key == Keys.L || key == Keys.R || key == Keys.Z || key == Keys.A || key == Keys.C || key == Keys.S ||
                    key == Keys.X || key == this.m_GoPrevKey || key == this.m_GoNextKey)
                {
                    throw new InitIntellisenseException("不能设置为此快捷键：" + key.ToString());
                }

                m_GoContextKey = key;
            }
        }

        /// <summary>
        /// 设置下一个快捷键
        /// </summary>
        /// <param name="key"></param>
        public void SetGoNextKey(Keys key)
        {
            // Ignored unless SupportHistry is on; rejects the same keys as SetContextKey plus the
            // current previous-step and list keys.
            if (m_SupportHistry)
            {
                if (key == Keys.L || key == Keys.R || key == Keys.Z || key == Keys.A || key == Keys.C || key == Keys.S ||
                    key == Keys.X || key == this.m_GoPrevKey || key == this.m_GoContextKey)
                {
                    throw new InitIntellisenseException("不能设置为此快捷键：" + key.ToString());
                }

                m_GoNextKey = key;
            }
        }

        /// <summary>
        /// 设置上一个快捷键
        /// </summary>
        /// <param name="key"></param>
        public void SetGoPrevKey(Keys key)
        {
            // Ignored unless SupportHistry is on; rejects the same reserved keys plus the current
            // next-step and list keys.
            if (m_SupportHistry)
            {
                if (key == Keys.L || key == Keys.R || key == Keys.Z || key == Keys.A || key == Keys.C || key == Keys.S ||
                    key == Keys.X || key == this.m_GoNextKey || key == this.m_GoContextKey)
                {
                    throw new InitIntellisenseException("不能设置为此快捷键：" + key.ToString());
                }

                m_GoPrevKey = key;
            }
        }
    }
}
