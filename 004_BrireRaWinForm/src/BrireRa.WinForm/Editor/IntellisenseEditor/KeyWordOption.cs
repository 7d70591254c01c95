using System.Drawing;

namespace BrireRa.WinForm.Editor.IntellisenseEditor
{
    /// <summary>
    /// 关键字显示选项
    /// </summary>
    public class KeyWordOption
    {
        /// <summary>
        /// 构造函数，颜色默认取编辑器的设置
        /// </summary>
        /// <param name="owner">所属编辑器</param>
        public KeyWordOption(EditIntellisense owner)
        {
            // Colours are copied from the owner once, so later colour changes on the editor do not
            // reach this option. Font stays null until it is set.
            ForeColor = owner.ForeColor;
            BackColor = owner.BackColor;
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Word { get; set; }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; }
    }
}
