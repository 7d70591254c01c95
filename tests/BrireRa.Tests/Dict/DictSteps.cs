/*
 * Answers modal dialogs for a test running on the UI thread. Steps queued with On and Msg are
 * matched in order against the topmost visible form by a 50 ms timer. Run calls start, which
 * usually blocks in a dialog's own message loop where the timer keeps ticking, and then pumps
 * messages until the queue is empty or an error is recorded. Each matched action is posted with
 * BeginInvoke, and m_BusyForm keeps the same form from being matched again while its action is
 * still pending. The static helpers find controls, click buttons, select grid rows, read data and
 * clean the test dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using BrireRa.Core.MineTo;
using BrireRa.Tests.WinForm;
using BrireRa.WinForm.Dict.Eo;
using BrireRa.WinForm.Util.TipUtil;

namespace BrireRa.Tests.Dict
{
    /// <summary>
    /// 依次应答字典窗体弹出的模态窗体(FrmDict、FrmDictEntry、消息框)：每一步等到最上层窗体是指定类型时执行；
    /// 某步出错或 20 秒内等不到窗体时，关掉所有模态窗体再把错误抛给测试(测试不会挂住)。在 Ui.Run 里使用
    /// </summary>
    internal sealed class DictSteps : IDisposable
    {
        /// <summary>
        /// Queue of form type names paired with actions; only the head is ever compared with the
        /// top form.
        /// </summary>
        private readonly Queue<KeyValuePair<string, Action<Form>>> m_Steps = new Queue<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside a modal dialog's loop, so Tick
        /// can see and answer that dialog.
        /// </summary>
        private readonly Timer m_Timer = new Timer { Interval = 50 };
        /// <summary>
        /// Form whose action has been posted but has not finished; Tick ignores it until the action
        /// clears this field.
        /// </summary>
        private Form m_BusyForm;
        /// <summary>
        /// The first failure, either from an action or from a timeout. Once set, Tick only cancels
        /// modal forms and Run rethrows it.
        /// </summary>
        private Exception m_Error;
        /// <summary>
        /// Reset at Run and after every matched step, so each wait gets its own 20 seconds.
        /// </summary>
        private DateTime m_Deadline;

        /// <summary>消息框里的文字，按出现顺序</summary>
        public readonly List<string> Messages = new List<string>();

        public DictSteps()
        {
            m_Timer.Tick += Tick;
        }

        /// <summary>最上层窗体是 formType 时执行 act</summary>
        public DictSteps On(string formType, Action<Form> act)
        {
            m_Steps.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act));
            return this;
        }

        /// <summary>记下消息框的文字并以 answer 关闭它</summary>
        public DictSteps Msg(DialogResult answer)
        {
            // Reads the private field msgbox_text by reflection and falls back to the window title
            // when the field does not exist.
            return On("MessageBoxForm", f =>
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add(text == null ? f.Text : Convert.ToString(text.GetValue(f)));
                f.DialogResult = answer;
            });
        }

        /// <summary>执行 start(通常是点出模态窗体的按钮)，直到全部步骤做完</summary>
        public void Run(Action start)
        {
            // Messages is not cleared here; tests that reuse an instance clear it themselves.
            m_Error = null;
            m_Deadline = DateTime.Now.AddSeconds(20);
            m_Timer.Start();
            try
            {
                // start usually blocks in ShowDialog and returns when the dialog closes; steps are
                // answered by timer ticks meanwhile.
                start();
                // If steps remain after start returns, pumping continues so Tick can match them or
                // reach the deadline.
                while (m_Steps.Count > 0 && m_Error == null)
                {
                    Ui.Pump(20);
                }
            }
            finally
            {
                // Unmatched steps are discarded, so a failed Run does not leave steps for the next
                // Run on the same instance.
                m_Timer.Stop();
                m_Steps.Clear();
                m_BusyForm = null;
            }
            if (m_Error != null)
            {
                // Rethrown with the original stack trace, so an assertion that fails inside a step
                // points at that step.
                ExceptionDispatchInfo.Capture(m_Error).Throw();
            }
        }

        private void Tick(object sender, EventArgs e)
        {
            // OpenForms is in opening order, so the last visible form is treated as topmost. Info
            // and wait forms are skipped because no step answers them.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(
                f => f.Visible && f.GetType().Name != "FrmInfo" && f.GetType().Name != "FrmWaitDialog");
            if (top == null)
            {
                return;
            }
            if (m_Error != null)
            {
                // After a failure, one modal dialog per tick is cancelled so the nested loops
                // unwind and start can return.
                if (top.Modal)
                {
                    top.DialogResult = DialogResult.Cancel;
                }
                return;
            }
            if (m_Steps.Count == 0 || top == m_BusyForm)
            {
                return;
            }
            // If the top form is not the expected type yet, Tick keeps waiting until the deadline,
            // then records a timeout naming both form types.
            if (m_Steps.Peek().Key != top.GetType().Name)
            {
                if (DateTime.Now > m_Deadline)
                {
                    m_Error = new TimeoutException("等待窗体 " + m_Steps.Peek().Key + "，最上层是 " + top.GetType().Name);
                }
                return;
            }
            // The step is dequeued before it runs, and the deadline restarts for the next step.
            Action<Form> act = m_Steps.Dequeue().Value;
            m_BusyForm = top;
            m_Deadline = DateTime.Now.AddSeconds(20);
            // Posting lets Tick return first. An action may click Save and block in a message box
            // it opened; the timer keeps answering from inside that loop while m_BusyForm stays
            // set, so the next step for the same entry form waits until the action ends.
            top.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    act(top);
                }
                catch (Exception ex)
                {
                    m_Error = ex;
                }
                finally
                {
                    // Cleared whether the action succeeded or threw, so later steps can match this
                    // same form again.
                    m_BusyForm = null;
                }
            }));
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }

        #region 窗体上的控件与数据

        /// <summary>名为 name 的控件</summary>
        public static T Ctl<T>(Control owner, string name) where T : Control
        {
            // Searches every descendant; Single throws if the name is missing or occurs more than
            // once.
            return (T)owner.Controls.Find(name, true).Single();
        }

        /// <summary>点击名为 name 的工具栏按钮或按钮</summary>
        public static void Click(Control owner, string name)
        {
            // ToolStrip items are not in Controls, so tool strips are searched first, with a plain
            // Button as the fallback.
            foreach (ToolStrip strip in Strips(owner))
            {
                if (strip.Items[name] != null)
                {
                    strip.Items[name].PerformClick();
                    return;
                }
            }
            Ctl<Button>(owner, name).PerformClick();
        }

        private static IEnumerable<ToolStrip> Strips(Control owner)
        {
            // Depth-first walk that also yields strips nested inside other controls.
            foreach (Control c in owner.Controls)
            {
                if (c is ToolStrip)
                {
                    yield return (ToolStrip)c;
                }
                foreach (ToolStrip s in Strips(c))
                {
                    yield return s;
                }
            }
        }

        /// <summary>填 FrmDictEntry 的三个输入框(null 不改)并保存</summary>
        public static void FillEntry(Form f, string value, string name, string cnName)
        {
            // An empty string clears the box, unlike null, which leaves it unchanged.
            if (value != null) Ctl<Control>(f, "edit_EntryValue").Text = value;
            if (name != null) Ctl<Control>(f, "edit_EntryName").Text = name;
            if (cnName != null) Ctl<Control>(f, "edit_EntryCnName").Text = cnName;
            Click(f, "btn_Save");
        }

        /// <summary>表格里选中(并设为当前)第一列或 column 列为 text 的行</summary>
        public static void Select(DataGridView grid, int column, string text)
        {
            // Single fails when no row or several rows match. The current cell moves to this row
            // and the selection is reduced to it alone, since the forms act on the selected row.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == text);
            grid.CurrentCell = row.Cells[0];
            grid.ClearSelection();
            row.Selected = true;
        }

        /// <summary>表格各行的一列</summary>
        public static string Column(DataGridView grid, int column)
        {
            // Comma-joined; a null cell becomes an empty string.
            return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
        }

        /// <summary>Tip_ContextMenuBox 正显示的提示文字</summary>
        public static string TipText()
        {
            // Reads the private static field m_TipStrip; gives null when no tip strip exists or it
            // is hidden.
            ContextMenuStrip strip = (ContextMenuStrip)typeof(Tip_ContextMenuBox).GetField("m_TipStrip", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return strip == null || !strip.Visible ? null : strip.Items[0].Text;
        }

        /// <summary>一个字典项实体</summary>
        public static DictEntryEo Entry(string dictId, int value, string name, string cnName)
        {
            return new DictEntryEo { DictId = dictId, EntryValue = value, EntryName = name, EntryCnName = cnName };
        }

        /// <summary>主库上的一个数</summary>
        public static int Count(string sql)
        {
            return Convert.ToInt32(new BaseDao { Db = TestDb.Use() }.ExecuteScalar(sql));
        }

        /// <summary>删除名称以 prefix 开头的字典及其字典项</summary>
        public static void Clean(string prefix)
        {
            // Entries are deleted first, because the join needs the DICT rows that the second
            // statement removes.
            TestDb.Exec(string.Format("delete e from DICT_ENTRY e join DICT d on d.id = e.dict_id where d.dict_name like '{0}%'", prefix),
                string.Format("delete from DICT where dict_name like '{0}%'", prefix));
        }

        #endregion
    }
}
