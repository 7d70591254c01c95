// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// 工作簿（NPOI HSSFWorkbook，写 .xls）
    /// </summary>
    internal class XlsWorkbook : IWorkbook
    {
        private HSSFWorkbook m_Book = new HSSFWorkbook();

        private List<IWorksheet> m_Worksheets = new List<IWorksheet>();

        public XlsWorkbook(string[] names)
        {
            foreach (string name in names)
            {
                m_Worksheets.Add(new XlsWorksheet(m_Book.CreateSheet(name)));
            }
        }

        /// <summary>
        /// 工作表集合
        /// </summary>
        public IList<IWorksheet> Worksheets
        {
            get { return m_Worksheets; }
        }

        /// <summary>
        /// 保存为 .xls 文件
        /// </summary>
        public void SaveAs(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                m_Book.Write(fs);
            }
        }

        /// <summary>
        /// 关闭工作簿
        /// </summary>
        public void Close()
        {
            m_Book.Close();
        }
    }
}
