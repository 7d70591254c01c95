/*
 * Check box whose state is also exposed as an integer, 1 for checked and 0 for unchecked.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace BrireRa.WinForm.Editor
{
    /// <summary>
    /// 复选框
    /// </summary>
    [ToolboxItem(true)]
    public class EditBool : CheckBox
    {
        /// <summary>
        /// EditBool构造函数
        /// </summary>
        public EditBool()
        {
            this.AutoSize = true;
        }

        /// <summary>
        /// 复选框选中的值
        /// </summary>
        [Browsable(false)]
        public int Value
        {
            get
            {
                if (Checked)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Only exactly 1 checks the box; any other number, such as 2 or -1, clears it, so
                // reading back gives 0.
                if (1 == value)
                    Checked = true;
                else
                    Checked = false;
            }
        }
    }
}
