/*
 * Reads the schema of an Access database through the connection's GetSchema collections and a data
 * adapter's FillSchema, and builds Access DDL text for creating tables and adding or altering
 * columns. GetTableSchema merges two sources for each column. Nullability, auto-number, CLR type,
 * uniqueness, default and primary key come from the adapter's DataTable. Type code, length,
 * precision and scale come from the "Columns" collection, and the type code is turned into a type
 * name by the map from GetDbTypes4ColumnSchemaMeta. Each reading method opens the connection
 * through OpenDbConnection and closes it through CloseDbConnection. The create, add and alter
 * commands all format their columns with BuildOneColumn; procedures and views come back empty, and
 * renames throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.OleDb;
using System.Data;
using BrireRa.Exce;
using BrireRa.DataBase.Env;
using BrireRa.Util.Validate;
namespace BrireRa.DataBase.Schema.Impl
{
    public class AccessSchema : DbSchema
    {
        /// <summary>
        /// 得到某个表的模式
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns>表的模式描述集合</returns>
        public override List<ColumnSchema> GetTableSchema(string tblName)
        {
            // The helper opens and closes the connection on its own, so it runs before this method
            // opens the connection for its remaining reads.
            Dictionary<int, string> typeDic = GetDbTypes4ColumnSchemaMeta();
            this.OpenDbConnection();
            List<ColumnSchema> columnSchemaMetaList = new List<ColumnSchema>();
            // The select is used only for FillSchema. With SchemaType.Source, FillSchema loads
            // column metadata and the primary key into the DataTable without fetching rows. The
            // brackets let table names containing spaces parse in Access SQL.
            DbDataAdapter adp = this.Db.GetDataAdapter(string.Format("select * from [{0}]", tblName), DataAdapterType.Select);
            DataTable dt = new DataTable();
            adp.FillSchema(dt, SchemaType.Source);
            DataColumnCollection columns = dt.Columns;
           

            // Primary key column names are collected once, without duplicates, so each column row
            // below can be checked against them by name.
            DataColumn[] pkCols = dt.PrimaryKey;//判断是否是主键
            List<string> pkStrs = new List<string>();
            foreach (DataColumn col in pkCols)
            {
                if (!pkStrs.Contains(col.ColumnName))
                {
                    pkStrs.Add(col.ColumnName);
                }
            }

            // In the Columns collection the restriction positions are catalog, schema and table,
            // so only the third position is filled, limiting rows to this table.
            string[] restrictions = { null, null, tblName };
            DataTable schemaTable = this.Db.Connection.GetSchema("Columns", restrictions);
            ColumnSchema columnSchemaMeta = null;
            // Each row describes one column of the table and yields one ColumnSchema, in the order
            // the provider returns them.
            foreach (DataRow dr in schemaTable.Rows)
            {
                columnSchemaMeta = new ColumnSchema();

                string colName = dr["COLUMN_NAME"].ToString();
                columnSchemaMeta.ColumnName = colName;//列名
                
                //循环设定
                 foreach (DataColumn col in columns)
                {
                    // Names from the two metadata sources are compared case-insensitively. A
                    // column with no match keeps the ColumnSchema defaults for nullability, type,
                    // uniqueness and default value.
                    if (col.ColumnName.ToLower() == colName.ToLower())
                    {
                        columnSchemaMeta.AllowDBNull = col.AllowDBNull;//是否允许为空
                        columnSchemaMeta.AutoIncrement = col.AutoIncrement;//是否自动编号
                        columnSchemaMeta.PropertryType = col.DataType.FullName;//属性类型

                        columnSchemaMeta.Unique = col.Unique;//是否惟一
                        object defValue = col.DefaultValue;
                        // An unset DataColumn.DefaultValue is DBNull, whose text is empty, so it
                        // skips the trimming. One pair of outer parentheses is removed, so a
                        // default reported as "(0)" is stored as the string "0"; other defaults
                        // are kept as the original object.
                        string defValueStr = defValue.ToString();
                        if (!string.IsNullOrEmpty(defValueStr) && defValueStr.StartsWith("(") && defValueStr.EndsWith(")"))
                        {
                            defValueStr = defValueStr.Remove(0, 1);
                            defValueStr = defValueStr.Remove(defValueStr.Length - 1, 1);
                            defValue = defValueStr;
                        }
                        columnSchemaMeta.DefaultValue = defValue;//默认值
                        break;
                    }
                }
                 // PrimaryKey is only ever set to true here; columns outside the key keep the
                 // ColumnSchema default.
                 foreach (string s in pkStrs)
                 {
                     if (s.ToLower() == colName.ToLower())
                     {
                         columnSchemaMeta.PrimaryKey = true;//是否是主键
                         break;
                     }
                 }
                 //以GetDataTypes为准
                 int dataType = int.Parse(dr["DATA_TYPE"].ToString());
                 columnSchemaMeta.DataType = typeDic[dataType];

                // Null cells in the schema row turn into empty strings, which are stored as 0 for
                // length, precision and scale.
                string maxlength = dr["CHARACTER_MAXIMUM_LENGTH"].ToString();
                columnSchemaMeta.MaxLength = string.IsNullOrEmpty(maxlength) ? 0 : int.Parse(maxlength);//最大长度

                string pre = dr["NUMERIC_PRECISION"].ToString();
                columnSchemaMeta.Precision = string.IsNullOrEmpty(pre) ? 0 : int.Parse(pre);//精度

                string sc = dr["NUMERIC_SCALE"].ToString();
                columnSchemaMeta.Scale = string.IsNullOrEmpty(sc) ? 0 : int.Parse(sc);//小数位数

                columnSchemaMetaList.Add(columnSchemaMeta);
            }
            CloseDbConnection();
            return columnSchemaMetaList;
        }
        /// <summary>
        /// 取得Type mapping
        /// </summary>
        /// <returns>数据类型 --- 对应的DbType</returns>
        private Dictionary<int, string> GetDbTypes4ColumnSchemaMeta()
        {
            this.OpenDbConnection();
            Dictionary<int, string> typeDic = new Dictionary<int, string>();
            DataTable dataTypes = this.Db.Connection.GetSchema("DataTypes");
            foreach (DataRow dr in dataTypes.Rows)
            {
                // The map is keyed by native type code, and the first TypeName listed for a code
                // wins.
                int dataType = int.Parse(dr["NativeDataType"].ToString());
                string dbType = dr["TypeName"].ToString();
                if (!typeDic.ContainsKey(dataType))
                {
                    // Code 204 gets the name "BigBinary", which matches a BuildOneColumn case that
                    // appends no length.
                    if (dataType == 204)
                    {
                        typeDic.Add(dataType, "BigBinary");//AccessBinary 转换为 BigBinary
                    }
                    else
                    {
                        typeDic.Add(dataType, dbType);
                    }
                }
            }
            this.CloseDbConnection();
            return typeDic;
        }
        /// <summary>
        /// 获取存储过程
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> GetProcedures()
        {
            // Access has no stored procedures, so the result is always empty.
            return new Dictionary<string, string>();//Access 没有存储过程
        }

        /// <summary>
        /// 返回数据库的表集合
        /// </summary>
        /// <returns></returns>
        public override List<string> GetTables()
        {
            this.OpenDbConnection();
            List<string> tbls = new List<string>();
            // The fourth restriction is TABLE_TYPE. "TABLE" limits rows to user tables, and names
            // already seen are skipped.
            DataTable dataTable = this.Db.Connection.GetSchema("Tables", new string[] { null, null, null, "TABLE" });
            foreach (DataRow row in dataTable.Rows)
            {
                    string tblName = row["TABLE_NAME"].ToString();
                    if (tbls.Contains(tblName))
                    {
                        continue;
                    }
                    else
                        tbls.Add(tblName);
            }
            this.CloseDbConnection();
            return tbls;
        }

        /// <summary>
        /// 返回数据库的视图集合
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> GetViews()
        {
            // Views are not read for Access; the result is always empty.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 获得当前数据库支持的数据类型
        /// </summary>
        /// <returns>数据类型及其对应的C#转换类型对应集合</returns>
        public override Dictionary<string, string> GetDbTypes()
        {
            this.OpenDbConnection();
            Dictionary<string, string> typeDic = new Dictionary<string, string>();
            // This maps each TypeName to the DataType column's text, the .NET type name for that
            // database type. If a type name repeats, the first row wins.
            DataTable dataTypes = this.Db.Connection.GetSchema("DataTypes");
            foreach (DataRow dr in dataTypes.Rows)
            {
                string dbType = dr["TypeName"].ToString();
                string csharpType = dr["DataType"].ToString();
                if (!typeDic.ContainsKey(dbType))
                {
                    typeDic.Add(dbType, csharpType);
                }
            }
            this.CloseDbConnection();
            return typeDic;
        }

        /// <summary>
        /// 获得当前数据库所有的索引信息【主键，索引，约束】
        /// </summary>
        /// <returns>索引集合</returns>
        public override List<IndexSchema> GetIndexes()
        {
            List<IndexSchema> indexes = new List<IndexSchema>();
            this.OpenDbConnection();
            // The Indexes collection has one row per index column, so an index over several
            // columns produces several entries with the same IndexName.
            DataTable dataTable = this.Db.Connection.GetSchema("Indexes");
            foreach (DataRow row in dataTable.Rows)
            {
                IndexSchema indexSchemaMeta = new IndexSchema();
                indexSchemaMeta.IndexName = row["INDEX_NAME"].ToString();//Table名_Column名
                indexSchemaMeta.ColumnName = row["COLUMN_NAME"].ToString();//Column名可以为NULL
                indexSchemaMeta.TableName = row["TABLE_NAME"].ToString();
                // The PRIMARY_KEY and UNIQUE cells are parsed from their "True"/"False" text.
                indexSchemaMeta.PrimaryKey = bool.Parse(row["PRIMARY_KEY"].ToString());
                indexSchemaMeta.Unique = bool.Parse(row["UNIQUE"].ToString());
                indexes.Add(indexSchemaMeta);
            }
            this.CloseDbConnection();
            return indexes;
        }

        /// <summary>
        /// -- 得到创建表的SQL语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="columns">列的定义集合</param>
        /// <returns>创建表的SQL语句</returns>
        public override string GetCreateTableCmd(string tblName, List<ColumnSchema> columns)
        {
            // Primary key names are gathered in column order while columns are written. The
            // composite key clause is emitted after the last column.
            List<string> pks = new List<string>();
            StringBuilder sb = new StringBuilder();



            sb.AppendLine(" create table [" + tblName + "] (");
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnSchema columnSchemaMeta = columns[i];
                // Null entries in the list are skipped and produce no column text.
                if (columnSchemaMeta == null)
                {
                    continue;
                }

                if (columnSchemaMeta.PrimaryKey)
                {
                    if (!pks.Contains(columnSchemaMeta.ColumnName))
                    {
                        pks.Add(columnSchemaMeta.ColumnName);
                    }
                }

                sb.Append(this.BuildOneColumn(columnSchemaMeta));
                // Every column but the last ends with a comma, and the last one does too when a
                // key clause follows. Example: A (key, long, not null) and B (varchar, 50) yield "
                // [A] long not null,", " [B] varchar(50),", " primary key ([A])", then " )".
                sb.AppendLine(i != columns.Count - 1 || pks.Count > 0 ? "," : "");

                // The key clause is written only on the last index, when every primary key column
                // has been collected.
                if (i == columns.Count - 1)//最后一列处理
                {
                    if (pks.Count > 0)
                    {
                        sb.Append(" primary key (");
                        for (int j = 0; j < pks.Count; j++)
                        {
                            sb.Append("[" + pks[j] + "]");
                            if (j != pks.Count - 1)
                            {
                                sb.Append(" , ");
                            }
                            else
                                sb.AppendLine(")");
                        }
                    }
                }
            }
            sb.AppendLine(" )");
            return sb.ToString();
        }

        /// <summary>
        /// alter 增加列
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列的定义</param>
        /// <returns>增加列的SQL语句</returns>
        public override string GetAddColumnCmd(string tblName, ColumnSchema column)
        {
            StringBuilder sb = new StringBuilder();
            // One column definition follows "add column", formatted the same way as in create
            // table.
            sb.AppendLine(" alter table [" + tblName + "] add column ");

            sb.Append(this.BuildOneColumn(column));
            return sb.ToString();
        }

        /// <summary>
        /// alter 更改列
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列的定义</param>
        /// <returns>更改列的SQL语句</returns>
        public override string GetAlterColumnCmd(string tblName, ColumnSchema column)
        {
            StringBuilder sb = new StringBuilder();
            // The new definition is built in full by BuildOneColumn, including any not null,
            // default, identity and unique modifiers.
            sb.AppendLine(" alter table [" + tblName + "] alter column ");

             sb.Append(this.BuildOneColumn(column));
            return sb.ToString();
        }

        /// <summary>
        /// Formats " [name] type", adds a size only for varbinary and varchar (MaxLength) or
        /// decimal (Precision,Scale), then adds not null, default, identity and unique in that
        /// order. Example: varchar, MaxLength 50, AllowDBNull false gives " [Name] varchar(50) not
        /// null". Type names not listed get no size.
        /// </summary>
        private string BuildOneColumn(ColumnSchema column)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" [" + column.ColumnName + "] " + column.DataType); //col, type
            switch (column.DataType.ToLower()) //console ,db 加参数
            {
                case "varbinary":
                    sb.Append("(" + column.MaxLength + ")");
                    break;
                case "varchar":
                    sb.Append("(" + column.MaxLength + ")");
                    break;
                case "decimal":
                    sb.Append("(" + column.Precision + "," + column.Scale + ")");
                    break;
                case "longtext":
                    break;
                case "currency":
                    break;
                case "short":
                    break;
                case "long":
                    break;
                case "single":
                    break;
                case "double":
                    break;
                case "datetime":
                    break;
                case "bit":
                    break;
                case "byte":
                    break;
                case "guid":
                    break;
                case "bigbinary":
                    break;
                case "longbinary":
                    break;
            } //console ,db 加约束

            if (!column.AllowDBNull)
            {
                sb.Append(" not null");
            }


            if (!CheckInput.IsNullOrEmpty(column.DefaultValue))
            {
                // The default value is appended as text exactly as stored, with no quoting added.
                sb.Append(" default " + column.DefaultValue);
            }

            if (column.AutoIncrement)
            {
                sb.Append(" identity");
            }

            if (column.Unique)
            {
                sb.Append(" unique");
            }
            return sb.ToString();
        }

        /// <summary>
        /// alter 重命名表
        /// </summary>
        /// <param name="oldTblName">旧表名</param>
        /// <param name="newTblName">新表名.</param>
        /// <returns>更改表名的SQL语句</returns>
        public override string GetAlterTableReNameCmd(string oldTblName, string newTblName)
        {
            // Renaming a table is not supported through SQL here; the method always throws.
            throw new DbSchemaOperException("Access更新表名请通过ADOX");
        }

        /// <summary>
        /// alter 重命名列
        /// </summary>
        /// <param name="tblName">旧表名</param>
        /// <param name="columnSchemaMeta">旧列定义</param>
        /// <param name="newColName">新列名称</param>
        /// <returns>更改列名的SQL语句</returns>
        public override string GetAlterColumnReNameCmd(string tblName, ColumnSchema columnSchemaMeta, string newColName)
        {
            // Renaming a column likewise always throws.
            throw new DbSchemaOperException("Access更新列名请通过ADOX");
        }
    }
}
