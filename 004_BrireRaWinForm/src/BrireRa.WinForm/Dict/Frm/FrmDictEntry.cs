/*
 * Edits one dictionary entry in a modal dialog. Open picks or creates the DictEntryEo and copies
 * it onto the controls through BeanUtil4Win. Save copies the controls back, validates with
 * CheckEo, and closes with OK only when validation passes. DictEntry must be set, normally by
 * Open, before the form is shown, or Load throws.
 */
using System;
using System.Windows.Forms;
using BrireRa.Util.Validate;
using BrireRa.WinForm.Util.General;
using BrireRa.WinForm.Editor;
using BrireRa.WinForm.Dict.Eo;
using BrireRa.WinForm.Dict.Exce;

namespace BrireRa.WinForm.Dict.Frm
{
    public partial class FrmDictEntry : BaseFrm.FrmBase
    {
        public FrmDictEntry()
        {
            InitializeComponent();
            // Stays 0 until the caller sets it; Open uses it as the value of a new entry.
            CurrentEntryCount = 0;
        }

        private DictEntryEo m_DictEntry;
        public DictEntryEo DictEntry
        {
            get { return m_DictEntry; }
            set { m_DictEntry = value; }
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="dictEntry"></param>
        /// <param name="dictId">字典实例Id</param>
        public void Open(DictEntryEo dictEntry, string dictId)
        {
            if (dictEntry == null)
            {
                DictEntry = new DictEntryEo();
                DictEntry.DictId = dictId;
                // A new entry takes the current count as its value, so a dictionary with 3 entries
                // gives the new entry the value 3.
                DictEntry.EntryValue = CurrentEntryCount;
            }
            else
            {
                DictEntry = dictEntry;
            }
            Update2Ui();
        }

        /// <summary>
        /// 实例对象的信息赋给主体界面
        /// </summary>
        public void Update2Ui()
        {
            BeanUtil4Win.CopyObj2Ctl(DictEntry, this);
        }

        /// <summary>
        /// 界面的信息赋给实例对象
        /// </summary>
        public void Update2Eo()
        {
            BeanUtil4Win.CopyCtl2Obj(this, DictEntry);
        }

        private int m_CurrentEntryCount;
        /// <summary>
        /// 当前字典包含项的个数
        /// </summary>
        public int CurrentEntryCount
        {
            get { return m_CurrentEntryCount; }
            internal set { m_CurrentEntryCount = value; }
        }

        private void FrmDictEntry_Load(object sender, EventArgs e)
        {
            if (DictEntry == null)
            {
                // Stops the form from showing before Open has supplied an entry.
                throw new DictEntryNullException();
            }
            edit_EntryName.Focus();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Copying first lets CheckEo validate the edited values; the entry object keeps those
            // values even when the check then fails.
            Update2Eo();
            if (Check())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool Check()
        {
            try
            {
                CheckEo.SaveOrUpdateEoCheck(DictEntry);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the check is shown as a message and the dialog stays open.
                Alert(ex.Message);
                return false;
            }

        }

    }
}
