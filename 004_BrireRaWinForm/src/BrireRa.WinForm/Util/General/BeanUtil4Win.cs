/*
 * Copies values between a WinForms control tree and a plain object by reflection, pairing each
 * control with the object property whose name matches the control's name. CopyCtl2Obj and
 * CopyObj2Ctl visit the given control and every descendant returned by
 * ControlUtil.GetChildControls, then hand each pair to a Core method that moves the value of the
 * control property named by PropertyName (Value by default). The static Prefix and PropertyName
 * are shared by all callers and read on each call. With a non-empty Prefix, only controls whose
 * names start with it take part, and the prefix is stripped to get the property name.
 */
using System;
using System.Windows.Forms;
using BrireRa.Exce;
using BrireRa.Util.General;

namespace BrireRa.WinForm.Util.General
{
    /// <summary>
    /// 视图于对象进行转换工具类
    /// </summary>
    /// <remarks>
    /// 需要用的初始化Prefix=""参数
    /// </remarks>
    public class BeanUtil4Win
    {
        /// <summary>
        /// 界面控件到对象的复制
        /// </summary>
        /// <param name="source">形如 edit_Code:对象内存在Code 属性</param>
        /// <param name="dest">目标参数</param>
        /// <remarks>
        /// 只复制修饰的控件
        /// 注意：界面的查询控件必须制定成edit_开头
        /// </remarks>
        public static void CopyCtl2Obj(Control source, object dest)
        {
            // Both arguments and PropertyName are checked before any copy, so a failed check
            // leaves dest untouched.
            if (source == null)
                throw new SourceNullException();
            if (dest == null)
                throw new DestNullException();
            if (string.IsNullOrEmpty(PropertyName))
                throw new XyLogicException("PropertyName不能为空.");

            Type destType = dest.GetType();

            // A null or empty Prefix matches every control by its full name, the root included;
            // e.g. a control named Code copies into property Code.
            if (string.IsNullOrEmpty(Prefix))
            {
                //无前缀
                CopyCtl2ObjCore(source, source.Name, dest, destType);

                //获取包含的子控件，同时复制子控件
                //从右往左，从上往下
                var cts = ControlUtil.GetChildControls(source);
                // The root is copied first, then descendants in depth-first order; if two controls
                // map to the same property, the later one wins.
                foreach (var ctl in cts)
                {
                    CopyCtl2ObjCore(ctl, ctl.Name, dest, destType);
                }
            }
            else
            {
                //有前缀
                //形如edit_AreaName，当复制AreaName时，
                // 假如数据库存在AreaName,areaName,Areaname,的话，通过控件得到的属性区分度不够准确

                //复制本控件
                if (source.Name.StartsWith(Prefix))
                {
                    // Strips the prefix: with Prefix "edit_", the name edit_AreaName gives
                    // AreaName. StartsWith is case-sensitive, so Edit_AreaName is skipped.
                    string ctlName = source.Name.Substring(Prefix.Length, source.Name.Length - Prefix.Length);
                    CopyCtl2ObjCore(source, ctlName, dest, destType);
                }

                //获取包含的子控件，同时复制子控件
                //从右往左，从上往下
                var cts = ControlUtil.GetChildControls(source);
                foreach (var ctl in cts)
                {
                    if (ctl.Name.StartsWith(Prefix))
                    {
                        string ctlName = ctl.Name.Substring(Prefix.Length, ctl.Name.Length - Prefix.Length);
                        CopyCtl2ObjCore(ctl, ctlName, dest, destType);
                    }
                }
            }
        }

