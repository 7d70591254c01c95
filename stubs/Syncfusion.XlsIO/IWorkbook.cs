// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
using System.Collections.Generic;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// 工作簿
    /// </summary>
    public interface IWorkbook
    {
        /// <summary>
        /// 工作表集合
        /// </summary>
        IList<IWorksheet> Worksheets { get; }

        /// <summary>
        /// 保存为 .xls 文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        void SaveAs(string fileName);

        /// <summary>
        /// 关闭工作簿
        /// </summary>
        void Close();
    }
}
