/*
 * Shows a short message as a one-item context menu at a control's lower right corner, with an icon
 * chosen by the message type. A single strip is shared by all callers and built lazily. While it
 * is open, the target control is disabled; on close it is re-enabled and given focus.
 * m_ParentControl keeps the last target because SourceControl can be null. Passing a null control
 * closes any open tip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrireRa.WinForm.Util.TipUtil
{
    public static class Tip_ContextMenuBox
    {
        static ContextMenuStrip m_TipStrip = null;

        /// <summary>
        /// 提示所针对的控件(Mono 下 SourceControl 为空)
        /// </summary>
        static Control m_ParentControl = null;

        static ContextMenuStrip TipStrip
        {
            get
            {
                // The strip is rebuilt after disposal, and handlers are attached only when it is
                // created, so they never pile up.
                if (m_TipStrip == null || m_TipStrip.IsDisposed)
                {
                    m_TipStrip = new ContextMenuStrip();
                    m_TipStrip.AutoClose = true;
                    m_TipStrip.AutoSize = true;
                    m_TipStrip.Closed += new ToolStripDropDownClosedEventHandler(TipStrip_Closed);
                    m_TipStrip.Opened += new EventHandler(TipStrip_Opened);
                }
                return m_TipStrip;
            }
        }

        /// <summary>
        /// 锁定控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void TipStrip_Opened(object sender, EventArgs e)
        {
            ContextMenuStrip m = sender as ContextMenuStrip;
            // SourceControl is tried first, with the control passed to Show as the fallback.
            Control c = m.SourceControl ?? m_ParentControl;
            c.Enabled = false;
        }

        /// <summary>
        /// 解锁控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void TipStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ContextMenuStrip m = sender as ContextMenuStrip;
            Control c = m.SourceControl ?? m_ParentControl;
            // It is re-enabled before the focus check because CanFocus is false for a disabled
            // control.
            c.Enabled = true;
            if (c.CanFocus)
            {
                c.Focus();
            }
        }

        public static void Show(Control parentControl, String msg, MessageType msgType)
        {
            if (parentControl != null)
            {
                Size size = parentControl.Size;
                // The point is in the control's own coordinates, so (Width, Height) places the tip
                // at its lower right corner.
                Point showLocation = new Point(size.Width, size.Height);
                Image img = null;
                // A type not listed here leaves img null, and the item then shows text only.
                switch (msgType)
                {
                    case MessageType.Info:
                        img = global::BrireRa.WinForm.Properties.Resources.info;
                        break;
                    case MessageType.Right:
                        img = global::BrireRa.WinForm.Properties.Resources.right;
                        break;
                    case MessageType.Alert:
                        img = global::BrireRa.WinForm.Properties.Resources.alert;
                        break;
                    case MessageType.Error:
                        img = global::BrireRa.WinForm.Properties.Resources.error;
                        break;
                }
                // Clearing first means only the latest message is ever shown.
                TipStrip.Items.Clear();
                TipStrip.Items.Add(msg, img);
                // Stored before Show, because the Opened handler may need it as the fallback
                // target.
                m_ParentControl = parentControl;
                TipStrip.Show(parentControl, showLocation);
            }
            else
            {
                // A null control closes the current tip, and the Closed handler re-enables its
                // target.
                TipStrip.Close();
            }
        }
    }
}
