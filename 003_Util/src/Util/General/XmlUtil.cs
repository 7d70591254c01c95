/*
 * Converts between XML strings and several data shapes: DataSet and DataTable, single DataRows in
 * an XfTable/XfColumn format, any XmlSerializer-compatible object, and EoList entity lists in a
 * per-type element format. Each reader or writer pair uses the same element and attribute names,
 * so the two sides of a pair must change together. Every XmlDocument is given a null XmlResolver,
 * so external entities and DTDs are not fetched. Cell and property values pass through TransUtil
 * conversions in both directions.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Net;

using BrireRa.Util.Attri.TableAttri;

using BrireRa.Core.MineTo;
using BrireRa.Core.ORMaping;

using BrireRa.Exce;

namespace BrireRa.Util.General
{
    public class XmlUtil
    {
        #region 序列化和反序列化(XmlDocument)

        #region 数据集DataSet

        /// <summary>
        /// 将XML转换成为数据集
        /// </summary>
        /// <param name="xmlValue"></param>
        /// <returns></returns>
        public static DataSet GetDataSetFromXml(string xmlValue)
        {
            // The text is first parsed by XmlDocument with no resolver, then read again from
            // OuterXml through an XmlTextReader that also has no resolver.
            XmlDocument doc = new XmlDocument();

            doc.XmlResolver = null;

            doc.LoadXml(xmlValue);

            XmlTextReader reader = new XmlTextReader(new StringReader(doc.OuterXml));

            reader.XmlResolver = null;

            DataSet ds = new DataSet();

            // ReadXml infers tables and columns from the element structure when the XML has no
            // schema.
            ds.ReadXml(reader);

            reader = null;

            doc = null;

            return ds;
        }

        /// <summary>
        /// 将数据集转换成为XML格式
        /// </summary>
        /// <param name="dsValue"></param>
        /// <returns></returns>
        public static string GetXmlFromDataSet(DataSet dsValue)
        {
            // Returns null for a null DataSet or one without tables.
            if (dsValue != null && dsValue.Tables.Count > 0)
            {
                string strXml = dsValue.GetXml();

                // The caller's DataSet is disposed after its XML is taken, so the caller should
                // not keep using it.
                dsValue.Dispose();

                return strXml;
            }

            return null;
        }

        #endregion

        #region 数据表DataTable

        /// <summary>
        /// 将XML转换成数据表
        /// </summary>
        /// <param name="xmlValue"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromXml(string xmlValue)
        {
            XmlDocument doc = new XmlDocument();

            doc.XmlResolver = null;

            doc.LoadXml(xmlValue);

            XmlTextReader reader = new XmlTextReader(new StringReader(doc.OuterXml));

            reader.XmlResolver = null;

            DataSet dsValue = new DataSet();

            dsValue.ReadXml(reader);

            // Only the first inferred table is returned, and the indexer throws when the XML
            // yields no table.
            DataTable dtValue = dsValue.Tables[0];

            reader = null;

            doc = null;

            return dtValue;
        }

        /// <summary>
        /// 将DataTable数据表转换成XML
        /// </summary>
        /// <param name="dtValue"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string GetXmlFromDataTable(DataTable dtValue, System.Text.Encoding encoding)
        {
            if (dtValue == null)
            {
                // A null table gives an empty string, not null as the DataSet variant gives.
                return string.Empty;
            }

            MemoryStream memoryStream = new MemoryStream();

            // WriteXml writes the table's rows without a schema, as UTF-8 bytes that are decoded
            // as UTF-8 below. The caller's table is disposed afterwards.
            dtValue.WriteXml(memoryStream);

            byte[] byteArray = memoryStream.ToArray();

            memoryStream.Close();

            dtValue.Dispose();

            return Encoding.UTF8.GetString(byteArray, 0, byteArray.Length);
        }

        #endregion

        #region 数据行DataRow

        /// <summary>
        /// 序列化数据行DataRow
        /// 
        /// 使用条件:
        ///         返回数据集有且只有1个表
        ///         
        /// 使用功能:
        ///         序列化数据行
        ///         
        /// 使用局限性:
        ///         不适合用于触发器等
        ///         
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetXmlFromRow(DataRow source)
        {
            #region 检测参数

            // The row must belong to a table with a non-empty name and at least one column;
            // otherwise a typed exception is thrown.
            if (source == null || source.Table == null)
            {
                throw new SourceNullException();
            }

            string tableName = source.Table.TableName;

            if (string.IsNullOrEmpty(tableName))
            {
                throw new SerializeException("实现数据行序列化之前,请确定表名不能为空.");
            }

            #endregion

            StringBuilder xmlBuilder = new StringBuilder();

            // The output looks like <XfTable TableName="T"> followed by one XfColumn per column,
            // for example ColumnName="Id" DataType="Int32" Value="7", and then a closing tag.
            // GetRowFromXml reads this same layout.
            xmlBuilder.AppendLine(string.Format("<XfTable TableName=\"{0}\">", tableName));

            string columnName = null;

            string dataType = null;

            string columnValue = null;

            DataColumnCollection columnCollect = source.Table.Columns;

            if (columnCollect == null || columnCollect.Count == 0)
            {
                throw new SerializeException("数据行对应的表没有任何列");
            }

            foreach (DataColumn tmpColumn in columnCollect)
            {
                columnName = tmpColumn.ColumnName;

                // DataType stores the CLR type's short name, for example Int32, which TransUtil
                // later uses to convert the value back.
                dataType = tmpColumn.DataType.Name;

                columnValue = TransUtil.TransDb2XmlValue(source[tmpColumn], dataType);

                xmlBuilder.AppendLine(string.Format(
                    "\t<XfColumn ColumnName=\"{0}\" DataType=\"{1}\" Value=\"{2}\" />", 
                    columnName,dataType,columnValue));
            }

            xmlBuilder.Append("</XfTable>");

            return xmlBuilder.ToString();
        }

        /// <summary>
        /// 反序列化数据行DataRow
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="source"></param>
        public static void GetRowFromXml(string source, DataRow dest)
        {
            #region 检测参数

            if (string.IsNullOrEmpty(source))
            {
                throw new SourceNullException();
            }

            if (dest == null || dest.Table == null)
            {
                throw new DestNullException();
            }

            #endregion

            // Input must be non-empty and the destination row must have a table; the XML is parsed
            // with no resolver.
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(source);

            // Only the first XfTable element is used. An empty match list gives null from the
            // indexer, which is turned into a DeserializeException.
            XmlNode tableNode = xmlDoc.GetElementsByTagName("XfTable")[0];

            if (tableNode == null)
            {
                throw new DeserializeException("该XML没有任何表数据关联.");
            }

            string tableName = tableNode.Attributes["TableName"].Value;

            // Table names are compared exactly and case-sensitively, so XML written from a
            // differently named table is rejected.
            if (dest.Table.TableName != tableName)
            {
                throw new DeserializeException("xml表名与数据行对应表名不一致");
            }

            string columnName = null;

            string columnType = null;

            string columnValue = null;

            XmlNodeList columnNodeList = tableNode.ChildNodes;

            XmlAttributeCollection columnAttriCollection = null;

            XmlAttribute columnNameAttri = null;

            XmlAttribute dataTypeAttri = null;

            XmlAttribute columnValueAttri = null;


            for (int i = 0; i < columnNodeList.Count; i++)
            {
                XmlNode tmpColumnNode = columnNodeList[i];

                columnAttriCollection = tmpColumnNode.Attributes;

                columnNameAttri = columnAttriCollection["ColumnName"];

                dataTypeAttri = columnAttriCollection["DataType"];

                columnValueAttri = columnAttriCollection["Value"];

                // Column nodes that lack any of the three attributes are skipped silently.
                if (columnNameAttri != null && dataTypeAttri != null && columnValueAttri != null)
                {
                    columnName = columnNameAttri.Value;

                    columnValue = columnValueAttri.Value;

                    columnType = dataTypeAttri.Value;

                    // The DataRow indexer throws when the destination table has no column with
                    // this name.
                    dest[columnName] = TransUtil.TransXml2DbValue(columnValue, columnType);
                }
            }
        }

        #endregion

        #region 数据集合&对象IEnumerable<T>

        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="encoding"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string SerializeObj2Xml(object source,Encoding encoding)
        {
            if (encoding == null)
            {
                throw new SerializeException("encoding");
            }

            byte[] bytes = SerializeObj2Byte(source);

            // The serialized bytes are decoded as UTF-8.
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlValue"></param>
        /// <param name="encoding"></param>
        public static T DeserializeXml2Obj<T>(string xmlValue,Encoding encoding)
        {
            if (encoding == null)
            {
                throw new SerializeException("encoding");
            }

            // The string is encoded with the given encoding before the XmlSerializer reads it.
            byte[] byteArray = encoding.GetBytes(xmlValue);

            return DeserializeByte2Obj<T>(byteArray);
        }


        /// <summary>
        /// 序列化任意对象
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static byte[] SerializeObj2Byte(object source)
        {
            #region 检测参数

            if (source == null)
            {
                throw new SourceNullException();
            } 
            #endregion

            #region 序列化数据

            XmlSerializer serializer = null;

            try
            {
                // The serializer is built for the runtime type of source. A type that
                // XmlSerializer cannot handle raises a SerializeException that carries only the
                // inner message.
                serializer = new XmlSerializer(source.GetType());
            }
            catch (Exception ex)
            {
                throw new SerializeException(ex.Message);
            }

            MemoryStream memoryStream = new MemoryStream();

            // Errors raised while writing are not wrapped and reach the caller unchanged.
            serializer.Serialize(memoryStream, source);

            byte[] byteArray = memoryStream.ToArray();

            memoryStream.Close();

            serializer = null;

            #endregion
           
            return byteArray;
        }

        /// <summary>
        /// 反序列化数组为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T DeserializeByte2Obj<T>(byte[] source)
        {
            if (source == null)
            {
                throw new SourceNullException();
            }

            #region 反序列化数据

            XmlSerializer serializer = null;

            try
            {
                // The serializer is built for T, so the bytes must come from an object whose root
                // element matches T. Errors in the constructor become a DeserializeException.
                serializer = new XmlSerializer(typeof(T));
            }
            catch (Exception ex)
            {
                throw new DeserializeException(ex.Message);
            }

            MemoryStream memoryStream = new MemoryStream(source);

            // The cast to T succeeds because the serializer was built for typeof(T).
            T tDest = (T)serializer.Deserialize(memoryStream);

            memoryStream.Close();

            serializer = null;

            #endregion

            return tDest;
        }

        #endregion

        #region 其他

        /// <summary>
        /// 直接从HTML文档获取XMLDocument
        /// </summary>
        /// <param name="urlAddr"></param>
        /// <returns></returns>
        public static XmlDocument LoadXmlFromHtml(string urlAddr)
        {
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.XmlResolver = null;

            WebClient webClient = new WebClient();

            try
            {
                // The downloaded page must be well-formed XML, such as XHTML; otherwise LoadXml
                // throws. The WebClient is disposed either way.
                string htmlString = webClient.DownloadString(urlAddr);

                xmlDoc.LoadXml(htmlString);
            }
            finally
            {
                webClient.Dispose();
            }

            return xmlDoc;
        }

        public static XmlDocument LoadXmlFromFile(string fileAddr)
        {
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.XmlResolver = null;

            // Load takes a path or URI and parses it with the resolver turned off.
            xmlDoc.Load(fileAddr);

            return xmlDoc;
        }

        #endregion

        #endregion

        #region 二次封闭Eo实体扩展实体集合

        /// <summary>
        /// 序列化二次封闭后的结果集
        /// </summary>
        /// <typeparam name="Eo"></typeparam>
        /// <param name="eoList"></param>
        /// <returns></returns>
        public static string SerializeEoList2Xml<Eo>(EoList<Eo> eoList)
            where Eo:BaseEo,new()
        {
            // Returns an empty string for a null or empty list.
            if (eoList != null && eoList.Count > 0)
            {
                Eo firstEo = eoList[0];

                // The element names come from the first entity's runtime type, and its TableName
                // is written on every row element.
                Type eoType = firstEo.GetType();

                StringBuilder eoBuilder = new StringBuilder();

                // The root element is the type name plus Root, for example <OrderRoot > for a type
                // named Order.
                eoBuilder.AppendLine("<" + eoType.Name + "Root >");

                PropertyInfo[] proArray;

                object [] proCustomAttriObjArray;

                ColumnAttribute proAriColumn;

                foreach (Eo tmpEo in eoList)
                {
                    eoBuilder.AppendLine("\t<" + eoType.Name + " TableName=\"" + firstEo.TableName + "\">");

                    proArray = eoType.GetProperties();

                    if (proArray != null && proArray.Length > 0)
                    {
                        foreach (PropertyInfo tmpPro in proArray)
                        {
                            // Only properties that carry a ColumnAttribute (inherited ones
                            // included) are written, and only the first such attribute is used.
                            proCustomAttriObjArray = tmpPro.GetCustomAttributes(typeof(ColumnAttribute), true);

                            if (proCustomAttriObjArray != null && proCustomAttriObjArray.Length > 0)
                            {
                                proAriColumn = proCustomAttriObjArray[0] as ColumnAttribute;

                                if (proAriColumn != null)
                                {
                                    // Each property becomes an element named after the property,
                                    // holding its type name, its column name and its converted
                                    // value. DeserializeXml2EoList reads the attribute name
                                    // ProperytyType spelled exactly this way.
                                    eoBuilder.AppendLine(
                                        string.Format(
                                        "\t\t<{0} ProperytyType=\"{1}\" ColumnName=\"{2}\" Value=\"{3}\" />",
                                        tmpPro.Name,
                                        tmpPro.PropertyType.Name,
                                        proAriColumn.ColumnName,
                                        TransUtil.TransData2XmlValue(
                                            tmpPro.GetValue(tmpEo, null),
                                            tmpPro.PropertyType.Name)));
                                }
                            }
                        }
                    }

                    eoBuilder.AppendLine("\t</" + eoType.Name + ">");
                }

                eoBuilder.AppendLine("</" + eoType.Name + "Root >");

                return eoBuilder.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// 反序列化二次封闭后的结果集
        /// </summary>
        /// <typeparam name="Eo"></typeparam>
        /// <param name="xmlValue"></param>
        /// <returns></returns>
        public static EoList<Eo> DeserializeXml2EoList<Eo>(string xmlValue) where Eo : BaseEo,new()
        {
            EoList<Eo> eoList = new EoList<Eo>();

            // A template entity supplies the type and must have a non-empty TableName, even though
            // the TableName attribute in the XML is never read.
            Eo tmpEo = new Eo();

            if (string.IsNullOrEmpty(tmpEo.TableName))
            {
                throw new TableNameEmptyException();
            }

            #region 反序列化xml为Eo

            Type eoType = tmpEo.GetType();

            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(xmlValue);

            // Matches elements named exactly after the type anywhere in the document. The
            // TypeNameRoot wrapper has a different name and is not matched.
            XmlNodeList nodeSList = xmlDoc.GetElementsByTagName(eoType.Name);

            if (nodeSList != null)
            {
                Eo newOne;

                PropertyInfo proInfo;

                object [] proObjs;

                ColumnAttribute proAttriColumn;

                foreach (XmlNode tmpNode in nodeSList)
                {
                    newOne = new Eo();

                    foreach (XmlNode tmpChildNode in tmpNode.ChildNodes)
                    {
                        proInfo = eoType.GetProperty(
                            tmpChildNode.Name);

                        // A child element sets a property only when a property of that name exists
                        // and its type name equals the stored ProperytyType.
                        if (proInfo != null &&
                            proInfo.PropertyType.Name.Equals(tmpChildNode.Attributes["ProperytyType"].Value))
                        {
                            proObjs = proInfo.GetCustomAttributes(
                                typeof(ColumnAttribute), true);

                            if (proObjs != null && proObjs.Length > 0)
                            {
                                proAttriColumn = proObjs[0] as ColumnAttribute;

                                // The stored ColumnName must also equal the property's first
                                // ColumnAttribute; otherwise the property keeps its default value.
                                if (proAttriColumn != null &&
                                    proAttriColumn.ColumnName.Equals(
                                    tmpChildNode.Attributes["ColumnName"].Value))
                                {
                                    proInfo.SetValue(
                                        newOne,
                                        TransUtil.TransXml2DataValue(
                                        tmpChildNode.Attributes["Value"].Value,
                                        proInfo.PropertyType.Name),
                                        null);
                                }
                            }
                        }
                    }

                    // Every matching element adds an entity, even when none of its properties
                    // could be set.
                    eoList.Add(newOne);
                }
            } 
            #endregion

            return eoList;
        }

        #endregion

    }
}
