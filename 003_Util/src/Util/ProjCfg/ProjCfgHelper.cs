/*
 * Finds and loads the project configuration XML, either from a local file or from a remote page
 * through XmlUtil.
 */
using System;
using System.IO;
using System.Xml;
using BrireRa.Util.General;

namespace BrireRa.Util.ProjCfg
{
    /// <summary>
    /// 项目配置文件辅助类
    /// </summary>
    public static class ProjCfgHelper
    {
        /// <summary>
        /// 项目配置文件路径(程序目录下的ProjectConfig.xycfg)
        /// </summary>
        public static string ProjectConfigPath
        {
            // Built from the application's base directory each time it is read.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectConfig.xycfg"); }
        }

        /// <summary>
        /// Only this initializer sets the field within this class, so the property reports
        /// LocalFile.
        /// </summary>
        private static ProjCfgSourceType m_ProjCfgSourceType = ProjCfgSourceType.LocalFile;

        /// <summary>
        /// 获取配置文件类型,默认本地文件
        /// </summary>
        public static ProjCfgSourceType ProjCfgSourceType
        {
            get { return m_ProjCfgSourceType; }
        }

        /// <summary>
        /// 加载项目配置文件
        /// </summary>
        /// <param name="path">文件路径或网页地址</param>
        /// <param name="sourceType">配置文件类型</param>
        /// <returns>配置文档</returns>
        public static XmlDocument LoadProjectConfig(string path, ProjCfgSourceType sourceType)
        {
            // Only RemotePage is fetched as a page, and any other source type reads a file. The
            // choice comes from the argument, not from the ProjCfgSourceType property.
            if (sourceType == ProjCfgSourceType.RemotePage)
            {
                return XmlUtil.LoadXmlFromHtml(path);
            }

            return XmlUtil.LoadXmlFromFile(path);
        }
    }
}
