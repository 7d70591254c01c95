// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
using System.Data;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// 工作表
    /// </summary>
    public interface IWorksheet
    {
        /// <summary>
        /// 导入数据表（行列号从 1 开始）
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <param name="isFieldNameShown">是否在首行写列名</param>
        /// <param name="firstRow">起始行</param>
        /// <param name="firstColumn">起始列</param>
        /// <param name="maxRows">最多导入的数据行数</param>
        /// <param name="maxColumns">最多导入的列数</param>
        void ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn, int maxRows, int maxColumns);

        /// <summary>
        /// 按内容调整列宽（列号从 1 开始）
        /// </summary>
        /// <param name="column">列号</param>
        void AutofitColumn(int column);

        /// <summary>
        /// 按内容调整行高（行号从 1 开始）
        /// </summary>
        /// <param name="row">行号</param>
        void AutofitRow(int row);
    }
}
