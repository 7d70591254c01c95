// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Excel 应用及其工作簿集合
    /// </summary>
    internal class XlsApplication : IApplication, IWorkbooks
    {
        /// <summary>
        /// 工作簿集合
        /// </summary>
        public IWorkbooks Workbooks
        {
            get { return this; }
        }

        /// <summary>
        /// 新建工作簿，每个名称一张工作表
        /// </summary>
        public IWorkbook Create(string[] names)
        {
            return new XlsWorkbook(names);
        }
    }
}
