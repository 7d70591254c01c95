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
        public void EditorsHoldTypedValuesAndCopyToAndFromAnObject()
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
                    Ui.Shown(frm);

                    Assert.Equal(0, editInt.Value);
                    Assert.Equal(0m, editDecimal.Value);
                    Assert.Equal('\0', editChar.Value);
                    editInt.Text = "-12";
                    editInt.Text = "-12a";
                    Assert.Equal(-12, editInt.Value);
                    editDecimal.Text = "3.25";
                    editDecimal.Text = "3.2x5";
                    Assert.Equal(3.25m, editDecimal.Value);

                    Bean bean = new Bean { Char = 'q', Int = 42, Decimal = 1.5m, String = "abc", Bool = 1, Date = new DateTime(2020, 2, 29, 13, 14, 15) };
                    BeanUtil4Win.CopyObj2Ctl(bean, frm);
                    Assert.Equal("q", editChar.Text);
                    Assert.Equal("42", editInt.Text);
                    Assert.Equal(1.5m, editDecimal.Value);
                    Assert.Equal("abc", editString.Text);
                    Assert.True(editBool.Checked);
                    Assert.Equal(bean.Date, editDate.Value);

                    editChar.Value = 'z';
                    editInt.Value = 7;
                    editDecimal.Value = -0.5m;
                    editString.Value = "xyz";
                    editBool.Value = 0;
                    editDate.Value = new DateTime(2001, 1, 1);
                    Bean copy = new Bean();
                    BeanUtil4Win.CopyCtl2Obj(frm, copy);
                    Assert.Equal('z', copy.Char);
                    Assert.Equal(7, copy.Int);
                    Assert.Equal(-0.5m, copy.Decimal);
                    Assert.Equal("xyz", copy.String);
                    Assert.Equal(0, copy.Bool);
                    Assert.Equal(new DateTime(2001, 1, 1), copy.Date);
                }
            });
        }

        [Fact]
        public void CanEditLocksTextBoxEditorsOnlyWhileItsCheckBoxIsVisible()
        {
            Ui.Run(() =>
            {
                using (Form frm = new Form())
                {
                    EditInt editInt = new EditInt();
                    EditString editString = new EditString { Top = 30 };
                    EditChar editChar = new EditChar { Top = 60 };
                    EditDecimal editDecimal = new EditDecimal { Top = 90 };
                    EditDate editDate = new EditDate { Top = 120 };
                    frm.Controls.AddRange(new Control[] { editInt, editString, editChar, editDecimal, editDate });
                    Ui.Shown(frm);

                    // 复选框隐藏时 CanEdit 总为 true
                    editInt.CanEdit = false;
                    Assert.True(editInt.CanEdit);

                    editInt.CanEditVisible = editString.CanEditVisible = editChar.CanEditVisible = editDecimal.CanEditVisible = true;
                    editInt.Value = 5;
                    editString.Value = "s";
                    editInt.CanEdit = editString.CanEdit = editChar.CanEdit = editDecimal.CanEdit = false;
                    foreach (TextBox box in new TextBox[] { editInt, editString, editChar, editDecimal })
                    {
                        Assert.True(box.ReadOnly);
                        Assert.Equal(string.Empty, box.Text);
                    }
                    editInt.Value = 9;
                    editString.Value = "t";
                    editChar.Value = 'c';
                    editDecimal.Value = 2m;
                    Assert.Equal(0, editInt.Value);
                    Assert.Equal(string.Empty, editString.Value);
                    Assert.Equal('\0', editChar.Value);
                    Assert.Equal(0m, editDecimal.Value);

                    editInt.CanEdit = true;
                    editInt.Value = 9;
                    Assert.False(editInt.ReadOnly);
                    Assert.Equal(9, editInt.Value);
                    editInt.CanEditVisible = false;
                    Assert.True(editInt.CanEdit);

                    editDate.CanEdit = false;
                    editDate.SelectDateType = "月";
                    Assert.False(editDate.CanEdit);
                    Assert.Equal("月", editDate.SelectDateType);
                }
            });
        }
    }
}
