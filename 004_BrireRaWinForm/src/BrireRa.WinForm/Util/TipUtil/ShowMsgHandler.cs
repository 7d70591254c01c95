namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示信息委托方法
    /// </summary>
    /// <param name="msg">信息</param>
    public delegate void ShowMsgHandler(string msg);
}
