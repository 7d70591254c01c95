namespace BrireRa.Util.General
{
    /// <summary>
    /// 无参数的执行操作
    /// </summary>
    public delegate void ActionHandler();
}
