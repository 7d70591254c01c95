/*
 * Drives each typed editor on a shown form through its default value, its refusal of non-numeric
 * text, a round trip through BeanUtil4Win to and from a Bean, and the CanEdit switch. Each editor
 * is named edit_ plus a Bean property name, and that name is what pairs a control with a property
 * during the copy. A second form, never shown, checks that CanEdit also applies before display.
 */
using System;
using System.Windows.Forms;
using BrireRa.WinForm.Editor;
using BrireRa.WinForm.Util.General;
using Xunit;

namespace BrireRa.Tests.WinForm
{
    /// <summary>
    /// 基础编辑器：类型化 Value、CanEdit、数字框拒收非数字、BeanUtil4Win 在 edit_X 控件与对象属性间复制
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Property bag for the copy round trip. Bool is an int, and the assertions show the
        /// checkbox editor reading 1 as checked and writing back 0 when its Value is 0.
        /// </summary>
        public class Bean
        {
            public char Char { get; set; }
            public int Int { get; set; }
            public decimal Decimal { get; set; }
            public string String { get; set; }
            public int Bool { get; set; }
            public DateTime Date { get; set; }
        }

        [Fact]
        public void EditorsHoldTypedValuesCopyToAndFromAnObjectAndHonourCanEdit()
        {
            Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    EditChar editChar = new EditChar { Name = "edit_Char" };
                    EditInt editInt = new EditInt { Name = "edit_Int" };
                    EditDecimal editDecimal = new EditDecimal { Name = "edit_Decimal" };
                    EditString editString = new EditString { Name = "edit_String" };
                    EditBool editBool = new EditBool { Name = "edit_Bool" };
                    EditDate editDate = new EditDate { Name = "edit_Date" };
                    Panel pnl = new Panel { Dock = DockStyle.Fill };
                    pnl.Controls.AddRange(new Control[] { editChar, editInt, editDecimal, editString, editBool, editDate });
                    frm.Controls.Add(pnl);
                    // Shown pumps messages, so the editors exist and are laid out before their
                    // values are read.
                    Ui.Shown(frm);

                    // The numeric and char editors start at zero before any input.
                    Assert.Equal(0, editInt.Value);
                    Assert.Equal(0m, editDecimal.Value);
                    Assert.Equal('\0', editChar.Value);
                    editInt.Text = "-12";
                    // Text that stops being a number is refused: Value keeps the -12 from the
                    // previous assignment, and the decimal box below keeps 3.25 in the same way.
                    editInt.Text = "-12a";
                    Assert.Equal(-12, editInt.Value);
                    editDecimal.Text = "3.25";
                    editDecimal.Text = "3.2x5";
                    Assert.Equal(3.25m, editDecimal.Value);

                    Bean bean = new Bean { Char = 'q', Int = 42, Decimal = 1.5m, String = "abc", Bool = 1, Date = new DateTime(2020, 2, 29, 13, 14, 15) };
                    // The form is passed rather than the panel, yet the editors inside the panel
                    // are still filled, so the copy reaches nested controls.
                    BeanUtil4Win.CopyObj2Ctl(bean, frm);
                    Assert.Equal("q 42 1.5 abc True 2020-02-29 13:14:15", string.Join(" ", editChar.Text, editInt.Text, editDecimal.Text,
                        editString.Text, editBool.Checked, editDate.Value.ToString("yyyy-MM-dd HH:mm:ss")));
                    // Setting Value directly on every editor and then copying into an empty Bean
                    // checks the opposite direction, control to object.
                    editChar.Value = 'z';
                    editInt.Value = 7;
                    editDecimal.Value = -0.5m;
                    editString.Value = "xyz";
                    editBool.Value = 0;
                    editDate.Value = new DateTime(2001, 1, 1);
                    Bean copy = new Bean();
                    BeanUtil4Win.CopyCtl2Obj(frm, copy);
                    Assert.Equal("z 7 -0.5 xyz 0 2001-01-01 00:00:00", string.Join(" ", copy.Char, copy.Int, copy.Decimal, copy.String, copy.Bool,
                        copy.Date.ToString("yyyy-MM-dd HH:mm:ss")));

                    // CanEdit 只在其复选框可见时起作用：不可编辑时只读、清空、不收 Value
                    editInt.CanEdit = false;
                    Assert.True(editInt.CanEdit);
                    editInt.CanEditVisible = editString.CanEditVisible = true;
                    editInt.CanEdit = editString.CanEdit = false;
                    editInt.Value = 9;
                    editString.Value = "t";
                    Assert.True(editInt.ReadOnly && editString.ReadOnly);
                    Assert.Equal(0, editInt.Value);
                    Assert.Equal(string.Empty, editString.Value);
                    // Hiding the checkbox again turns editing back on by itself, so the next Value
                    // of 9 is accepted and ReadOnly is cleared.
                    editInt.CanEditVisible = false;
                    editInt.Value = 9;
                    Assert.True(editInt.CanEdit && !editInt.ReadOnly);
                    Assert.Equal(9, editInt.Value);
                    // Unlike EditInt, EditDate keeps CanEdit false without a visible checkbox, and
                    // its SelectDateType still changes while editing is off.
                    editDate.CanEdit = false;
                    editDate.SelectDateType = "月";
                    Assert.False(editDate.CanEdit);
                    Assert.Equal("月", editDate.SelectDateType);
                }

                // 窗体显示前设的 CanEdit 同样起作用
                using (Form unshown = new Form())
                {
                    EditInt i = new EditInt();
                    EditString s = new EditString();
                    EditChar c = new EditChar();
                    EditDecimal d = new EditDecimal();
                    unshown.Controls.AddRange(new Control[] { i, s, c, d });
                    // CanEditVisible is set before CanEdit on each editor; in the reverse order
                    // the false would be ignored, as the shown-form case showed.
                    i.CanEditVisible = s.CanEditVisible = c.CanEditVisible = d.CanEditVisible = true;
                    i.CanEdit = s.CanEdit = c.CanEdit = d.CanEdit = false;
                    Assert.Equal(new[] { true, true, true, true }, new[] { i.ReadOnly, s.ReadOnly, c.ReadOnly, d.ReadOnly });
                }
            });
        }
    }
}
