/*
 * Exercises FrmBase's message boxes, control-side tips, wait dialogs, the shared tip, info and
 * progress forms, and FindMdiChild. Modal boxes are answered by Ui helpers, which must be armed
 * before the blocking call. Tool forms are located by type name through OpenForm rather than held
 * by reference.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Util.TipUtil;
using Xunit;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// FrmBase 与它所用的提示框：消息框、等待框、控件旁提示、信息框、进度条框
    /// </summary>
    public class FrmBaseTests
    {
        /// <summary>
        /// Returns the most recently opened visible form with that type name, or null. A hidden
        /// form counts as absent, and the wait-dialog check relies on that.
        /// </summary>
        private static Form OpenForm(string typeName)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible);
        }

        /// <summary>
        /// Searches all descendants and takes the first match. No match throws
        /// IndexOutOfRangeException, and a wrong type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void HelpFormShowsAndRoutesMessageBoxesTipsAndWaitDialog()
        {
            Ui.Run(() =>
            {
                using (FrmBase frm = new FrmBase { ShowHelp = true })
                {
                    Panel pnl = new Panel();
                    TextBox box = new TextBox();
                    pnl.Controls.Add(box);
                    frm.Controls.Add(pnl);
                    Ui.Shown(frm);

                    // The answer is armed before Confirm because Confirm blocks in a modal loop;
                    // the answer's timer keeps ticking there and presses Yes.
                    Ui.ModalAnswer answer = Ui.AnswerMessageBox("Yes");
                    Assert.True(frm.Confirm("sure?"));
                    Assert.Equal("请确认", answer.Caption);
                    Assert.Equal("Yes,No", answer.Buttons);
                    answer = Ui.AnswerMessageBox("No");
                    // The two-argument form takes its caption from the first argument, in place of
                    // the default 请确认.
                    Assert.False(frm.Confirm("删除", "sure?"));
                    Assert.Equal("删除", answer.Caption);
                    // Arms an OK answer, calls Alert, Info or Error, and returns caption:buttons,
                    // so one string checks all three boxes.
                    Func<Action<string>, string> shown = show =>
                    {
                        Ui.ModalAnswer a = Ui.AnswerMessageBox("OK");
                        show("msg");
                        return a.Caption + ":" + a.Buttons;
                    };
                    Assert.Equal("警告:OK 提示:OK 错误:OK", shown(frm.Alert) + " " + shown(frm.Info) + " " + shown(frm.Error));

                    // 控件旁提示：显示时锁定控件，关闭后解锁
                    frm.Error(box, "bad");
                    Ui.Pump(100);
                    Assert.False(box.Enabled);
                    // Showing a tip with no control and no message replaces the current tip, and
                    // the text box is enabled again afterwards.
                    Tip_ContextMenuBox.Show(null, null, MessageType.Info);
                    Ui.Pump(100);
                    Assert.True(box.Enabled, "unlocked");
                    frm.Success(box, "ok");
                    Ui.Pump(100);
                    // The same replacement dismisses the success tip, so no locked control is left
                    // behind.
                    Tip_ContextMenuBox.Show(null, null, MessageType.Info);

                    bool shownWhileRunning = false;
                    // The action runs while the asynchronous wait form is visible. The call
                    // returns only after the action has finished and that form is hidden again.
                    frm.ShowWaitDialog("等待", "working", () =>
                    {
                        Thread.Sleep(200);
                        shownWhileRunning = OpenForm("FrmAsynWaitDialog") != null;
                    });
                    Assert.True(shownWhileRunning, "wait box shown");
                    Assert.Null(OpenForm("FrmAsynWaitDialog"));
                    // An exception thrown by the action reaches the caller with its own type.
                    Assert.Throws<InvalidOperationException>(() => frm.ShowWaitDialog(null, null, () => { throw new InvalidOperationException(); }));

                    frm.ShowTip("msg");
                    Form tip = OpenForm("FrmWaitDialog");
                    Assert.Equal("BrireRa", Find<Label>(tip, "edit_Title").Text);
                    Assert.Equal("msg", Find<Label>(tip, "edit_Msg").Text);
                    frm.HideTip();
                    Assert.False(tip.Visible);
                    // AutoTip reuses the same tip form and has already hidden it by the time it
                    // returns.
                    frm.AutoTip("标题", "auto", 50);
                    Assert.Equal("auto", Find<Label>(tip, "edit_Msg").Text);
                    Assert.False(tip.Visible);

                    Assert.Same(frm, frm.GetBaseControl(box));
                    // Child controls come back depth-first, with the panel before the text box
                    // inside it.
                    Assert.Equal(new Control[] { pnl, box }, frm.GetChildControls(frm));
                    Assert.True(TypeDescriptor.GetProperties(frm)["ShowHelp"].ShouldSerializeValue(frm));

                    // 程序退出时隐藏着的等待框不拦住退出
                    CancelEventArgs exit = new CancelEventArgs();
                    // The CancelEventArgs overload lets the test read whether any form refused to
                    // close.
                    Application.Exit(exit);
                    Ui.Pump(50);
                    Assert.False(exit.Cancel);
                    Assert.True(tip.IsDisposed);
                }
            });
        }

        [Fact]
        public void FindMdiChildFindsOnlyAChildOfThatType()
        {
            Ui.Run(() =>
            {
                using (FrmBase parent = new FrmBase { IsMdiContainer = true })
                {
                    FrmAbout child = new FrmAbout { MdiParent = parent };
                    Ui.Shown(parent);
                    child.Show();
                    // Only an open child of the exact type is found; the container's own type
                    // gives null.
                    Assert.Same(child, parent.FindMdiChild(typeof(FrmAbout)));
                    Assert.Null(parent.FindMdiChild(typeof(FrmBase)));
                }
            });
        }

        [Fact]
        public void InfoBoxShowsMessagesExceptionsProgressAndSavesToFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hW_info_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                using (FrmBase frm = new FrmBase())
                {
                    Tip_InfoBox.InitBox();
                    frm.ShowInfoBox("first");
                    Tip_InfoBox.ShowMsg("second");
                    Form info = OpenForm("FrmInfo");
                    RichTextBox text = Find<RichTextBox>(info, "edit_Msg");
                    Assert.Equal("first\nsecond\n", text.Text.Replace("\r", ""));

                    // 其他线程写入经 Invoke 回到窗体线程
                    Thread worker = new Thread(() => Tip_InfoBox.ShowMsg("from worker"));
                    worker.Start();
                    // Pumping instead of Join keeps the form thread processing messages, which the
                    // worker's Invoke needs; a blocking Join would wait forever.
                    while (worker.IsAlive)
                    {
                        Ui.Pump(20);
                    }
                    Assert.Contains("from worker", text.Text);

                    // Showing an exception replaces the earlier text with lines for the message
                    // and the type.
                    frm.ShowInfoBox(new InvalidOperationException("boom"));
                    Assert.DoesNotContain("first", text.Text);
                    Assert.Contains("异常信息：boom", text.Text);
                    Assert.Contains("异常类型：InvalidOperationException", text.Text);

                    Tip_InfoBox.InitProgressBar(0, 10, "进度");
                    Tip_InfoBox.ShowProgressBar(4, "四");
                    Assert.Equal(4, Find<ProgressBar>(info, "pgb_Show").Value);
                    Assert.Equal("四", Find<GroupBox>(info, "gpx_Title").Text);

                    Tip_InfoBox.InitSavePath(dir, null, "info.txt");
                    // The save dialog is answered by clicking Save. Its caption is checked, and
                    // the written file must equal the box text.
                    Ui.ModalAnswer saved = Ui.Answer("DialogForm", f => f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick());
                    Find<Button>(info, "btn_SaveAs").PerformClick();
                    Assert.Equal("另存为：", saved.Caption);
                    Assert.Equal(text.Text, File.ReadAllText(Path.Combine(dir, "info.txt")));
                    Ui.Pump(100);
                    Tip_ContextMenuBox.Show(null, null, MessageType.Info);
                    Tip_InfoBox.DeInitSavePath();

                    Find<Button>(info, "btn_Clear").PerformClick();
                    Assert.Equal(string.Empty, text.Text);
                    // The check box drives the form's TopMost. It is set back afterwards so the
                    // shared form does not stay on top for later tests.
                    Find<CheckBox>(info, "edit_TopMost").Checked = true;
                    Assert.True(info.TopMost);
                    Find<CheckBox>(info, "edit_TopMost").Checked = false;
                    Find<Button>(info, "btn_Ok").PerformClick();
                    Assert.False(info.Visible);

                    // 信息框被释放(如程序退出时)后再显示消息：另建一个
                    info.Dispose();
                    Tip_InfoBox.ShowMsg("again");
                    Assert.Equal("again\n", Find<RichTextBox>(OpenForm("FrmInfo"), "edit_Msg").Text.Replace("\r", ""));
                    Tip_InfoBox.HiddenForm();
                }

                // The progress box is a separate form. InitProgressBar shows it with its title,
                // and ShowProgressBar with text replaces that title.
                Tip_ProgressBarBox.InitProgressBar(0, 100, "复制");
                Form progress = OpenForm("FrmShowProgress");
                Tip_ProgressBarBox.ShowProgressBar(30);
                Assert.Equal(30, Find<ProgressBar>(progress, "pgb_Show").Value);
                Assert.Equal("复制", Find<GroupBox>(progress, "gpx_Title").Text);
                Tip_ProgressBarBox.ShowProgressBar(100, "完成");
                Assert.Equal("完成", Find<GroupBox>(progress, "gpx_Title").Text);
                Tip_ProgressBarBox.HiddenForm();
                Assert.False(progress.Visible);
                progress.Dispose();
                // After disposal, ShowProgressBar on its own opens a new progress form that
                // carries the value.
                Tip_ProgressBarBox.ShowProgressBar(50);
                Assert.Equal(50, Find<ProgressBar>(OpenForm("FrmShowProgress"), "pgb_Show").Value);
                Tip_ProgressBarBox.HiddenForm();
            });
            Directory.Delete(dir, true);
        }
    }
}
