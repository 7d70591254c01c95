/*
 * Builds the connection editing control for a database type. SQL Server, MySQL and Access map to
 * built-in editors, and any other type is loaded by reflection from a DLL named in the project
 * configuration under ConnectionControlCfgs. When a control is produced, it receives a connection
 * string builder from the type's provider factory; when none is found, null is returned.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Data.Common;

using BrireRa.DataBase.Env;
using BrireRa.Exce;
using BrireRa.Util.General;
using BrireRa.Util.ProjCfg;

using BrireRa.WinForm.Editor.DbEditor.Impl;

namespace BrireRa.WinForm.Editor.DbEditor
{
    /// <summary>
    /// 数据库连接控件工厂类
    /// </summary>
    public static class DbConnectionCtrlFactory
    {
        /// <summary>
        /// 获取数据库连接控件
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <returns>数据库连接控件</returns>
        public static IDbConnectionCtrl GetConnectionCtrl(DataBaseType dbType)
        {
            IDbConnectionCtrl iConnCtrl = null;

            // Loaded before the switch, so a problem reading the configuration stops every type,
            // the three built-in ones included.
            XmlDocument configDoc = ProjCfgHelper.LoadProjectConfig(ProjCfgHelper.ProjectConfigPath, ProjCfgHelper.ProjCfgSourceType);

            switch (dbType)
            {
                case DataBaseType.SqlServer:
                    iConnCtrl = new EditSqlServerConnection();
                    break;
                case DataBaseType.MySql:
                    iConnCtrl = new EditMySqlConnection();
                    break;
                case DataBaseType.Access:
                    iConnCtrl = new EditAccessConnection();
                    break;
                default:
                    XmlNodeList ctrlCfgNodeList = configDoc.GetElementsByTagName("ConnectionControlCfgs");
                    if (ctrlCfgNodeList != null && ctrlCfgNodeList.Count > 0)
                    {
                        XmlNode parentNode = ctrlCfgNodeList[0];
                        // Each child element is one configured control, matched by its DbType
                        // attribute against the enum name; elements without a DbType value are
                        // skipped.
                        foreach (XmlNode childNode in parentNode.SelectNodes("*"))
                        {
                            XmlAttribute attrDbType = childNode.Attributes["DbType"];
                            if (attrDbType != null && !string.IsNullOrEmpty(attrDbType.Value))
                            {
                                if (StringUtil.Equals(attrDbType.Value, dbType.ToString(), true))
                                {
                                    XmlAttribute attrDllFile = childNode.Attributes["DllFile"];
                                    if (attrDllFile != null)
                                    {
                                        // DllFile is appended directly to the application base
                                        // directory, so it is a path relative to that directory.
                                        string file = AppDomain.CurrentDomain.BaseDirectory + attrDllFile.Value;
                                        // A missing file raises nothing here; the control stays
                                        // null and the method returns null.
                                        if (System.IO.File.Exists(file))
                                        {
                                            Assembly assembly = Assembly.LoadFile(file);
                                            string typeName = childNode.Attributes["TypeFullName"].Value;
                                            // If the created object is not an IDbConnectionCtrl,
                                            // the as cast yields null and no builder is attached.
                                            iConnCtrl = ActivatorUtil.GetInstanceObject(assembly.GetType(typeName)) as IDbConnectionCtrl;
                                        }
                                    }
                                    else
                                    {
                                        throw new XmlDocumentConfigException(string.Format("配置文件未配置{0}的DllFile", dbType.ToString()));
                                    }
                                    // Stops at the first matching element, even when its DLL was
                                    // not found, so later elements for the same type are never
                                    // tried.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A configuration without any ConnectionControlCfgs element fails for
                        // every type outside the three built-in ones.
                        throw new XmlDocumentConfigException("配置文件未设置 ConnectionControlCfgs");
                    }
                    break;
            }

            if (iConnCtrl != null)
            {
                // Only reached with a control in hand; a missing provider factory throws instead
                // of returning a control without a builder.
                DbProviderFactory dbProviderFac = DbCfgHelper.GetProviderFactory(dbType);
                if (dbProviderFac == null)
                {
                    throw new ProviderFactoryNullException();
                }
                iConnCtrl.ConnStringBuilder = dbProviderFac.CreateConnectionStringBuilder();
            }

            return iConnCtrl;
        }
    }
}
