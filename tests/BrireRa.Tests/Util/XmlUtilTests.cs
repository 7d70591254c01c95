/*
 * Checks XmlUtil conversions to XML and back for data sets, tables, single rows, serializable
 * objects and entity lists. Each test converts a value, reads it back and compares the result with
 * the source. Values with markup characters, quotes, line breaks and nulls exercise escaping.
 */
using System;
using System.Data;
using System.Text;
using BrireRa.Core.MineTo;
using BrireRa.DataBase.Schema;
using BrireRa.Exce;
using BrireRa.Tests.Core;
using BrireRa.Util.General;
using Xunit;

namespace BrireRa.Tests.Util
{
    /// <summary>
    /// XmlUtil：数据集、数据表、数据行、对象、实体列表与 XML 互转
    /// </summary>
    public class XmlUtilTests
    {
        /// <summary>
        /// Builds a fresh two-row table; the first name holds &lt;, &amp;, &gt;, " and ', so a
        /// round trip must escape and restore each one.
        /// </summary>
        private static DataTable NewTable()
        {
            DataTable table = new DataTable("T");
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(1, "a<&>\"'b");
            table.Rows.Add(2, "c");
            return table;
        }

        [Fact]
        public void DataSetAndDataTableGoToXmlAndBack()
        {
            DataSet source = new DataSet("S");
            source.Tables.Add(NewTable());

            DataTable fromSet = XmlUtil.GetDataSetFromXml(XmlUtil.GetXmlFromDataSet(source)).Tables["T"];
            // Tables go through both UTF-8 and UTF-16 (Encoding.Unicode) XML text, and both must
            // read back the same.
            DataTable fromTable = XmlUtil.GetDataTableFromXml(XmlUtil.GetXmlFromDataTable(NewTable(), Encoding.UTF8));
            DataTable fromUnicode = XmlUtil.GetDataTableFromXml(XmlUtil.GetXmlFromDataTable(NewTable(), Encoding.Unicode));

            foreach (DataTable back in new[] { fromSet, fromTable, fromUnicode })
            {
                Assert.Equal(2, back.Rows.Count);
                Assert.Equal("a<&>\"'b", back.Rows[0]["name"]);
                // id comes back as the string "2", so a table read from this XML keeps no column
                // types. The row test below compares typed values instead.
                Assert.Equal("2", back.Rows[1]["id"]);
            }
        }

        [Fact]
        public void DataRowGoesToXmlAndBackWithTypesNullsAndEscapes()
        {
            DataTable table = new DataTable("R");
            table.Columns.Add("n", typeof(int));
            table.Columns.Add("s", typeof(string));
            table.Columns.Add("d", typeof(DateTime));
            table.Columns.Add("b", typeof(byte[]));
            table.Columns.Add("z", typeof(decimal));
            // The row mixes an int, text with quotes and control characters, a date with
            // milliseconds, the bytes 0 and 255, and a DBNull decimal, and every value must come
            // back equal through ItemArray.
            DataRow source = table.Rows.Add(7, "x<\"&'>\r\n\ty", new DateTime(2024, 2, 29, 13, 14, 15, 16), new byte[] { 0, 255 }, DBNull.Value);

            DataRow dest = table.NewRow();
            XmlUtil.GetRowFromXml(XmlUtil.GetXmlFromRow(source), dest);

            Assert.Equal(source.ItemArray, dest.ItemArray);
            // Reading the XML into a row of a different table with no columns is expected to fail
            // with DeserializeException.
            Assert.Throws<DeserializeException>(() => XmlUtil.GetRowFromXml(XmlUtil.GetXmlFromRow(source), new DataTable("Other").NewRow()));
        }

        [Fact]
        public void ObjectIsSerializedToXmlAndBack()
        {
            ColumnSchema source = new ColumnSchema { ColumnName = "name", DataType = "varchar", MaxLength = 20, DefaultValue = "x" };

            // The same encoding is passed to both serialize and deserialize; the UTF-16 output is
            // checked only for the element text.
            ColumnSchema back = XmlUtil.DeserializeXml2Obj<ColumnSchema>(XmlUtil.SerializeObj2Xml(source, Encoding.UTF8), Encoding.UTF8);

            Assert.Equal(new object[] { "name", "varchar", 20, "x" }, new object[] { back.ColumnName, back.DataType, back.MaxLength, back.DefaultValue });
            Assert.Contains("<ColumnName>name</ColumnName>", XmlUtil.SerializeObj2Xml(source, Encoding.Unicode));
        }

        [Fact]
        public void EoListGoesToXmlAndBack()
        {
            // The second entity has a null Name, a negative Amount and DateTime.MinValue, so null
            // and edge values must survive the list round trip.
            EoList<TestEo> source = new EoList<TestEo>
            {
                new TestEo { Id = "1", Name = "<a&\"b'>", Amount = 5, Born = new DateTime(2000, 1, 2, 3, 4, 5) },
                new TestEo { Id = "2", Name = null, Amount = -1, Born = DateTime.MinValue }
            };

            EoList<TestEo> back = XmlUtil.DeserializeXml2EoList<TestEo>(XmlUtil.SerializeEoList2Xml(source));

            Assert.Equal(2, back.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(new object[] { source[i].Id, source[i].Name, source[i].Amount, source[i].Born },
                    new object[] { back[i].Id, back[i].Name, back[i].Amount, back[i].Born });
            }
        }
    }
}
