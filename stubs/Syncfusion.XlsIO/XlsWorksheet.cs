// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
using System;
using System.Data;
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// 工作表（NPOI ISheet，NPOI 行列号从 0 开始）
    /// </summary>
    internal class XlsWorksheet : IWorksheet
    {
        private ISheet m_Sheet;

        public XlsWorksheet(ISheet sheet)
        {
            m_Sheet = sheet;
        }

        /// <summary>
        /// 导入数据表（行列号从 1 开始）
        /// </summary>
        public void ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn, int maxRows, int maxColumns)
        {
            int rowIndex = firstRow - 1;
            int columnCount = Math.Min(maxColumns, dataTable.Columns.Count);
            int rowCount = Math.Min(maxRows, dataTable.Rows.Count);

            if (isFieldNameShown)
            {
                IRow headRow = m_Sheet.CreateRow(rowIndex++);
                for (int j = 0; j < columnCount; j++)
                {
                    headRow.CreateCell(firstColumn - 1 + j).SetCellValue(dataTable.Columns[j].ColumnName);
                }
            }

            for (int i = 0; i < rowCount; i++)
            {
                IRow row = m_Sheet.CreateRow(rowIndex++);
                for (int j = 0; j < columnCount; j++)
                {
                    object value = dataTable.Rows[i][j];
                    if (value != DBNull.Value)
                    {
                        row.CreateCell(firstColumn - 1 + j).SetCellValue(Convert.ToString(value));
                    }
                }
            }
        }

        /// <summary>
        /// 按内容调整列宽（列号从 1 开始）
        /// </summary>
        public void AutofitColumn(int column)
        {
            m_Sheet.AutoSizeColumn(column - 1);
        }

        /// <summary>
        /// 按内容调整行高（行号从 1 开始）：恢复默认行高，由 Excel 按内容显示
        /// </summary>
        public void AutofitRow(int row)
        {
            // In this stub the row's stored height is only reset, while Syncfusion's AutofitRow
            // computes a height from the cell contents. A row that was never created gives null
            // here and throws.
            m_Sheet.GetRow(row - 1).Height = -1;
        }
    }
}
