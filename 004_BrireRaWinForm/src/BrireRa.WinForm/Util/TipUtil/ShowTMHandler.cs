namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示带标题的信息委托方法
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="msg">信息</param>
    public delegate void ShowTMHandler(string title,string msg);
}
