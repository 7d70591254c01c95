/*
 * Thin wrappers over System.IO for reading a whole text file, writing or appending text, and
 * making sure a folder exists.
 */
using System.IO;

namespace BrireRa.Util.General
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// 读取文件的全部文本
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件内容</returns>
        public static string FileRead(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        /// <summary>
        /// 写入文本到文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="overwrite">true:覆盖原内容;false:追加到末尾</param>
        /// <param name="text">文本</param>
        public static void FileWrite(string filePath, bool overwrite, string text)
        {
            if (overwrite)
            {
                // Creates the file when it is missing and replaces any existing content.
                File.WriteAllText(filePath, text);
            }
            else
            {
                // Also creates the file when it is missing, then adds the text at its end.
                File.AppendAllText(filePath, text);
            }
        }

        /// <summary>
        /// 文件夹不存在时创建
        /// </summary>
        /// <param name="folderPath">文件夹路径</param>
        public static void CreateFileFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath))
            {
                // Creates any missing parent folders as well; a folder that already exists is left
                // as it is.
                Directory.CreateDirectory(folderPath);
            }
        }
    }
}
