using System;

namespace BrireRa.Exce
{
    /// <summary>
    /// 执行异常之后的操作
    /// </summary>
    /// <param name="ex">返回的异常类</param>
    public delegate void ExecExceptionHandler(Exception ex);
}
