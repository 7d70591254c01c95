/*
 * Starts the query analysis tool, handing it the main database environment that Cache loads from
 * configuration on first use.
 */
using System;
using System.Windows.Forms;
using BrireRa.Util.General;
using TelteRel.Frm;

namespace TelteRel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmQueryAnalysis(Cache.GetMainDbEnvFromPool()));
        }
    }
}
