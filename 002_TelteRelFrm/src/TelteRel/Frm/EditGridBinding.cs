/*
 * Shows query results in a read-only grid and exports what the grid holds. A right click on the
 * header label opens a menu that saves the rows as tab-separated text, an .xls workbook built with
 * Syncfusion XlsIO, or XML. Each export runs only when a source is bound and the grid has both
 * columns and rows. It asks for a path, writes the file, then offers to open it with the program
 * the system associates with that file type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BrireRa.Util.General;
using System.Diagnostics;
using System.Text;

namespace TelteRel.Frm
{
    /// <summary>
    /// 查询结果数据的表格数据源绑定
    /// </summary>
    [ToolboxItem(false)]
    internal partial class EditGridBinding : UserControl
    {
        public EditGridBinding()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so the control docks to its parent's top edge.
            this.Dock = DockStyle.Top;
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public object DataSource
        {
            set
            {
                // A null value is ignored, so the previous result stays bound.
                if (value != null)
                {
                    // Clearing the columns and resetting DataSource to null before the new
                    // assignment makes the grid build its columns from the new source only, so no
                    // columns remain from the previous result.
                    this.gridSearchRst.Columns.Clear();
                    this.gridSearchRst.DataSource = null;
                    this.gridSearchRst.DataSource = value;

                    // The columns exist only after binding, so they can be made read-only only at
                    // this point.
                    foreach (DataGridViewColumn column in this.gridSearchRst.Columns)
                    {
                        column.ReadOnly = true;
                    }
                }
            }
            get
            {
                return this.gridSearchRst.DataSource;
            }
        }

        private void gridSearchRst_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Runs for each generated column, so the user can drag every column's width.
            e.Column.Resizable = DataGridViewTriState.True;
        }

        private void lbl_TblOperate_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only the right button opens the menu, shown at the click point relative to the
                // label. Other buttons do nothing.
                this.ctxMenu_Report.Show(this.lbl_TblOperate, e.Location);
            }
        }

        private void btn_SaveAsTxt_Click(object sender, EventArgs e)
        {
            if (!this.IsAbleDataSource())
            {
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "输出报表";
            saveFileDialog.Filter = "(文本文件)|*.txt";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StringBuilder strBuilder = new StringBuilder();
                // The header line lists column names, each followed by a tab, so every line ends
                // with a trailing tab.
                foreach (DataGridViewColumn column in this.gridSearchRst.Columns)
                {
                    strBuilder.Append(column.Name + "\t");
                }
                strBuilder.AppendLine();

                // The grid disallows adding rows, so Rows holds only data rows and no empty
                // new-row line. A null cell value adds nothing but its tab.
                for (int i = 0; i < this.gridSearchRst.Rows.Count; i++)
                {
                    DataGridViewRow row = this.gridSearchRst.Rows[i];

                    foreach (DataGridViewColumn column in this.gridSearchRst.Columns)
                    {
                        strBuilder.Append(row.Cells[column.Name].Value + "\t");
                    }
                    strBuilder.AppendLine();
                }

                FileUtil.FileWrite(saveFileDialog.FileName, true, strBuilder.ToString());

                if (MessageBox.Show("输出报表成功.\r\n是否打开?", "TelteRel 查询分析器报表", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// 判定当前数据源是否可用
        /// </summary>
        private bool IsAbleDataSource()
        {
            // All three must hold. For example, a bound table with columns but zero rows returns
            // false, and the export handlers then return without any message.
            if (this.gridSearchRst.DataSource != null && this.gridSearchRst.Columns.Count > 0 && this.gridSearchRst.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void btn_SaveAsExcel_Click(object sender, EventArgs e)
        {
            if (!this.IsAbleDataSource())
            {
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "输出报表";
            saveFileDialog.Filter = "(Excel表格)|*.xls";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Copies the grid into a fresh table. Each column is added by name alone and so
                // takes the default string type.
                DataTable dtTemp = new DataTable();

                for (int i = 0; i < this.gridSearchRst.Columns.Count; i++)
                {
                    dtTemp.Columns.Add(this.gridSearchRst.Columns[i].Name);
                }

                for (int i = 0; i < this.gridSearchRst.Rows.Count; i++)
                {
                    DataRow row = dtTemp.NewRow();

                    for (int j = 0; j < this.gridSearchRst.Columns.Count; j++)
                    {
                        // Index j lines up with the grid column because the table columns were
                        // added in grid order.
                        row[j] = this.gridSearchRst.Rows[i].Cells[j].Value;
                    }

                    dtTemp.Rows.Add(row);
                }

                Syncfusion.XlsIO.ExcelEngine xlsEngine = new Syncfusion.XlsIO.ExcelEngine();

                // Lets the engine be disposed without an error about unsaved workbooks.
                xlsEngine.ThrowNotSavedOnDestroy = false;

                Syncfusion.XlsIO.IApplication xlsApp = xlsEngine.Excel;
                Syncfusion.XlsIO.IWorkbook xlsBook = xlsApp.Workbooks.Create(new string[] { "QasReport" });
                Syncfusion.XlsIO.IWorksheet xlsSheet = xlsBook.Worksheets[0];

                // With the header flag set to true, names go in row 1 and data starts at row 2.
                // For example, 3 rows and 2 columns fill A1:B4.
                xlsSheet.ImportDataTable(dtTemp, true, 1, 1, dtTemp.Rows.Count, dtTemp.Columns.Count);

                // Worksheet column and row indices start at 1, hence i + 1.
                for (int i = 0; i < dtTemp.Columns.Count; i++)
                {
                    xlsSheet.AutofitColumn(i + 1);
                }

                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    xlsSheet.AutofitRow(i + 1);
                }

                // Saves and closes the workbook before disposing the engine that created it.
                xlsBook.SaveAs(saveFileDialog.FileName);
                xlsBook.Close();
                xlsEngine.Dispose();

                if (MessageBox.Show("输出报表成功.\r\n是否打开?", "TelteRel 查询分析器报表", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start(saveFileDialog.FileName);
                }
            }
        }

        private void btn_SaveAsXml_Click(object sender, EventArgs e)
        {
            if (!this.IsAbleDataSource())
            {
                return;
            }            

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "输出报表";
            saveFileDialog.Filter = "(Xml文件)|*.xml";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                DataTable dtTemp = new DataTable();
                // Gives the table the same QasReport name that the Excel export gives its sheet.
                dtTemp.TableName = "QasReport";

                for (int i = 0; i < this.gridSearchRst.Columns.Count; i++)
                {
                    dtTemp.Columns.Add(this.gridSearchRst.Columns[i].Name);
                }

                for (int i = 0; i < this.gridSearchRst.Rows.Count; i++)
                {
                    DataRow row = dtTemp.NewRow();

                    for (int j = 0; j < this.gridSearchRst.Columns.Count; j++)
                    {
                        row[j] = this.gridSearchRst.Rows[i].Cells[j].Value;
                    }

                    dtTemp.Rows.Add(row);
                }

                // The XML text is built with UTF-8 and then written to the chosen path.
                string strXml = XmlUtil.GetXmlFromDataTable(dtTemp, Encoding.UTF8);
                FileUtil.FileWrite(saveFileDialog.FileName, true, strXml);

                if (MessageBox.Show("输出报表成功.\r\n是否打开?", "TelteRel 查询分析器报表", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start(saveFileDialog.FileName);
                }
            }
        }
    }
}
