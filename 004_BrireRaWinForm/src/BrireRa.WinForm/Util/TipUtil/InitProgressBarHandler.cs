namespace BrireRa.WinForm.Util.TipUtil
{
    /// <summary>
    /// 初始化进度条委托方法
    /// </summary>
    /// <param name="minValue">最小值</param>
    /// <param name="maxValue">最大值</param>
    /// <param name="caption">标题</param>
    public delegate void InitProgressBarHandler(int minValue, int maxValue, string caption);
}
