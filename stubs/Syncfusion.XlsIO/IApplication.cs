// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Excel 应用
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// 工作簿集合
        /// </summary>
        IWorkbooks Workbooks { get; }
    }

    /// <summary>
    /// 工作簿集合
    /// </summary>
    public interface IWorkbooks
    {
        /// <summary>
        /// 新建工作簿，每个名称一张工作表
        /// </summary>
        /// <param name="names">工作表名称</param>
        /// <returns>工作簿</returns>
        IWorkbook Create(string[] names);
    }
}
