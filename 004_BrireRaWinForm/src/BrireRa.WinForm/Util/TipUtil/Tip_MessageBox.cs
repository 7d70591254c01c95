/*
 * Maps MessageType onto a standard MessageBox. Question gets Yes/No buttons and the question icon,
 * Alert gets the warning icon, Error gets the error icon, and any other value gets OK with the
 * information icon.
 */
using System.Windows.Forms;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 消息对话框
    /// </summary>
    public static class Tip_MessageBox
    {
        /// <summary>
        /// 显示消息对话框
        /// </summary>
        /// <param name="caption">标题</param>
        /// <param name="msg">消息内容</param>
        /// <param name="messageType">消息类型(问题类型提供是/否按钮)</param>
        /// <returns>对话框结果</returns>
        public static DialogResult Show(string caption, string msg, MessageType messageType)
        {
            // OK is preset, so only the Question branch changes buttons. Each branch must assign
            // icon, since it starts unassigned.
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon;
            switch (messageType)
            {
                case MessageType.Question:
                    buttons = MessageBoxButtons.YesNo;
                    icon = MessageBoxIcon.Question;
                    break;
                case MessageType.Alert:
                    icon = MessageBoxIcon.Warning;
                    break;
                case MessageType.Error:
                    icon = MessageBoxIcon.Error;
                    break;
                default:
                    icon = MessageBoxIcon.Information;
                    break;
            }
            // MessageBox.Show takes the text before the caption, the reverse of this method's
            // parameter order.
            return MessageBox.Show(msg, caption, buttons, icon);
        }
    }
}
