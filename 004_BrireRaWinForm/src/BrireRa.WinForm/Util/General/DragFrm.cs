/*
 * Lets a form be dragged by pressing the left mouse button on a bound control, or on the form
 * itself. Mouse down stores the offset from the cursor's screen position to the form's top-left
 * corner. Mouse move places the form at the cursor plus that offset, and left-button release ends
 * the drag. All state is static and shared by every bound control, so only one drag is tracked at
 * a time.
 */
using System.Windows.Forms;
using System.Drawing;
using BrireRa.WinForm.BaseFrm;
using BrireRa.Exce;
using BrireRa.Util;

namespace BrireRa.WinForm.Util.General
{
    public class DragFrm
    {

        private static bool m_IsMouseDown = false;
        private static System.Drawing.Point m_MouseOffset;
        private static System.Windows.Forms.Form m_Mainform;

        /// <summary>
        /// 绑定可被用来拖动的控件
        /// </summary>
        /// <param name="control"></param>
        public static void BindControl(Control control)
        {
            if (control == null)
            {
                throw new XyLogicException("输入控件为空");
            }
            m_Mainform = control.FindForm();
            if (m_Mainform == null)
            {
                throw new XyLogicException("输入的控件无法找到表单:"+control.Name);
            }
            // Only a form, or a control whose direct parent is a form, is accepted. The offset in
            // mouse down subtracts just one level of Left and Top.
            if (!(control is System.Windows.Forms.Form))
            {
                Control parent = control.Parent;
                if (parent == null || !(parent is System.Windows.Forms.Form))
                {
                    throw new XyLogicException("待拖拽的控件的父控件必须为表单:" + control.Name);
                }
            }
            control.MouseMove += new MouseEventHandler(Control_MouseMove);
            control.MouseDown += new MouseEventHandler(Control_MouseDown);
            control.MouseUp += new MouseEventHandler(Control_MouseUp);

        }

        private static void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control control = sender as Control;

                if (control == null)
                {
                    return;
                }
                // Re-resolved on each press, because the static field may hold the form of a
                // different bound control.
                m_Mainform = control.FindForm();

                // Example: pressing at (10,5) inside a control at Left 20, Top 30 gives (-30,-35),
                // before any border adjustment.
                int x = -e.X;
                int y = -e.Y;

                if (!(control is System.Windows.Forms.Form))
                {
                    x -= control.Left;
                    y -= control.Top;

                }
                // For a form with a border, the frame width, frame height and caption height are
                // also subtracted, because control coordinates start at the client area rather
                // than the window corner.
                if (m_Mainform.FormBorderStyle != FormBorderStyle.None)
                {
                    x -= SystemInformation.FrameBorderSize.Width;
                    y -= SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight;
                    
                }

                m_MouseOffset = new System.Drawing.Point(x, y);
                m_IsMouseDown = true;
            }

        }


        private static void Control_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_IsMouseDown)
            {
                // MousePosition is in screen coordinates, which is the same space as the form's
                // Location.
                System.Drawing.Point mousePos = System.Windows.Forms.Control.MousePosition;
                mousePos.Offset(m_MouseOffset.X, m_MouseOffset.Y);
                m_Mainform.Location = mousePos;
            }


        }

        private static void Control_MouseUp(object sender, MouseEventArgs e)
        {

            // Only releasing the left button ends the drag. Other button releases leave it active.
            if (e.Button == MouseButtons.Left)
            {
                m_IsMouseDown = false;
            }
        }
    }
}