        /// <summary>
        /// 进行控件到对象的复制
        /// </summary>
        /// <param name="ctl">来源控件</param>
        /// <param name="ctlName">来源控件名称</param>
        /// <param name="dest">目标对象</param>
        /// <param name="destType">目标类型</param>
        private static void CopyCtl2ObjCore(Control ctl, string ctlName, object dest, Type destType)
        {
            // GetProperty matches a public property by exact, case-sensitive name; a control
            // lacking it, or having only a write-only one, is skipped without error.
            var sourceProperty = ctl.GetType().GetProperty(PropertyName);

            //判断控件有没有指定属性并且是否可读
            if ((null != sourceProperty) && sourceProperty.CanRead)
            {
                // The object side is matched the same way, so a property named code is not filled
                // from a control named edit_Code.
                var destProperty = destType.GetProperty(ctlName);
                //判断对象有没有指定属性并且可以修改
                if ((null != destProperty) && destProperty.CanWrite)
                {
                    try
                    {
                        // A type mismatch, e.g. a string Value written into an int property, makes
                        // SetValue throw; the exception is logged and the loop moves on to the
                        // next control.
                        destProperty.SetValue(dest, sourceProperty.GetValue(ctl, null), null);
                    }
                    catch (Exception ex)
                    {
                        Logger.SaveLog(Logger.LogDefaultFolder, ex);
                    }
                }
            }
        }


        /// <summary>
        /// 对象到界面控件的复制
        /// </summary>
        /// <param name="source">来源</param>
        /// <param name="dest">目标</param>
        public static void CopyObj2Ctl(object source, Control dest)
        {
            // Mirror of CopyCtl2Obj with the direction reversed: here the control property must be
            // writable and the object property readable.
            if (source == null)
                throw new SourceNullException();
            if (dest == null)
                throw new DestNullException();
            if (string.IsNullOrEmpty(PropertyName))
                throw new XyLogicException("PropertyName不能为空.");

            Type sourceType = source.GetType();

            if (string.IsNullOrEmpty(Prefix))
            {
                //无前缀
                CopyObj2CtlCore(source, sourceType, dest, dest.Name);

                //获取包含的子控件，同时复制子控件
                //从右往左，从上往下
                var cts = ControlUtil.GetChildControls(dest);
                foreach (var ctl in cts)
                {
                    CopyObj2CtlCore(source, sourceType, ctl, ctl.Name);
                }
            }
            else
            {
                //有前缀

                //复制本控件
                if (dest.Name.StartsWith(Prefix))
                {
                    string ctlName = dest.Name.Substring(Prefix.Length, dest.Name.Length - Prefix.Length);
                    CopyObj2CtlCore(source, sourceType, dest, ctlName);
                }

                //获取包含的子控件，同时复制子控件
                //从右往左，从上往下
                var cts = ControlUtil.GetChildControls(dest);
                foreach (var ctl in cts)
                {
                    if (ctl.Name.StartsWith(Prefix))
                    {
                        string ctlName = ctl.Name.Substring(Prefix.Length, ctl.Name.Length - Prefix.Length);
                        CopyObj2CtlCore(source, sourceType, ctl, ctlName);
                    }
                }
            }
        }

        /// <summary>
        /// 对象到控件进行复制
        /// </summary>
        /// <param name="source">数据该源</param>
        /// <param name="sourceType">数据源类型</param>
        /// <param name="ctl">控件</param>
        /// <param name="ctlName">控件名称</param>
        private static void CopyObj2CtlCore(object source, Type sourceType, Control ctl, string ctlName)
        {
            // The control is now the target, so CanWrite is checked on its property before the
            // object is searched at all.
            var destProperty = ctl.GetType().GetProperty(PropertyName);

            //判断控件有没有指定属性并且是采用可修改
            if ((null != destProperty) && destProperty.CanWrite)
            {
                var sourceProperty = sourceType.GetProperty(ctlName);
                //判断对象有没有指定属性并且可以修改
                if ((null != sourceProperty) && sourceProperty.CanRead)
                {
                    try
                    {
                        // A failed write, such as a value of an unconvertible type or a setter
                        // that throws, is logged rather than raised to the caller.
                        destProperty.SetValue(ctl, sourceProperty.GetValue(source, null), null);
                    }
                    catch (Exception ex)
                    {
                        Logger.SaveLog(Logger.LogDefaultFolder, ex);
                    }
                }
            }
        }

        /// <summary>
        /// 属性修饰前缀
        /// </summary>
        public static string Prefix = "edit_";//假设统一采用edit_打头

        /// <summary>
        /// 控件属性
        /// </summary>
        /// <remarks>默认是Value属性</remarks>
        public static string PropertyName = "Value";//默认是Value属性
    }
}
