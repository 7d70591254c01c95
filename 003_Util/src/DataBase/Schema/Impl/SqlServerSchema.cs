/*
 * Reads SQL Server table, procedure, view, index and type metadata through the Db connection, and
 * builds create, alter and rename statements as T-SQL text. Each reading method brackets its work
 * with OpenDbConnection and CloseDbConnection. GetTableSchema also calls GetDbTypes first, and
 * GetDbTypes opens and closes the connection on its own. The statement builders run no SQL:
 * create, add-column and alter-column all share BuildOneColumn, every identifier is wrapped in
 * square brackets after EscapeName, and string literals pass through EscapeLiteral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using BrireRa.DataBase.Env;
using BrireRa.Util.Validate;
using BrireRa.Util.General;
using System.Data.SqlClient;

namespace BrireRa.DataBase.Schema.Impl
{
    /// <summary>
    /// SqlServer表结构获取
    /// </summary>
    public class SqlServerSchema : DbSchema
    {

        /// <summary>
        /// 获取该表的结构集合
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns>结构集合</returns>
        public override List<ColumnSchema> GetTableSchema(string tblName)
        {

            // Maps provider type names to .NET type names for the column loop below. It opens and
            // closes the connection itself, so it is called before this method opens its own.
            Dictionary<string, string> dbTypes = GetDbTypes();

            OpenDbConnection();

            List<ColumnSchema> ret = new List<ColumnSchema>();

            // FillSchema with SchemaType.Source loads only the column layout and key information,
            // not rows. Here it is used solely to learn which columns form the primary key.
            DbDataAdapter da = Db.GetDataAdapter(string.Format("select * from [{0}]", EscapeName(tblName)), DataAdapterType.Select);
            DataTable tmpTbl = new DataTable();
            da.FillSchema(tmpTbl, SchemaType.Source);

            DataColumn[] dcPks = tmpTbl.PrimaryKey;

            List<string> listPks = new List<string>();

            // Collects primary key column names once each, so a composite key yields one entry per
            // column.
            foreach (DataColumn dcPk in dcPks)
            {

                if (!listPks.Contains(dcPk.ColumnName))
                {
                    listPks.Add(dcPk.ColumnName);
                }

            }

            // The restriction order for the Columns collection is catalog, owner, table, so only
            // the table name is filtered.
            string[] tblNames = { null, null, tblName };

            DataTable schemaColumns = Db.Connection.GetSchema("Columns", tblNames);

            List<string> listIds = new List<string>();

            List<string> listUniqs = new List<string>();

            // A reader's schema table supplies IsAutoIncrement and IsUnique, which the Columns
            // collection does not carry. Only the schema table is needed, so the reader is closed
            // before any row is read.
            DbCommand cmd = Db.Command;

            cmd.CommandText = string.Format("select * from [{0}]", EscapeName(tblName));
            DbDataReader reader = cmd.ExecuteReader();
            DataTable tbl = reader.GetSchemaTable();
            reader.Close();

            // Builds the identity and unique name lists from the reader schema, one row per result
            // column, skipping names already listed.
            foreach (DataRow dr in tbl.Rows)
            {

                string colName = dr["ColumnName"].ToString();

                bool isId = (bool)dr["IsAutoIncrement"];

                if (isId)
                {

                    if (!listIds.Contains(colName))
                    {
                        listIds.Add(colName);
                    }

                }

                bool isUniq = (bool)dr["IsUnique"];

                if (isUniq)
                {

                    if (!listUniqs.Contains(colName))
                    {
                        listUniqs.Add(colName);
                    }

                }

            }
            // Output follows the row order of the Columns collection, one ColumnSchema per row.
            // The key, identity and unique flags are joined back by column name.
            foreach (DataRow dr in schemaColumns.Rows)
            {

                ColumnSchema tmp = new ColumnSchema();

                string colname = dr["COLUMN_NAME"].ToString();

                tmp.ColumnName = colname;
                tmp.DataType = dr["DATA_TYPE"].ToString();

                // Type names are compared case-insensitively. When no entry matches, PropertryType
                // keeps whatever ColumnSchema starts with.
                foreach (string key in dbTypes.Keys)
                {

                    if (key.ToLower() == tmp.DataType.ToLower())
                    {
                        tmp.PropertryType = dbTypes[key];
                        break;
                    }

                }

                // These fields are DBNull for types without a length, precision or scale, and
                // DBNull converts to an empty string, which becomes 0. An int column therefore
                // gives MaxLength 0, while nvarchar(max) reports -1.
                string maxLength = dr["CHARACTER_MAXIMUM_LENGTH"].ToString();
                tmp.MaxLength = string.IsNullOrEmpty(maxLength) ? 0 : int.Parse(maxLength);

                string precision = dr["NUMERIC_PRECISION"].ToString();
                tmp.Precision = string.IsNullOrEmpty(precision) ? 0 : int.Parse(precision);

                string scale = dr["NUMERIC_SCALE"].ToString();
                tmp.Scale = string.IsNullOrEmpty(scale) ? 0 : int.Parse(scale);

                // IS_NULLABLE holds YES or NO text and is compared case-insensitively.
                tmp.AllowDBNull = dr["IS_NULLABLE"].ToString().ToLower() == "yes" ? true : false;

                // SQL Server stores defaults wrapped in parentheses, and exactly one outer pair is
                // removed: (getdate()) becomes getdate() and ((0)) becomes (0). A missing default
                // stays DBNull, because only the string branch replaces defValue.
                object defValue = dr["COLUMN_DEFAULT"];
                string defValueStr = defValue.ToString();
                if (!string.IsNullOrEmpty(defValueStr) && defValueStr.StartsWith("(") && defValueStr.EndsWith(")"))
                {
                    defValueStr = defValueStr.Remove(0, 1);
                    defValueStr = defValueStr.Remove(defValueStr.Length - 1, 1);

                    defValue = defValueStr;
                }

                tmp.DefaultValue = defValue;

                if (listPks.Contains(colname))
                {
                    tmp.PrimaryKey = true;
                }
                else
                {
                    tmp.PrimaryKey = false;
                }

                if (listIds.Contains(colname))
                {
                    tmp.AutoIncrement = true;
                }
                else
                {
                    tmp.AutoIncrement = false;
                }

                if (listUniqs.Contains(colname))
                {
                    tmp.Unique = true;
                }
                else
                {
                    tmp.Unique = false;
                }

                ret.Add(tmp);

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        /// 获取存储过程
        /// </summary>
        /// <returns>存储过程名和存储过程对的Dictionary集合</returns>
        public override Dictionary<string, string> GetProcedures()
        {

            OpenDbConnection();

            Dictionary<string, string> ret = new Dictionary<string, string>();

            // The Procedures collection lists each routine by SPECIFIC_NAME. A repeated name keeps
            // the text fetched for its first row.
            DataTable dt = Db.Connection.GetSchema("Procedures");

            foreach (DataRow dr in dt.Rows)
            {

                string procedureName = dr["SPECIFIC_NAME"].ToString();

                if (!ret.ContainsKey(procedureName))
                {

                    StringBuilder sb = new StringBuilder();

                    // sp_helptext returns the definition as a series of rows in a Text column, and
                    // appending them in row order rebuilds the full source.
                    DbDataAdapter da = Db.GetDataAdapter(string.Format("exec sp_helptext '{0}'", EscapeLiteral(procedureName)), DataAdapterType.Select);

                    DataTable tmpDT = new DataTable();
                    da.Fill(tmpDT);

                    foreach (DataRow tmpDR in tmpDT.Rows)
                    {
                        sb.Append(tmpDR["Text"].ToString());
                    }

                    ret.Add(procedureName, sb.ToString());

                }

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        /// 获取数据库的所有表
        /// </summary>
        /// <returns>所有表集合</returns>
        public override List<string> GetTables()
        {

            OpenDbConnection();

            List<string> ret = new List<string>();

            // The four restrictions are catalog, owner, table name and table type. BASE TABLE
            // limits the result to ordinary tables, which leaves views out.
            DataTable dt = Db.Connection.GetSchema("Tables", new string[] { null, null, null, "BASE TABLE" });

            foreach (DataRow dr in dt.Rows)
            {

                string tableName = dr["TABLE_NAME"].ToString();

                // Names are kept once each in first-seen order, so a table name present in more
                // than one schema appears only once.
                if (!ret.Contains(tableName))
                {
                    ret.Add(tableName);
                }

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        /// 获取该数据库的所有视图存储方法
        /// </summary>
        /// <returns>存储方法名和存储方法对的Dictionary集合</returns>
        public override Dictionary<string, string> GetViews()
        {

            OpenDbConnection();

            Dictionary<string, string> ret = new Dictionary<string, string>();

            // Views are read the same way as procedures: the Views collection gives the names and
            // sp_helptext supplies each defining text, keyed by view name.
            DataTable dt = Db.Connection.GetSchema("Views");

            foreach (DataRow dr in dt.Rows)
            {

                string tableName = dr["TABLE_NAME"].ToString();

                if (!ret.ContainsKey(tableName))
                {

                    StringBuilder sb = new StringBuilder();

                    DbDataAdapter da = Db.GetDataAdapter(string.Format("exec sp_helptext '{0}'", EscapeLiteral(tableName)), DataAdapterType.Select);

                    DataTable tmpDT = new DataTable();
                    da.Fill(tmpDT);

                    foreach (DataRow tmpDR in tmpDT.Rows)
                    {
                        sb.Append(tmpDR["Text"].ToString());
                    }

                    ret.Add(tableName, sb.ToString());

                }

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        /// 获取数据库类型对应在.net中的类型
        /// </summary>
        /// <returns>数据库类型对应在.net中的类型Dictionary集合</returns>
        public override Dictionary<string, string> GetDbTypes()
        {

            OpenDbConnection();

            Dictionary<string, string> ret = new Dictionary<string, string>();

            // Each DataTypes row pairs a provider type name such as nvarchar with the .NET type
            // name in DataType, such as System.String. When a type name repeats, the first mapping
            // wins.
            DataTable dt = Db.Connection.GetSchema("DataTypes");

            foreach (DataRow dr in dt.Rows)
            {

                string typeName = dr["TypeName"].ToString();
                string dataType = dr["DataType"].ToString();

                if (!ret.ContainsKey(typeName))
                {
                    ret.Add(typeName, dataType);
                }

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        ///  获取索引
        /// </summary>
        /// <returns>索引集合</returns>
        public override List<IndexSchema> GetIndexes()
        {

            List<IndexSchema> ret = new List<IndexSchema>();

            OpenDbConnection();

            // IndexColumns yields one row per indexed column, so a two-column index produces two
            // IndexSchema entries that share IndexName and TableName.
            DataTable dt = Db.Connection.GetSchema("IndexColumns");

            DataTable dtUniq = new DataTable();//唯一索引
            // Unique indexes are read separately from sys.indexes as pairs of table name and index
            // name, because IndexColumns has no uniqueness flag.
            Db.GetDataAdapter("select object_name(object_id) as table_name, name as index_name from sys.indexes where is_unique = 1", DataAdapterType.Select).Fill(dtUniq);

            foreach (DataRow dr in dt.Rows)
            {

                IndexSchema tmp = new IndexSchema();
                tmp.IndexName = dr["INDEX_NAME"].ToString();
                tmp.TableName = dr["TABLE_NAME"].ToString();
                tmp.ColumnName = dr["COLUMN_NAME"].ToString();

                string constraintName = dr["constraint_name"].ToString();
                // An index counts as a primary key when StringUtil.Contains finds PK_ in its
                // constraint name. Unique is computed only for the other entries.
                if (StringUtil.Contains(constraintName, "PK_", true))
                {

                    tmp.PrimaryKey = true;

                }
                else
                {

                    tmp.PrimaryKey = false;

                    // Single quotes are doubled so that names containing apostrophes keep the
                    // DataTable filter expression well-formed. Any matching row marks the index
                    // unique.
                    tmp.Unique = dtUniq.Select("table_name='" + tmp.TableName.Replace("'", "''") + "' and index_name='" + tmp.IndexName.Replace("'", "''") + "'").Length > 0;

                }

                ret.Add(tmp);

            }

            CloseDbConnection();

            return ret;

        }

        /// <summary>
        /// 获取构建数据表语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="columns">列结构集合</param>
        /// <returns>构建数据表语句</returns>
        public override string GetCreateTableCmd(string tblName, List<ColumnSchema> columns)
        {

            // Collects primary key columns in column order, once each, so that a single
            // table-level primary key clause can follow the last column.
            List<string> listPk = new List<string>();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" create table [" + EscapeName(tblName) + "] (");

            for (int i = 0; i < columns.Count; i++)
            {

                ColumnSchema column = columns[i];

                // Null entries produce no column text.
                if (column == null)
                {
                    continue;
                }

                if (column.PrimaryKey)
                {
                    if (!listPk.Contains(column.ColumnName))
                    {
                        listPk.Add(column.ColumnName);
                    }
                }

                sb.Append(BuildOneColumn(column));

                // A comma follows every column except the last, and follows the last one too when
                // a primary key clause comes after it. For columns Id (key) and Name, this gives
                // [Id] ..., then [Name] ..., then primary key ([Id]) and the closing parenthesis.
                sb.AppendLine(i != columns.Count - 1 || listPk.Count > 0 ? "," : "");

                if (i == columns.Count - 1)
                {

                    if (listPk.Count > 0)
                    {

                        sb.Append(" primary key (");

                        // Key names are joined with ' , ', and the clause closes after the last
                        // one.
                        for (int j = 0; j < listPk.Count; j++)
                        {

                            sb.Append("[" + EscapeName(listPk[j]) + "]");

                            if (j != listPk.Count - 1)
                            {
                                sb.Append(" , ");
                            }
                            else
                            {
                                sb.AppendLine(")");
                            }

                        }

                    }

                }

            }

            sb.AppendLine(" )");

            return sb.ToString();

        }

        /// <summary>
        /// 获取新增数据表列语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列结构</param>
        /// <returns>新增数据表列语句</returns>
        public override string GetAddColumnCmd(string tblName, ColumnSchema column)
        {

            StringBuilder sb = new StringBuilder();

            // Uses the full BuildOneColumn text, so any default, identity and unique options are
            // carried into the add clause as well.
            sb.AppendLine(" alter table [" + EscapeName(tblName) + "] add ");

            sb.Append(this.BuildOneColumn(column));

            return sb.ToString();

        }

        /// <summary>
        ///  获取更新数据表列语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="column">列结构</param>
        /// <returns>更新数据表列句</returns>
        public override string GetAlterColumnCmd(string tblName, ColumnSchema column)
        {

            StringBuilder sb = new StringBuilder();

            // Shares the BuildOneColumn text with add and create, so default, identity and unique
            // options are appended after alter column too.
            sb.AppendLine(" alter table [" + EscapeName(tblName) + "] alter column ");

            sb.Append(this.BuildOneColumn(column));

            return sb.ToString();

        }

        /// <summary>
        /// Renders one column as the bracketed name, the type, a size suffix and then options in a
        /// fixed order: not null, default, identity, unique. For example, nvarchar with MaxLength
        /// 50, AllowDBNull false and DefaultValue 0 gives [Name] nvarchar(50) not null default 0.
        /// </summary>
        private string BuildOneColumn(ColumnSchema column)
        {

            StringBuilder sb = new StringBuilder();

            sb.Append(" [" + EscapeName(column.ColumnName) + "] " + column.DataType);

            // Only these types get a size suffix, and the match ignores case. Any other type, such
            // as int or datetime, is written with no suffix.
            switch (column.DataType.ToLower())
            {

                case "char":
                case "varchar":
                case "nvarchar":
                case "binary":
                case "varbinary":
                case "nchar":

                    sb.Append("(" + (column.MaxLength == -1 ? "max" : column.MaxLength.ToString()) + ")");//-1 为 max

                    break;

                case "float":

                    // float takes precision alone, while decimal and numeric take precision then
                    // scale, so Precision 18 and Scale 2 give decimal(18,2).
                    sb.Append("(" + column.Precision + ")");

                    break;

                case "decimal":
                case "numeric":

                    sb.Append("(" + column.Precision + "," + column.Scale + ")");

                    break;

            }

            if (!column.AllowDBNull)
            {
                sb.Append(" not null");
            }

            if (!CheckInput.IsNullOrEmpty(column.DefaultValue))
            {
                // DefaultValue is inserted as-is, so a text default must already carry its own
                // quotes, as in 'abc', while an expression such as getdate() goes in bare.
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
        /// 获取修改表名语句
        /// </summary>
        /// <param name="oldTblName">原表名</param>
        /// <param name="newTblName">新表名</param>
        /// <returns>修改表名语句</returns>
        public override string GetAlterTableReNameCmd(string oldTblName, string newTblName)
        {

            // The old name is bracket-escaped and then literal-escaped, because it sits in
            // brackets inside a string literal. The new name is only literal-escaped, since
            // sp_rename takes it as a plain name.
            return string.Format("sp_rename '[{0}]', '{1}'", EscapeLiteral(EscapeName(oldTblName)), EscapeLiteral(newTblName));

        }

        /// <summary>
        /// 获取修改列名语句
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="columnSchemaMeta">列结构</param>
        /// <param name="newColName">新列名</param>
        /// <returns>修改列名语句</returns>
        public override string GetAlterColumnReNameCmd(string tblName, ColumnSchema columnSchemaMeta, string newColName)
        {

            // The old column is addressed as [table].[column] inside the literal and the new name
            // is plain. The COLUMN argument tells sp_rename that the object is a column.
            return string.Format("sp_rename '[{0}].[{1}]', '{2}', 'COLUMN'", EscapeLiteral(EscapeName(tblName)), EscapeLiteral(EscapeName(columnSchemaMeta.ColumnName)), EscapeLiteral(newColName));

        }

        /// <summary>
        /// Doubles closing brackets so a name stays one bracketed identifier: a]b becomes [a]]b]
        /// once wrapped. Null passes through unchanged.
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal, so it's becomes it''s. Null
        /// passes through unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
