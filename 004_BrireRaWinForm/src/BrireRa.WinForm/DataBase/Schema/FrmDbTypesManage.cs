/*
 * Lets the user map each column of a ColumnSchema list onto a data type of a chosen destination
 * database, changing the list's items in place. InitDbTypes turns the destination's type table
 * into lookups, InitColumnSchema tags each column name with its type and picks a destination type
 * for it, and UpdateGridColumnSchema rebinds the grid. Load and a change of destination both run
 * these three steps in that order. Single rows are changed through a selection dialog, and Ok
 * strips the name tags and will not close while any DataType is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrireRa.DataBase.Schema;
using BrireRa.DataBase.Env;
using BrireRa.Util.General;
using BrireRa.WinForm.BaseFrm;
using BrireRa.WinForm.DataBase.Env;

namespace BrireRa.WinForm.DataBase.Schema
{
    /// <summary>
    /// 数据类型的切换操作界面类
    /// </summary>
    public partial class FrmDbTypesManage : BaseFrm.FrmBase
    {
        public FrmDbTypesManage(List<ColumnSchema> sourceColumnSchemas)
        {
            InitializeComponent();
            // Only the designer's columns, bound by DataPropertyName, are shown; with auto
            // generation on, the grid would add a column for every public property of
            // ColumnSchema.
            dgrd_ColumnSchema.AutoGenerateColumns = false;
            dgrd_ColumnSchema.AutoSize = false;
            // The list is kept by reference, so the renaming and type changes below act on the
            // caller's ColumnSchema objects.
            ColumnSchemas = sourceColumnSchemas;
        }

        /// <summary>
        /// Keyed by the value side of the destination's type table; each entry lists the type names
        /// mapped to that value, in table order.
        /// </summary>
        Dictionary<string, List<string>> m_DbTypes = new Dictionary<string, List<string>>();
        /// <summary>
        /// Every type name of the destination, used by SelectDbType when a column's PropertryType
        /// has no entry in m_DbTypes.
        /// </summary>
        List<string> m_DestDbTypes = new List<string>();
        /// <summary>
        /// 初始化数据类型
        /// </summary>
        private void InitDbTypes()
        {
            // With no destination the lookups are left as they were, which on first load means
            // empty.
            if (DestDb==null)
            {
                return;
            }
            m_DbTypes.Clear();
            m_DestDbTypes.Clear();
            DbSchema m_SchemaInfo = DbSchemaFactory.GetDbSchema(DestDb);
            // Read as type name to property type. Example:
            // {"int":"Int32","bigint":"Int64","smallint":"Int32"} yields m_DbTypes
            // {"Int32":["int","smallint"],"Int64":["bigint"]} and m_DestDbTypes
            // ["int","bigint","smallint"].
            Dictionary<string, string> m_ColumnDbTypes = m_SchemaInfo.GetDbTypes();

            string m_PropertryType;
            List<string> m_List;
            foreach (string m_Key in m_ColumnDbTypes.Keys)
            {
                if (!m_DestDbTypes.Contains(m_Key))
                {
                    m_DestDbTypes.Add(m_Key);
                }
                m_PropertryType = m_ColumnDbTypes[m_Key];
                if (!m_DbTypes.ContainsKey(m_PropertryType))
                {
                    m_List = new List<string>();
                    m_List.Add(m_Key);
                    m_DbTypes.Add(m_PropertryType, m_List);
                }
                else
                {
                    m_List = m_DbTypes[m_PropertryType];
                    if (!m_List.Contains(m_Key))
                    {
                        m_List.Add(m_Key);
                    }
                }
            }
        }



        /// <summary>
        /// 初始化字段的数据类型
        /// </summary>
        private void InitColumnSchema()
        {
            if (ColumnSchemas != null)
            {
                bool m_Contined;
                List<string> m_DbTypesList;
                foreach (ColumnSchema m_ColumnSchema in ColumnSchemas)
                {
                    //加入同目标数据库类型有关的信息
                    if (!m_ColumnSchema.ColumnName.Contains(":("))
                    {
                        // The ":(" guard stops the tag from stacking when this runs again after a
                        // destination change, so the tag keeps the DataType seen on the first run;
                        // "Age" with DataType "int" becomes "Age:(int)".
                        m_ColumnSchema.ColumnName = m_ColumnSchema.ColumnName + ":(" + m_ColumnSchema.DataType + ")";
                    }
                    // With no destination types loaded, DataType stays untouched; otherwise every
                    // column ends with a destination type or an empty string.
                    if (m_DbTypes != null && m_DbTypes.Count > 0)
                    {
                        if (m_DbTypes.ContainsKey(m_ColumnSchema.PropertryType))
                        {
                            m_Contined = false;
                            m_DbTypesList = m_DbTypes[m_ColumnSchema.PropertryType];
                            if (m_DbTypesList != null && m_DbTypesList.Count > 0)
                            {
                                foreach (string m_DbType in m_DbTypesList)
                                {
                                    // The first list entry for which StringUtil.Contains(entry,
                                    // DataType, true) holds wins, trying entries in the
                                    // destination table's order.
                                    if (StringUtil.Contains(m_DbType, m_ColumnSchema.DataType, true))
                                    {
                                        m_ColumnSchema.DataType = m_DbType;
                                        m_Contined = true;
                                        break;
                                    }
                                }
                                if (!m_Contined)
                                {
                                    // With no match the column takes the first type for its
                                    // property type; with list ["int","smallint"] DataType becomes
                                    // "int".
                                    m_ColumnSchema.DataType = m_DbTypesList[0];
                                }
                                continue;
                            }
                        }
                        // An unknown PropertryType, or an empty list, clears DataType;
                        // btn_Ok_Click then refuses to close until that row gets a type through
                        // SelectDbType.
                        m_ColumnSchema.DataType = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Setting DestDb does not reload the types: btn_DestDb_Click reruns the init steps itself,
        /// and a value set before the form loads is picked up by FrmDbTypesManage_Load.
        /// </summary>
        private DbEnv m_DestDb;

        /// <summary>
        /// 移动到的数据库或操作环境内数据库环境
        /// </summary>
        public DbEnv DestDb
        {
            get { return m_DestDb; }
            set { m_DestDb = value; }
        }

        List<ColumnSchema> m_ColumnSchemas;

        /// <summary>
        /// 列框架信息
        /// </summary>
        public List<ColumnSchema> ColumnSchemas
        {
            get { return m_ColumnSchemas; }
            private set { m_ColumnSchemas = value; }
        }

        /// <summary>
        /// 更新字段框架信息
        /// </summary>
        private void UpdateGridColumnSchema()
        {
            // Clearing the source first makes the grid rebind to the same list instance and
            // rebuild its rows from the changed items.
            dgrd_ColumnSchema.DataSource = null;
            dgrd_ColumnSchema.DataSource = ColumnSchemas;
            dgrd_ColumnSchema.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (ColumnSchemas != null)
            {
                for (int i = 0; i < ColumnSchemas.Count; i++)
                {
                    ColumnSchema m_ColumnSchema = ColumnSchemas[i];
                    // The tag is stripped before the check so the alert shows the bare name;
                    // "Age:(int)" loses everything from ":(" on and becomes "Age". Rows are
                    // handled one at a time, so rows up to a failing one are already stripped when
                    // the alert appears.
                    if (m_ColumnSchema.ColumnName.Contains(":("))
                    {
                        m_ColumnSchema.ColumnName = m_ColumnSchema.ColumnName.Remove(m_ColumnSchema.ColumnName.IndexOf(":("));
                    }
                    if (string.IsNullOrEmpty(m_ColumnSchema.DataType))
                    {
                        Alert(string.Format("列:{0}的类型不能为空.",m_ColumnSchema.ColumnName));
                        return;
                    }
                }
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
            else
            {
                Alert("操作数据库结构的实例为空.");
            }
        }

        private void FrmDbTypesManage_Load(object sender, EventArgs e)
        {
            // The first call runs with m_ShowMore false, so the form opens with the detail columns
            // hidden and the flag set for the next click.
            btn_ShowMoreInfo_Click(null,null);
            InitDbTypes();
            InitColumnSchema();
            UpdateGridColumnSchema();
        }

        /// <summary>
        /// Chooses what the next call does: false makes it hide the detail columns, true makes it
        /// show them and maximize the form.
        /// </summary>
        private bool m_ShowMore = false;
        private void btn_ShowMoreInfo_Click(object sender, EventArgs e)
        {
            if (!m_ShowMore)
            {
                col_Precision.Visible = col_Scale.Visible 
                   = col_PrimaryKey.Visible = col_Unique.Visible 
                  = col_DefaultValue.Visible = col_AutoIncrement.Visible = col_AllowDBNull.Visible=col_MaxLength.Visible = false;
                btn_ShowMoreInfo.Text = ">>";
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                col_Precision.Visible = col_Scale.Visible 
                   = col_PrimaryKey.Visible = col_Unique.Visible
                  = col_DefaultValue.Visible = col_AutoIncrement.Visible 
                  =col_AllowDBNull.Visible =col_MaxLength.Visible = true;
                btn_ShowMoreInfo.Text = "<<";
                this.WindowState = FormWindowState.Maximized;
            }
            m_ShowMore = !m_ShowMore;
        }

        private void grid_ColumnSchema_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 3 is col_SelectDbType, the fourth column in the designer's AddRange, and index
            // 2 below is col_DataType; reordering those columns breaks both tests.
            if (e.ColumnIndex == 3 && dgrd_ColumnSchema.CurrentRow != null)
            {
                SelectDbType();
            }
        }

        private void grid_ColumnSchema_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && dgrd_ColumnSchema.CurrentRow != null)
            {
                SelectDbType();
            }
        }

        /// <summary>
        /// 选择目标数据库类型
        /// </summary>
        private void SelectDbType()
        {
            // Callers have already checked that CurrentRow is non-null.
            if (m_DbTypes!=null)
            {
                ColumnSchema m_ColumnSchema = dgrd_ColumnSchema.CurrentRow.DataBoundItem as ColumnSchema;
                if (m_ColumnSchema != null)
                {
                    FrmSelectDbType m_Frm=null;
                    // Offers only the types tied to the column's property type, falling back to
                    // every destination type; before any destination is loaded, both are empty.
                    if (m_DbTypes.ContainsKey(m_ColumnSchema.PropertryType))
                    {
                        m_Frm = new FrmSelectDbType(m_DbTypes[m_ColumnSchema.PropertryType]);
                    }
                    else
                    {
                        m_Frm = new FrmSelectDbType(m_DestDbTypes);
                    }
                    m_Frm.InitDbType(m_ColumnSchema.DataType);
                    if (m_Frm.ShowDialog() == DialogResult.OK)
                    {
                        m_ColumnSchema.DataType = m_Frm.DbType;
                        // Refresh repaints the grid so the new DataType shows in the row.
                        dgrd_ColumnSchema.Refresh();
                    }
                    // A form shown with ShowDialog is not disposed when it closes, hence the
                    // explicit Dispose.
                    m_Frm.Dispose();
                }
            }
        }

        /// <summary>
        /// 选择目标数据库环境
        /// </summary>
        private void btn_DestDb_Click(object sender, EventArgs e)
        {
            FrmDbEnvManage m_Frm = new FrmDbEnvManage();
            if (DestDb!=null)
            {
                // Preloads the current environment so the manager opens on it.
                m_Frm.InitDb(DestDb.DbType, DestDb.ConnString);
            }
            if (m_Frm.ShowDialog()==DialogResult.OK)
            {
                // Cancel leaves DestDb and the columns as they were. On OK the types are remapped
                // from each column's current DataType, which may already be a type of the previous
                // destination rather than the one in the name tag.
                DestDb = m_Frm.WorkDb;
                InitDbTypes();
                InitColumnSchema();
                UpdateGridColumnSchema();
            }
        }

        /// <summary>
        /// Handles FrmBase's EvtAbout, wired in the designer, by showing a modal about box.
        /// </summary>
        private void FrmDbTypesManage_EvtAbout(object sender, EventArgs e)
        {
            FrmAbout m_Frm = new FrmAbout();
            m_Frm.Product = "数据类型编辑器.";
            m_Frm.Description = "提供不同数据库类型之间的数据类型转换.";
            m_Frm.ShowDialog();
        }
    }
}
