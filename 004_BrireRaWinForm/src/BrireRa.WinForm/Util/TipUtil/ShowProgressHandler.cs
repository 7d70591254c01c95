namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 显示进度委托方法
    /// </summary>
    /// <param name="position">进度条当前值</param>
    /// <param name="caption">进度条信息</param>
    public delegate void ShowProgressHandler(int position, string caption);
}
