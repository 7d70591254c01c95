using System;

namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示异常委托方法
    /// </summary>
    /// <param name="ex">异常信息</param>
    public delegate void ShowExceptionHandler(Exception ex);
}
