/*
 * Tests the keyword-aware editor through a subclass that exposes its key handler, so shortcuts can
 * be pressed without real input. It also covers FrmAbout's text fields and DragFrm's binding and
 * dragging. The editor test runs with a keyword configuration supplied through TestDb.WithConfig.
 * It reads colours by selecting ranges, and checks completion and history by comparing the text
 * and caret after each key.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrireRa.Exce;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.Editor.IntellisenseEditor;
using BrireRa.WinForm.Util.General;
using Xunit;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// EditIntellisense(关键字着色、Ctrl+J 关键字列表、Ctrl+Q/Ctrl+Y 历史)，FrmAbout，DragFrm
    /// </summary>
    public class IntellisenseAndAboutTests
    {
        /// <summary>
        /// Calls the protected OnKeyDown directly, which is enough for the editor to react to
        /// Ctrl+J, Ctrl+Q, Ctrl+Y, Enter and Escape.
        /// </summary>
        private class KeyedEdit : EditIntellisense
        {
            public void Press(Keys keys)
            {
                OnKeyDown(new KeyEventArgs(keys));
            }
        }

        [Fact]
        public void IntellisenseColoursKeywordsCompletesWithCtrlJAndWalksHistory()
        {
            // 配置节中的注释不算关键字配置
            TestDb.WithConfig("<IntellisenseKeyWordsCfg IntellisenseName=\"edit_Sql\">", "<!-- SQL --><IntellisenseKeyWordsCfg IntellisenseName=\"edit_Sql\"><!-- 关键字 -->", () => Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    KeyedEdit edit = new KeyedEdit { Name = "edit_Sql", Dock = DockStyle.Fill };
                    frm.Controls.Add(edit);
                    Ui.Shown(frm);
                    edit.SupportKeyWord = true;
                    edit.SupportContext = true;
                    edit.SupportHistry = true;
                    edit.AddKeyWord("top", Color.Red);

                    edit.Text = "select top 1 from t";
                    // Selects a range and reads its colour. This moves the selection, so the caret
                    // is set again before each key test.
                    Func<int, int, Color> colour = (start, length) =>
                    {
                        edit.Select(start, length);
                        return edit.SelectionColor;
                    };
                    // In "select top 1 from t", select at 0–5 and from at 13–16 are blue, top at
                    // 7–9 is the red keyword added above, and the 1 at 11 keeps the default
                    // colour.
                    Assert.Equal(Color.Blue.ToArgb(), colour(0, 6).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), colour(7, 3).ToArgb());
                    Assert.Equal(edit.ForeColor.ToArgb(), colour(11, 1).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), colour(13, 4).ToArgb());

                    edit.Text = "select * wh";
                    edit.SelectionStart = edit.Text.Length;
                    // With the caret after "wh", only keywords starting with it are listed, and
                    // Enter replaces the fragment with "where".
                    edit.Press(Keys.Control | Keys.J);
                    Control context = edit.Controls.Cast<Control>().Single(c => c.GetType().Name == "IntellisenseContext");
                    ListBox list = (ListBox)context.Controls.Find("lst_KeyWords", true)[0];
                    Assert.True(context.Visible);
                    Assert.Equal(new object[] { "where" }, list.Items.Cast<object>().ToArray());
                    edit.Press(Keys.Enter);
                    Assert.False(context.Visible);
                    Assert.Equal("select * where", edit.Text);

                    // Index 9 is the start of "where", so the prefix is empty and every keyword is
                    // listed in alphabetical order. Escape closes the list without editing.
                    edit.SelectionStart = 9;
                    edit.Press(Keys.Control | Keys.J);
                    Assert.Equal(new[] { "from", "select", "top", "where" }, list.Items.Cast<string>().ToArray());
                    edit.Press(Keys.Escape);
                    Assert.False(context.Visible);
                    Assert.Equal("select * where", edit.Text);

                    // 补全只记一步历史
                    edit.Press(Keys.Control | Keys.Q);
                    Assert.Equal("select * wh", edit.Text);
                    edit.Press(Keys.Control | Keys.Q);
                    edit.Press(Keys.Control | Keys.Q);
                    edit.Press(Keys.Control | Keys.Q);
                    Assert.Equal(string.Empty, edit.Text);
                    edit.Press(Keys.Control | Keys.Y);
                    edit.Press(Keys.Control | Keys.Y);
                    Assert.Equal("select * wh", edit.Text);
                    Assert.Equal(Color.Blue.ToArgb(), colour(0, 6).ToArgb());

                    // 词中补全：光标落在补全的词后
                    edit.Text = "select wh t";
                    edit.SelectionStart = 9;
                    edit.Press(Keys.Control | Keys.J);
                    edit.Press(Keys.Enter);
                    Assert.Equal("select where t", edit.Text);
                    // "wh" at 7–8 becomes "where", the trailing " t" is kept, and the caret lands
                    // at 12, just past the new word.
                    Assert.Equal(12, edit.SelectionStart);
                }
            }));
        }

        [Fact]
        public void AboutShowsProductLogoAndReportsSystemInfoFailure()
        {
            Ui.Run(() =>
            {
                using (FrmAbout frm = new FrmAbout { Product = "产品", Description = "说明", HomePage = "http://h.example", Logo = new Bitmap(8, 8) })
                {
                    Ui.Shown(frm);
                    RichTextBox descri = (RichTextBox)frm.Controls.Find("edit_Descri", true)[0];
                    RichTextBox copyRight = (RichTextBox)frm.Controls.Find("edit_CopyRight", true)[0];
                    Assert.Equal("产品\n说明", descri.Text.Replace("\r", ""));
                    Assert.Contains("http://h.example", copyRight.Text);
                    Assert.DoesNotContain("Version", copyRight.Text);
                    Assert.Equal(8, frm.Logo.Width);

                    // systeminfo.exe 在 Linux 上不存在：提示失败
                    Ui.ModalAnswer alert = Ui.AnswerMessageBox("OK");
                    ((Button)frm.Controls.Find("btn_SystemInfo", true)[0]).PerformClick();
                    Assert.Equal("警告", alert.Caption);
                    BrireRa.WinForm.Util.TipUtil.Tip_InfoBox.HiddenForm();
                }
            });
        }

        [Fact]
        public void DragFrmMovesTheFormWithTheBoundControlAndRejectsLooseControls()
        {
            Ui.Run(() =>
            {
                // A null control, a panel on no form and a panel nested inside another panel are
                // all refused; only a control placed directly on a form is bound.
                Assert.Throws<XyLogicException>(() => DragFrm.BindControl(null));
                Assert.Throws<XyLogicException>(() => DragFrm.BindControl(new Panel()));
                using (Form frm = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(300, 300) },
                    other = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) })
                {
                    Panel inner = new Panel();
                    Panel outer = new Panel { Location = new Point(10, 20) };
                    outer.Controls.Add(inner);
                    frm.Controls.Add(outer);
                    Ui.Shown(frm);
                    Assert.Throws<XyLogicException>(() => DragFrm.BindControl(inner));
                    DragFrm.BindControl(outer);
                    // 另一个窗体也绑定后，拖第一个窗体仍只移动它
                    Panel handle = new Panel();
                    other.Controls.Add(handle);
                    Ui.Shown(other);
                    DragFrm.BindControl(handle);

                    // Invokes Control's protected mouse handlers on outer through reflection,
                    // always at point (5, 5) inside it.
                    Action<string, MouseButtons> mouse = (name, button) => typeof(Control).GetMethod(name, System.Reflection.BindingFlags.Instance
                        | System.Reflection.BindingFlags.NonPublic).Invoke(outer, new object[] { new MouseEventArgs(button, 1, 5, 5, 0) });
                    mouse("OnMouseDown", MouseButtons.Left);
                    mouse("OnMouseMove", MouseButtons.Left);
                    // The form moves so the pressed point sits under the cursor. 5 + 10 from
                    // outer's left and 5 + 20 from its top give the offsets 15 and 25.
                    Assert.Equal(new Point(Control.MousePosition.X - 15, Control.MousePosition.Y - 25), frm.Location);
                    Assert.Equal(new Point(100, 100), other.Location);
                    mouse("OnMouseUp", MouseButtons.Left);
                    frm.Location = new Point(1, 1);
                    // After mouse up, a move with no button held leaves the form where it is.
                    mouse("OnMouseMove", MouseButtons.None);
                    Assert.Equal(new Point(1, 1), frm.Location);
                }
            });
        }
    }
}
