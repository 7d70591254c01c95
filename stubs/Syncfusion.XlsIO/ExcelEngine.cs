// Syncfusion XlsIO 的替身：按调用方（TelteRel EditGridBinding）自写，实际工作交给 NPOI。
using System;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Excel 引擎
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        private IApplication m_Excel = new XlsApplication();

        /// <summary>
        /// 销毁时未保存是否抛出异常（NPOI 无此检查，仅保存设置）
        /// </summary>
        public bool ThrowNotSavedOnDestroy { get; set; }

        /// <summary>
        /// Excel 应用
        /// </summary>
        public IApplication Excel
        {
            get { return m_Excel; }
        }

        /// <summary>
        /// 释放引擎
        /// </summary>
        public void Dispose()
        {
            // This only clears the reference. Unlike Syncfusion, nothing is closed.
            m_Excel = null;
        }
    }
}
