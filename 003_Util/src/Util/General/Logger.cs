/*
 * Turns a message or an exception's ToString() into a block of a dashed line, a timestamp line,
 * the text, another dashed line and a blank line, and hands it to FileUtil.FileWrite. SaveLog
 * writes inside a folder: it creates the folder and names the file from the current time in the
 * DateUtil.fYYYYMMDD format plus ".xylog". SaveLog2File writes to the exact path given. Every
 * method swallows all exceptions, so a logging failure never reaches the caller.
 */
using System;
using System.Text;
using BrireRa.Util.General;

namespace BrireRa.Util.General
{
    public static class Logger
    {
        /// <summary>
        /// 默认存放日志信息的文件夹
        /// </summary>
        public static string LogDefaultFolder = @"C:\XyLog";

        #region 文件

        /// <summary>
        /// The time is read once, so the file name and the header line come from the same instant
        /// even around midnight.
        /// </summary>
        public static void SaveLog(string folderAddr, Exception ex)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                FileUtil.CreateFileFolder(folderAddr);

                // A null or invalid folderAddr throws here, inside the try, so nothing is written
                // and no error surfaces.
                string logAddr = System.IO.Path.Combine(folderAddr, dtNow.ToString(DateUtil.fYYYYMMDD) + ".xylog");

                StringBuilder strBui = new StringBuilder();
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine(dtNow.ToString(DateUtil.fYYYY_MM_DD_HH_MI_SS_FFF) + ":");
                strBui.AppendLine(ex.ToString());
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine();

                // The block layout is repeated in all four methods, so change them together to
                // keep the log format consistent.
                FileUtil.FileWrite(logAddr, false, strBui.ToString());
            }
            catch { }
        }

        public static void SaveLog(string folderAddr, string msg)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                FileUtil.CreateFileFolder(folderAddr);

                string logAddr = System.IO.Path.Combine(folderAddr, dtNow.ToString(DateUtil.fYYYYMMDD) + ".xylog");

                StringBuilder strBui = new StringBuilder();
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine(dtNow.ToString(DateUtil.fYYYY_MM_DD_HH_MI_SS_FFF) + ":");
                strBui.AppendLine(msg);
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine();

                FileUtil.FileWrite(logAddr, false, strBui.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Unlike SaveLog, this does not call CreateFileFolder before writing.
        /// </summary>
        public static void SaveLog2File(string logPath, string msg)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                StringBuilder strBui = new StringBuilder();
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine(dtNow.ToString(DateUtil.fYYYY_MM_DD_HH_MI_SS_FFF) + ":");
                strBui.AppendLine(msg);
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine();

                FileUtil.FileWrite(logPath, false, strBui.ToString());
            }
            catch { }
        }

        /// <summary>
        /// A null ex throws a NullReferenceException at ex.ToString(), which the catch swallows.
        /// </summary>
        public static void SaveLog2File(string logPath, Exception ex)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                StringBuilder strBui = new StringBuilder();
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine(dtNow.ToString(DateUtil.fYYYY_MM_DD_HH_MI_SS_FFF) + ":");
                strBui.AppendLine(ex.ToString());
                strBui.AppendLine("-----------------------------------------------");
                strBui.AppendLine();

                FileUtil.FileWrite(logPath, false, strBui.ToString());
            }
            catch { }
        }

        #endregion


    }
}
