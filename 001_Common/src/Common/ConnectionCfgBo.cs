/*
 * Reads and edits an XML configuration file that keeps connection entries as ConnectionCfg
 * elements under one ConnectionCfgs node, whose MainDbName attribute names the main database. The
 * constructor stores the path and loads the file at once, and ReLoadXmlDoc can be called again
 * later to pick up changes on disk. Each change method edits the in-memory node and then writes
 * the whole document back to the same path through SaveXmlDoc. LoadConnectionCfgs decrypts
 * connection strings when reading, while the save and update methods write them exactly as given,
 * so callers encrypt first.
 */
using System;
using BrireRa.Exce;
using System.Xml;
using System.Collections.Generic;
using BrireRa.DataBase.Env;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;

namespace XyConnCfg.Common
{
    /// <summary>
    /// 连接配置管理
    /// </summary>
    public class ConnectionCfgBo
    {
        //连接配置文件
        private XmlDocument m_ConnectionDoc = null;
        /// <summary>
        /// The one ConnectionCfgs element found by ReLoadXmlDoc; every read and edit goes through
        /// it, and the constructor sets it before any other method can run.
        /// </summary>
        private XmlNode m_ConnectionCfgsNode = null;
        /// <summary>
        /// Set once at construction and used both to load and to save, so edits overwrite the file
        /// they came from.
        /// </summary>
        private string m_ConnectionCfgPath = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectCfgPath"></param>
        public ConnectionCfgBo(string connectCfgPath)
        {
            if (string.IsNullOrEmpty(connectCfgPath))
            {
                throw new InitConnectionCfgException("connCfgDoc为空");
            }
            m_ConnectionCfgPath = connectCfgPath;
            ReLoadXmlDoc();
        }

        #region 方法

        /// <summary>
        /// 保存连接配置
        /// </summary>
        /// <param name="connCfg"></param>
        public void SaveConnectionCfg(ConnectionCfg connCfg)
        {
            // Incomplete entries (no name, type None or an empty string) are ignored without
            // error; no check is made for an existing DbName, and on load the first entry with a
            // given name wins.
            if ((connCfg != null) && (!string.IsNullOrEmpty(connCfg.DbName)) && (connCfg.DbType != DataBaseType.None) && (!string.IsNullOrEmpty(connCfg.ConnString)))
            {
                XmlElement item = m_ConnectionDoc.CreateElement("ConnectionCfg");
                item.SetAttribute("DbName", connCfg.DbName);
                item.SetAttribute("DbType", connCfg.DbType.ToString());
                item.SetAttribute("ConnString", connCfg.ConnString);
                m_ConnectionCfgsNode.AppendChild(item);
                SaveXmlDoc();
            }
        }

