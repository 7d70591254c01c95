/*
 * Helpers for walking a WinForms control tree: GetBaseControl climbs Parent links to the topmost
 * control, and GetChildControls flattens every descendant into one list through the recursive
 * LoadChildControls.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrireRa.WinForm.Util.General
{
    /// <summary>
    /// 控件帮助类
    /// </summary>
    public static class ControlUtil
    {
        /// <summary>
        /// 获取基础控件
        /// </summary>
        /// <remarks>
        /// 不包含form基础控件
        /// </remarks>
        public static Control GetBaseControl(Control currentControl)
        {
            // Null input returns null; otherwise the loop body returns on its first pass, so each
            // level recurses once and the result is the ancestor with no Parent, e.g. a textbox in
            // a panel on a top-level form yields the form.
            if (currentControl != null)
            {
                while (currentControl.Parent != null)
                {
                    return GetBaseControl(currentControl.Parent);
                }
            }
            return currentControl;
        }

        /// <summary>
        /// 获取某控件下的所有子控件
        /// </summary>
        /// <param name="currentControl">当前控件</param>
        /// <returns>该控件下的所有子控件</returns>
        /// <remarks>
        /// 该获取方式，同时获取了当前控件的子菜单1以及子菜单的子集菜单
        /// </remarks>
        public static List<Control> GetChildControls(Control currentControl)
        {
            // The list starts empty, so a control with no children gives an empty list, never
            // null, and the control itself is not included.
            List<Control> childControls = new List<Control>();
            LoadChildControls(childControls,currentControl);
            return childControls;
        }

        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="childControls"></param>
        /// <param name="currentControl"></param>
        private static void LoadChildControls(List<Control>childControls,Control currentControl)
        {
            // Depth-first preorder: each child is added before its own children, in the order of
            // its parent's Controls collection.
            foreach (Control c in currentControl.Controls)
            {
                childControls.Add(c);
                LoadChildControls(childControls, c);
            }
        }
    }
}
