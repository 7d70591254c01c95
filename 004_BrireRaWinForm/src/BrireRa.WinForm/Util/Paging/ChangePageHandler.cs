namespace BrireRa.WinForm.Util.Paging
{
    /// <summary>
    /// 转页委托
    /// </summary>
    /// <param name="sender">当前分页控件对象</param>
    /// <param name="currentPage">当前页</param>
    /// <param name="pageCount">总页数</param>
    /// <param name="recordCount">总记录数</param>
    public delegate void ChangePageHandler(EditPageObject sender, int currentPage, ref int pageCount, ref int recordCount);
}