        /// <summary>
        /// 更新连接配置
        /// </summary>
        /// <param name="connCfg"></param>
        public void UpdateConnectionCfg(ConnectionCfg connCfg, string dbName)
        {
            // dbName is the name before the edit, so an entry can be renamed; only the first
            // element with that exact, case-sensitive name is changed, and nothing is saved when
            // none matches.
            if ((connCfg != null) && (!string.IsNullOrEmpty(connCfg.DbName)) && (connCfg.DbType != DataBaseType.None) && (!string.IsNullOrEmpty(connCfg.ConnString)))
            {
                XmlNodeList xnl = m_ConnectionCfgsNode.ChildNodes;
                foreach (XmlNode item in xnl)
                {
                    if (item is XmlElement && item.Attributes["DbName"].Value.Equals(dbName))
                    {
                        item.Attributes["DbName"].Value = connCfg.DbName;
                        item.Attributes["DbType"].Value = connCfg.DbType.ToString();
                        item.Attributes["ConnString"].Value = connCfg.ConnString;
                        SaveXmlDoc();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 删除连接配置
        /// </summary>
        /// <param name="connCfg"></param>
        public void DeleteConnectionCfg(ConnectionCfg connCfg)
        {
            if (connCfg != null)
            {
                XmlNodeList xnl = m_ConnectionCfgsNode.ChildNodes;
                foreach (XmlNode item in xnl)
                {
                    // Matching uses only DbName; returning straight after RemoveChild stops the
                    // loop from continuing over the live child list it has just changed.
                    if (item is XmlElement && item.Attributes["DbName"].Value.Equals(connCfg.DbName))
                    {
                        m_ConnectionCfgsNode.RemoveChild(item);
                        SaveXmlDoc();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 更改主数据库名称
        /// </summary>
        /// <param name="mainDbName"></param>
        public void ChangeMainDbName(string mainDbName)
        {
            // The MainDbName attribute must already exist on the root node; this changes its value
            // but does not create it.
            m_ConnectionCfgsNode.Attributes["MainDbName"].Value = mainDbName;
            SaveXmlDoc();
        }

        /// <summary>
        /// 加载主数据库名称
        /// </summary>
        /// <returns></returns>
        public string LoadMainDbName()
        {
            XmlAttribute xa = m_ConnectionCfgsNode.Attributes["MainDbName"];
            if (xa == null)
            {
                throw new InitConnectionCfgException("配置文件未设置 MainDbName");
            }
            return xa.Value;
        }

        /// <summary>
        /// 加载连接配置
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, ConnectionCfg> LoadConnectionCfgs()
        {
            Dictionary<string, ConnectionCfg> dic = new Dictionary<string, ConnectionCfg>();

            // Children without attributes, such as comments or text, give null through the ?.
            // operator and are skipped, as are elements missing any of the three attributes or
            // leaving one empty.
            foreach (XmlNode item in m_ConnectionCfgsNode.ChildNodes)
            {
                XmlAttribute xaDbName = item.Attributes?["DbName"];
                XmlAttribute xaDbType = item.Attributes?["DbType"];
                XmlAttribute xaConnString = item.Attributes?["ConnString"];
                if ((xaDbName != null && (!string.IsNullOrEmpty(xaDbName.Value))) &&
                    (xaDbType != null && (!string.IsNullOrEmpty(xaDbType.Value))) &&
                    (xaConnString != null && (!string.IsNullOrEmpty(xaConnString.Value))))
                {
                    string dbName = xaDbName.Value;
                    DataBaseType dbType = EnumUtil.GetEnumValue<DataBaseType>(xaDbType.Value);
                    string connString = Des3Crypt.Decrypt(xaConnString.Value, SC.BRIRERA);
                    // On duplicate names the earlier element is kept: two entries both named A
                    // give one dictionary item, built from the first.
                    if (!dic.ContainsKey(dbName))
                    {
                        ConnectionCfg cc = new ConnectionCfg();
                        cc.DbName = dbName;
                        cc.DbType = dbType;
                        cc.ConnString = connString;
                        dic.Add(dbName, cc);
                    }
                }
            }

            // The main database must be among the loaded names, otherwise the whole load fails
            // even when every entry itself is valid.
            string mainDbName = LoadMainDbName();
            if (!dic.ContainsKey(mainDbName))
            {
                throw new InitConnectionCfgException("配置文件未设置 MainDbName");
            }

            return dic;
        }

        /// <summary>
        /// 保存XML文件
        /// </summary>
        private void SaveXmlDoc()
        {
            if (m_ConnectionDoc != null)
            {
                m_ConnectionDoc.Save(m_ConnectionCfgPath);
            }
        }

        /// <summary>
        /// 重新加载配置文件
        /// </summary>
        public void ReLoadXmlDoc()
        {
            m_ConnectionDoc = new XmlDocument();
            m_ConnectionDoc.Load(m_ConnectionCfgPath);
            // GetElementsByTagName searches the whole document, so exactly one ConnectionCfgs
            // element anywhere is required; zero or two both throw.
            XmlNodeList xmlNodeList = m_ConnectionDoc.GetElementsByTagName("ConnectionCfgs");
            if (xmlNodeList != null && xmlNodeList.Count == 1)
            {
                m_ConnectionCfgsNode = xmlNodeList[0];
            }
            else
            {
                throw new InitConnectionCfgException("连接配置只能有一个ConnectionCfgs根节点!");
            }
        }

        #endregion
    }
}
