/*
 * Implements DbSchema for MySQL by reading metadata through DbConnection.GetSchema collections and
 * producing MySQL DDL text. Each reading method opens the connection through the base class, fills
 * its result from the returned DataTable and closes the connection again. GetTableSchema first
 * calls GetDbTypes, which opens and closes on its own, to map each column type to a .NET type
 * name. The DDL methods only build strings, execute nothing, and all render columns through
 * BuildOneColumn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using BrireRa.Util.Validate;


namespace BrireRa.DataBase.Schema.Impl
{
    public class MySqlSchema : DbSchema
    {
        /// <summary>
        /// Builds one ColumnSchema for each row of the Columns collection, restricted to the
        /// connection's current database and tblName, in the order GetSchema returns the rows.
        /// </summary>
        public override List<ColumnSchema> GetTableSchema(string tblName)
        {
            var typeDic = GetDbTypes();
            OpenDbConnection();
            List<ColumnSchema> list = new List<ColumnSchema>();
            // Restrictions by position: null leaves the first one open, the second is the current
            // database and the third is the table name.
            string[] ar = new string[] { null, this.Db.Connection.Database, tblName };
            DataTable tblSchema = this.Db.Connection.GetSchema("Columns", ar);
            ColumnSchema schema;
            foreach (DataRow row in tblSchema.Rows)
            {
                schema = new ColumnSchema();

                schema.ColumnName = row["COLUMN_NAME"].ToString();
                schema.DataType = row["DATA_TYPE"].ToString();
                // Matches the column type against the TypeName keys ignoring case; with no match
                // PropertryType stays null, and BuildOneColumn then never quotes its default.
                foreach (var type in typeDic.Keys)
                {
                    if (type.ToLower() == schema.DataType.ToLower())
                    {
                        schema.PropertryType = typeDic[type];
                        break;
                    }
                }
                // This runs after the type lookup, so PropertryType comes from the bare "enum" or
                // "set" name while DataType keeps the full COLUMN_TYPE. BuildOneColumn's enum and
                // set cases then no longer match and add no length.
                if (schema.DataType.ToLower() == "enum" || schema.DataType.ToLower() == "set")
                {
                    schema.DataType = row["COLUMN_TYPE"].ToString();//enum、set 的类型带值列表
                }

                var strLength = row["CHARACTER_MAXIMUM_LENGTH"].ToString();
                // For example, longtext reports 4294967295, which is parsed as a long and capped
                // at 2147483647; a null cell reads as "" and becomes 0.
                schema.MaxLength = string.IsNullOrEmpty(strLength) ? 0 : (int)Math.Min(long.Parse(strLength), int.MaxValue);//longtext 长度超出 int

                var strPrecision = row["NUMERIC_PRECISION"].ToString();
                schema.Precision = string.IsNullOrEmpty(strPrecision) ? 0 : int.Parse(strPrecision);

                var strScale = row["NUMERIC_SCALE"].ToString();
                schema.Scale = string.IsNullOrEmpty(strScale) ? 0 : int.Parse(strScale);

                // Because of the else-if, a key text containing "pri" never sets Unique here.
                var pk_uni = row["COLUMN_KEY"].ToString().ToLower();
                if (!string.IsNullOrEmpty(pk_uni))
                {
                    if (pk_uni.Contains("pri"))
                    {
                        schema.PrimaryKey = true;
                    }
                    else if (pk_uni.Contains("uni"))
                    {
                        schema.Unique = true;
                    }
                }

                var isNull = row["IS_NULLABLE"].ToString().ToLower();
                // Only "yes", in any case, means nullable; anything else, including an empty cell,
                // gives false.
                schema.AllowDBNull = isNull == "yes" ? true : false;

                // Keeps the raw cell, possibly DBNull.Value, unless its text is wrapped in
                // parentheses; then one outer pair is removed, so "(0)" becomes the string "0".
                var def = row["COLUMN_DEFAULT"];
                var defStr = def.ToString();
                if (!string.IsNullOrEmpty(defStr)
                    && defStr.StartsWith("(") && defStr.EndsWith(")"))
                {
                    defStr = defStr.Remove(0, 1);
                    defStr = defStr.Remove(defStr.Length - 1, 1);
                    def = defStr;
                }

                schema.DefaultValue = def;


                // Only auto_increment is read from EXTRA; other flags there are ignored.
                var extra = row["EXTRA"].ToString().ToLower();
                if (!string.IsNullOrEmpty(extra))
                {
                    if (extra.Contains("auto_increment"))
                    {
                        schema.AutoIncrement = true;
                    }
                }

                list.Add(schema);
            }
            CloseDbConnection();
            return list;
        }


        /// <summary>
        /// Maps each routine name in the current database to its definition text; for a repeated
        /// name the first row wins.
        /// </summary>
        public override Dictionary<string, string> GetProcedures()
        {
            OpenDbConnection();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DataTable ProceduresTable = this.Db.Connection.GetSchema("Procedures", new string[] { null, this.Db.Connection.Database });
            string strProName = null;
            string strProDef = null;
            foreach (DataRow row in ProceduresTable.Rows)
            {
                strProName = row["ROUTINE_NAME"].ToString();
                strProDef = row["ROUTINE_DEFINITION"].ToString();
                if (!dic.ContainsKey(strProName))
                {
                    dic.Add(strProName, strProDef);
                }
            }
            CloseDbConnection();
            return dic;
        }


        /// <summary>
        /// Unlike the other readers, this takes the database name from the connection string: the
        /// first ';' part whose lowercase text contains "database", and the text after its first
        /// '='. For example, "Server=h;Database=shop" gives "shop". With no such part strDbName
        /// stays null and that restriction is left open.
        /// </summary>
        public override List<string> GetTables()
        {
            OpenDbConnection();
            List<string> list = new List<string>();
            string strTblName = null;
            string strDbName = null;
            string[] args = this.Db.ConnString.Split(';');
            foreach (string arg in args)
            {
                if (arg.ToLower().Contains("database"))
                {
                    strDbName = arg.Split('=')[1].Trim();
                    break;
                }
            }
            DataTable TablesTable = this.Db.Connection.GetSchema("Tables", new string[] { null, strDbName });
            foreach (DataRow row in TablesTable.Rows)
            {
                strTblName = row["TABLE_NAME"].ToString();
                if (!list.Contains(strTblName))
                {
                    list.Add(strTblName);
                }
            }
            CloseDbConnection();
            return list;
        }


        /// <summary>
        /// Same pattern as GetProcedures for the Views collection, keyed by view name; a repeated
        /// name keeps the first definition.
        /// </summary>
        public override Dictionary<string, string> GetViews()
        {
            OpenDbConnection();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DataTable ViewsTable = this.Db.Connection.GetSchema("Views", new string[] { null, this.Db.Connection.Database });
            string strViewName = null;
            string strViewDef = null;
            foreach (DataRow row in ViewsTable.Rows)
            {
                strViewName = row["TABLE_NAME"].ToString();
                strViewDef = row["VIEW_DEFINITION"].ToString();
                if (!dic.ContainsKey(strViewName))
                {
                    dic.Add(strViewName, strViewDef);
                }
            }
            CloseDbConnection();
            return dic;
        }


        /// <summary>
        /// Needs no open connection, because only the connection object's type is used to find the
        /// assembly holding the embedded word list. Each line is split on single spaces and words
        /// are collected once each. A doubled space adds one empty string. If the resource is
        /// absent, GetManifestResourceStream returns null and the StreamReader constructor throws.
        /// </summary>
        public override List<string> GetReservedWords()
        {
            List<string> list = new List<string>();
            string fileAddr = "MySql.Data.Properties.ReservedWords.txt";
            Type conType = this.Db.Connection.GetType();
            System.IO.Stream stream = conType.Assembly.GetManifestResourceStream(fileAddr);
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            string words = null;
            string[] ar = null;
            while ((words = reader.ReadLine()) != null)
            {
                ar = words.Split(' ');
                if (ar != null && ar.Length > 0)
                {
                    foreach (var w in ar)
                    {
                        if (!list.Contains(w))
                        {
                            list.Add(w);
                        }
                    }
                }
            }
            reader.Close();
            stream.Close();
            return list;
        }



        /// <summary>
        /// Maps each provider TypeName to that row's DataType text, with the first row winning for
        /// a repeated name; GetTableSchema uses this map to fill PropertryType.
        /// </summary>
        public override Dictionary<string, string> GetDbTypes()
        {
            OpenDbConnection();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DataTable typesTable = this.Db.Connection.GetSchema("DataTypes");
            string dbType = null;
            string ptyType = null;
            foreach (DataRow row in typesTable.Rows)
            {
                dbType = row["TypeName"].ToString();
                ptyType = row["DataType"].ToString();
                if (!dic.ContainsKey(dbType))
                {
                    dic.Add(dbType, ptyType);
                }
            }
            CloseDbConnection();
            return dic;
        }


        /// <summary>
        /// Not limited to one table or database: reads every Indexes and IndexColumns row the
        /// provider returns. It emits one IndexSchema per index and column pair, copying the
        /// index's table name and its PRIMARY and UNIQUE flags onto each. bool.Parse needs those
        /// cells to read True or False in any case.
        /// </summary>
        public override List<IndexSchema> GetIndexes()
        {
            List<IndexSchema> list = new List<IndexSchema>();
            OpenDbConnection();

            DataTable idxTable = this.Db.Connection.GetSchema("Indexes");
            DataTable idxColTable = this.Db.Connection.GetSchema("IndexColumns");

            string idxName = null;
            string tblName = null;
            bool pk = false;
            bool uni = false;
            DataRow[] rows = null;

            foreach (DataRow row in idxTable.Rows)
            {
                idxName = row["INDEX_NAME"].ToString();
                tblName = row["TABLE_NAME"].ToString();
                pk = bool.Parse(row["PRIMARY"].ToString());
                uni = bool.Parse(row["UNIQUE"].ToString());
                // Names are quoted for the DataTable filter by doubling single quotes, so o'k
                // becomes 'o''k'; an index with no matching column rows adds nothing.
                rows = idxColTable.Select("INDEX_NAME='" + idxName.Replace("'", "''") + "' and TABLE_NAME='" + tblName.Replace("'", "''") + "'");
                for (int i = 0; i < rows.Length; i++)
                {
                    IndexSchema schema = new IndexSchema();
                    schema.ColumnName = rows[i]["COLUMN_NAME"].ToString();
                    schema.IndexName = idxName;
                    schema.TableName = tblName;
                    schema.PrimaryKey = pk;
                    schema.Unique = uni;
                    list.Add(schema);
                }
            }
            CloseDbConnection();
            return list;
        }

        /// <summary>
        /// Example: id (PrimaryKey, int, not nullable) and name (varchar, MaxLength 20, nullable)
        /// give the lines " create table `t` (", " `id` int not null,", " `name` varchar(20),", "
        /// primary key (`id`)" and " )". Null entries are skipped and a repeated primary-key name
        /// is listed once.
        /// </summary>
        public override string GetCreateTableCmd(string tblName, List<ColumnSchema> columns)
        {
            List<string> pkList = new List<string>();
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.AppendLine(" create table `" + tblName + "` (");
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnSchema col = columns[i];
                if (col == null)
                {
                    continue;
                }
                if (col.PrimaryKey)
                {
                    if (!pkList.Contains(col.ColumnName))
                    {
                        pkList.Add(col.ColumnName);
                    }
                }
                sbCmd.Append(BuildOneColumn(col));
                // A comma follows every column except the last, and follows the last one too when
                // a primary key clause comes after it.
                if (i != columns.Count - 1 || pkList.Count > 0)
                {
                    sbCmd.AppendLine(",");
                }
                else
                {
                    sbCmd.AppendLine();
                }

                // The key clause is written only while handling the last index, so the keys
                // gathered from all columns appear once at the end.
                if (i == columns.Count - 1)
                {
                    if (pkList.Count > 0)
                    {
                        sbCmd.Append(" primary key (");
                        for (int j = 0; j < pkList.Count; j++)
                        {
                            sbCmd.Append("`" + pkList[j] + "`");
                            if (j != (pkList.Count - 1))
                            {
                                sbCmd.Append(" , ");
                            }
                            else
                                sbCmd.AppendLine(")");
                        }
                    }
                }
            }
            sbCmd.AppendLine(" )");
            return sbCmd.ToString();
        }

        /// <summary>
        /// Like the modify command below, this restates the whole definition from BuildOneColumn.
        /// Attributes that are false or empty on the ColumnSchema are simply left out.
        /// </summary>
        public override string GetAddColumnCmd(string tblName, ColumnSchema column)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.AppendLine(" alter table `" + tblName + "` add column ");
            sbCmd.Append(BuildOneColumn(column));
            return sbCmd.ToString();
        }


        public override string GetAlterColumnCmd(string tblName, ColumnSchema column)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.AppendLine(" alter table `" + tblName + "` modify column ");
            sbCmd.Append(BuildOneColumn(column));
            return sbCmd.ToString();
        }


        /// <summary>
        /// Writes " `name` type", a size suffix for a few types, and then not null, default,
        /// auto_increment and unique in that order. Matching uses the lowercased DataType, so a
        /// type that already carries its size, such as enum('a','b'), gets nothing added.
        /// </summary>
        private string BuildOneColumn(ColumnSchema column)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append(" `" + column.ColumnName + "` " + column.DataType);
            // Only decimal and the char, set, enum and varchar group add a suffix, and every other
            // case adds nothing. For example, decimal with Precision 10 and Scale 2 gives
            // decimal(10,2), and varchar with MaxLength 50 gives varchar(50).
            switch (column.DataType.ToLower())
            {
                case "decimal":
                    sbCmd.Append("(" + column.Precision + "," + column.Scale + ")");
                    break;
                case "char":
                case "set":
                case "enum":
                case "varchar":
                    sbCmd.Append("(" + column.MaxLength + ")");
                    break;
                case "bit":
                    break;
                case "blob":
                    break;
                case "tinyblob":
                    break;
                case "mediumblob":
                    break;
                case "longblob":
                    break;
                case "date":
                    break;
                case "datetime":
                    break;
                case "timestamp":
                    break;
                case "time":
                    break;
                case "double":
                    break;
                case "float":
                    break;
                case "tinyint":
                    break;
                case "smallint":
                    break;
                case "int":
                    break;
                case "year":
                    break;
                case "mediumint":
                    break;
                case "bigint":
                    break;
                case "tiny int":
                    break;
                default:
                    break;
            }

            if (!column.AllowDBNull)
            {
                sbCmd.Append(" not null");
            }

            // A string-typed default that is neither quoted nor NULL is wrapped in quotes, with
            // backslashes and single quotes doubled, so it's becomes 'it''s'. Other defaults, such
            // as numbers, are written as they are.
            if (!CheckInput.IsNullOrEmpty(column.DefaultValue))
            {
                string def = column.DefaultValue.ToString();
                if (column.PropertryType == "System.String" && !def.StartsWith("'") && def.ToUpper() != "NULL")
                {
                    def = "'" + def.Replace("\\", "\\\\").Replace("'", "''") + "'";//MySql 读回的字符默认值不带引号
                }
                sbCmd.Append(" default " + def);
            }

            if (column.AutoIncrement)
            {
                sbCmd.Append(" auto_increment");
            }

            if (column.Unique)
            {
                sbCmd.Append(" unique");
            }
             
            return sbCmd.ToString();
        }

        /// <summary>
        /// For example, ("a", "b") gives alter table `a` rename to `b`.
        /// </summary>
        public override string GetAlterTableReNameCmd(string oldTblName, string newTblName)
        {
            return string.Format("alter table `{0}` rename to `{1}`", oldTblName, newTblName);
        }

        /// <summary>
        /// Builds a change column statement from the old column's full definition. For example, old
        /// varchar(20) not null renamed to n gives "alter table `t` change column `old` n
        /// varchar(20) not null", with two spaces before the type. newColName is inserted as given,
        /// without backticks.
        /// </summary>
        public override string GetAlterColumnReNameCmd(string tblName, ColumnSchema columnSchemaMeta, string newColName)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append(string.Format("alter table `{0}` change column `{1}` {2} ", tblName, columnSchemaMeta.ColumnName, newColName));
            string tmpCmd = BuildOneColumn(columnSchemaMeta);
            // The cut length equals the " `name`" prefix that BuildOneColumn writes, so changing
            // that prefix format shifts this offset.
            tmpCmd = tmpCmd.Substring((" `" + columnSchemaMeta.ColumnName + "`").Length);
            sbCmd.Append(tmpCmd);
            return sbCmd.ToString();
        }
    }
}
