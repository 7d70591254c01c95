/*
 * Reads a project configuration XML document, loaded once into a static field, to build database
 * access objects. One method scans the first ProviderFactoryCfgs element for a child whose DbType
 * text matches a requested enum value, and gets a provider factory either by registered invariant
 * name or by creating a type from an assembly file under the application base directory. The other
 * walks the first ConnectionCfgs element, decrypts the connection string of each complete entry,
 * creates a DbEnv for it and returns them keyed by name, handing back the entry named by
 * MainDbName separately. Both throw XmlDocumentConfigException when required sections are absent.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;
using System.Xml;
using System.IO;
using System.Reflection;
using BrireRa.Exce;
using BrireRa.Util.DECrypt;
using BrireRa.Util.ProjCfg;
using BrireRa.Util.General;

namespace BrireRa.DataBase.Env
{
    /// <summary>
    /// 数据库环境配置文件辅助类
    /// </summary>
    public class DbCfgHelper
    {
        /// <summary>
        /// Project config XmlDocument
        /// </summary>
        public static XmlDocument ProjectCfgDocument = ProjCfgHelper.LoadProjectConfig(ProjCfgHelper.ProjectConfigPath, ProjCfgHelper.ProjCfgSourceType);

        /// <summary>
        /// 获得异类数据库提供工厂
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public static DbProviderFactory GetProviderFactory(DataBaseType dbType)
        {
            // GetElementsByTagName searches the whole document at any depth, and only the first
            // element found is used.
            XmlNodeList providerFactoryCfgs = ProjectCfgDocument.GetElementsByTagName("ProviderFactoryCfgs");

            if (providerFactoryCfgs != null && providerFactoryCfgs.Count > 0)
            {
                XmlNode providerFactoryCfgNodes = providerFactoryCfgs[0];

                foreach (XmlNode providerFactoryCfgNode in providerFactoryCfgNodes.ChildNodes)
                {
                    // Child nodes such as comments or text have null Attributes, so the
                    // null-conditional makes them fall through and be skipped.
                    XmlAttribute dbTypeXmlAttribute = providerFactoryCfgNode.Attributes?["DbType"];

                    if (dbTypeXmlAttribute != null)
                    {

                        string dbTypeValue = dbTypeXmlAttribute.Value;

                        // The attribute is compared with the enum member's name as produced by
                        // ToString.
                        if (StringUtil.Equals(dbTypeValue, dbType.ToString(), true))
                        {
                            XmlAttribute invariantNameXmlAttribute = providerFactoryCfgNode.Attributes["ProviderInvariantName"];

                            // ProviderInvariantName takes precedence; DllFile is consulted only
                            // when it is absent.
                            if (invariantNameXmlAttribute != null)
                            {
                                return DbProviderFactories.GetFactory(invariantNameXmlAttribute.Value);
                            }
                            else
                            {
                                XmlAttribute dllFileXmlAttribute = providerFactoryCfgNode.Attributes["DllFile"];

                                if (dllFileXmlAttribute != null)
                                {
                                    // A relative DllFile value resolves against the application
                                    // base directory, for example "lib\\x.dll" becomes that
                                    // directory plus lib\\x.dll.
                                    string dllFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllFileXmlAttribute.Value);

                                    // If the file does not exist nothing is thrown; the loop moves
                                    // on to later children and may end by returning null.
                                    if (File.Exists(dllFile))
                                    {
                                        Assembly assemblyManageAdapter = Assembly.LoadFile(dllFile);

                                        // TypeFullName is read without a null check, so it is
                                        // required whenever DllFile is used.
                                        string typeFullName = providerFactoryCfgNode.Attributes["TypeFullName"].Value;

                                        // The as cast yields null when the created object is not a
                                        // DbProviderFactory.
                                        return ActivatorUtil.GetInstanceObject(assemblyManageAdapter.GetType(typeFullName)) as DbProviderFactory;
                                    }
                                }
                                else
                                {
                                    throw new XmlDocumentConfigException(string.Format("配置文件未配置{0}的DllFile", dbTypeXmlAttribute.Value));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                throw new XmlDocumentConfigException("配置文件未设置 ProviderFactoryCfgs");
            }

            // Reached when no child matches dbType or the matching DLL file is missing, so callers
            // must handle a null result.
            return null;
        }

        /// <summary>
        /// 获得缓存的数据库环境列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, DbEnv> GetDbEnvList(out DbEnv mainDb)
        {
            XmlNodeList connectionCfgs = ProjectCfgDocument.GetElementsByTagName("ConnectionCfgs");
            Dictionary<string, DbEnv> dbEnvList = new Dictionary<string, DbEnv>();

            if (connectionCfgs != null && connectionCfgs.Count > 0)
            {
                XmlNode connectionCfgNodes = connectionCfgs[0];

                XmlAttribute mainDbNameAttribute = connectionCfgNodes.Attributes["MainDbName"];

                if (mainDbNameAttribute != null && !string.IsNullOrEmpty(mainDbNameAttribute.Value))
                {
                    // An entry missing any of DbName, DbType or ConnString, or having one empty,
                    // is skipped without error.
                    foreach (XmlNode connectionCfgNode in connectionCfgNodes.ChildNodes)
                    {
                        XmlAttribute dbNameXmlAttribute = connectionCfgNode.Attributes?["DbName"];
                        XmlAttribute dbTypeXmlAttribute = connectionCfgNode.Attributes?["DbType"];
                        XmlAttribute connStrXmlAttribute = connectionCfgNode.Attributes?["ConnString"];

                        bool isDbNameNull = dbNameXmlAttribute == null || string.IsNullOrEmpty(dbNameXmlAttribute.Value);
                        bool isDbTypeNull = dbTypeXmlAttribute == null || string.IsNullOrEmpty(dbTypeXmlAttribute.Value);
                        bool isConnStrNull = connStrXmlAttribute == null || string.IsNullOrEmpty(connStrXmlAttribute.Value);

                        if (!isDbNameNull && !isDbTypeNull && !isConnStrNull)
                        {
                            string dbNameValue = dbNameXmlAttribute.Value;
                            DataBaseType dbTypeValue = EnumUtil.GetEnumValue<DataBaseType>(dbTypeXmlAttribute.Value);
                            // ConnString is stored encrypted and must be decrypted before a DbEnv
                            // can use it.
                            string connStrValue =  Des3Crypt.Decrypt(connStrXmlAttribute.Value, SC.BRIRERA);

                            DbEnv dbEnv = DbPoolManage.CreateDb(dbTypeValue, connStrValue, false);

                            if (!dbEnvList.ContainsKey(dbNameValue))
                            {
                                dbEnvList.Add(dbNameValue, dbEnv);
                            }
                            else
                            {
                                // Duplicate DbName values throw rather than overwrite; dictionary
                                // keys use default string equality, so names differing only in
                                // case are distinct.
                                throw new DbNameExistException(dbNameValue);
                            }
                        }
                    }

                    string mainDbName = mainDbNameAttribute.Value;

                    // MainDbName must name an entry that was actually kept; a skipped or misspelt
                    // entry throws even though the attribute exists.
                    if (!string.IsNullOrEmpty(mainDbName) && dbEnvList.ContainsKey(mainDbName))
                    {
                        mainDb = dbEnvList[mainDbName];
                    }
                    else
                    {
                        throw new XmlDocumentConfigException("配置文件未设置 MainDb");
                    }
                }
                else
                {
                    throw new XmlDocumentConfigException("配置文件未设置 MainDbName");
                }
            }
            else
            {
                throw new XmlDocumentConfigException("配置文件未设置 ConnectionCfgs");
            }

            // Every path that reaches this return has assigned mainDb; all other paths throw.
            return dbEnvList;
        }
    }
}
