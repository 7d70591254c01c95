/*
 * Wraps one ADO.NET connection and at most one transaction for a configured database type, and
 * creates the provider factory and connection only when they are first used. Callers open the
 * connection with OpenConnect or BeginTransaction and build commands and adapters that share that
 * connection and any active transaction. They then commit or roll back and call CloseConnect,
 * which skips closing while a transaction is in progress. Two private flags record connection and
 * transaction state instead of reading the connection's own State. A static event relays
 * connection state changes from every instance, and static helpers list the registered provider
 * factories and their connection-string keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BrireRa.Exce;

namespace BrireRa.DataBase.Env
{
    /// <summary>
    /// 数据库环境
    /// </summary>
    public class DbEnv
    {
        /// <summary>
        /// Static, so one subscription receives state changes from every DbEnv instance; the sender
        /// passed on is the DbEnv, not the DbConnection.
        /// </summary>
        internal static event StateChangeEventHandler EvtConnectionStateChange;
        #region 数据库状态枚举
        /// <summary>
        /// The flag changes only in OpenConnect and CloseConnect, not when the connection changes
        /// state by other means.
        /// </summary>
        enum ConnectionStatus
        {
            Close,
            Open
        }

        /// <summary>
        /// Begin lasts from a successful BeginTransaction until Commit or RollBack ends; while it
        /// is Begin, CloseConnect leaves the connection open.
        /// </summary>
        enum TransactionStatus
        {
            Stop,
            Begin
        }
        #endregion

        #region 变量
        private DbProviderFactory m_ProviderFactory;
        private DbConnection m_Connection;
        /// <summary>
        /// Null when no transaction is active; Command and RefreshTransaction read the field
        /// directly because the Transaction property throws on null.
        /// </summary>
        private DbTransaction m_Transaction;
        private DataBaseType m_DataBaseType;
        [System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private ConnectionStatus m_ConnectState = ConnectionStatus.Close;
        [System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private TransactionStatus m_TransactionState = TransactionStatus.Stop;
        [System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal string m_RealConnString = string.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// DbType must be set before ConnString: setting ConnString reads Connection, which creates
        /// the connection from ProviderFactory, which looks the factory up by DbType.
        /// </summary>
        internal DbEnv(DataBaseType dbType, string connString)
        { 
            this.DbType = dbType; 
            this.ConnString = connString; 
            this.Connection.StateChange += new StateChangeEventHandler(Connection_StateChange); 
        }
        /// <summary>
        /// The given factory is stored before ConnString is assigned, so the connection is created
        /// from it rather than from the lookup by dbType.
        /// </summary>
        internal DbEnv(DataBaseType dbType, string connString, DbProviderFactory providerFactory)
        { 
            this.DbType = dbType; 
            this.m_ProviderFactory = providerFactory; 
            this.ConnString = connString; 
            this.Connection.StateChange += new StateChangeEventHandler(Connection_StateChange); 
        } 
        #endregion

        #region 数据库基础信息
        public DataBaseType DbType
        {
            get { return m_DataBaseType; }
            private set { m_DataBaseType = value; }
        }

        /// <summary>
        /// No backing field: the string lives on the connection, so reading or writing it forces
        /// the connection to be created.
        /// </summary>
        public string ConnString
        {
            get
            {
                return this.Connection.ConnectionString;
            }
            set
            {
                this.Connection.ConnectionString = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbProviderFactory ProviderFactory
        {
            // Looked up once from DbCfgHelper by DbType and cached; a null result raises
            // ProviderFactoryNullException, so later members can rely on a non-null factory.
            get
            {
                if (m_ProviderFactory == null)
                {
                    m_ProviderFactory = DbCfgHelper.GetProviderFactory(this.DbType);
                    if (m_ProviderFactory == null) { throw new ProviderFactoryNullException(); }
                }
                return m_ProviderFactory;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbConnection Connection
        {
            // Created once and reused for the life of this object; every command built here shares
            // it.
            get
            {
                if (m_Connection == null)
                {
                    m_Connection = ProviderFactory.CreateConnection();
                }
                return m_Connection;
            }
        }
        #endregion

        #region 连接管理

        /// <summary>
        /// Opens only while the flag is not Open, so further calls do nothing after the first
        /// success. Any failure, including creating the factory or the connection, is rethrown as
        /// OpenDbException carrying only the original message.
        /// </summary>
        public void OpenConnect()
        {
            try
            {
                if (this.m_ConnectState != ConnectionStatus.Open)
                {
                    this.Connection.Open();
                    this.m_ConnectState = ConnectionStatus.Open;
                }
            }
            catch (Exception ex)
            {
                throw new OpenDbException(ex.Message);
            }
        }

        /// <summary>
        /// Closes only when the flag is Open and no transaction is active, so inside a transaction
        /// this is a no-op and you must commit or roll back first. The flag changes only after
        /// Close succeeds.
        /// </summary>
        public void CloseConnect()
        {
            try
            {
                if (this.Connection != null)
                {
                    if (this.m_ConnectState == ConnectionStatus.Open)
                    {
                        if (this.m_TransactionState == TransactionStatus.Stop)//事务未执行,关闭连接
                        {
                            this.Connection.Close();
                            this.m_ConnectState = ConnectionStatus.Close;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new CloseDbException(ex.Message);
            }
        }

        /// <summary>
        /// Relays the connection's StateChange to the static event with this DbEnv as sender; both
        /// constructors attach this handler.
        /// </summary>
        void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            if (EvtConnectionStateChange != null)
            {
                EvtConnectionStateChange(this, e);
            }
        }


        /// <summary>
        /// 是否已经连接到服务器
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return (m_ConnectState == ConnectionStatus.Open);
            }
        }

        #endregion

        #region 事务管理

        [System.ComponentModel.Browsable(false)]
        public DbTransaction Transaction
        {
            // Throws DbTrancationNullException when no transaction is active; check InTransaction
            // before reading it.
            get
            {
                if (m_Transaction == null)
                {
                    throw new DbTrancationNullException();
                }
                return m_Transaction;
            }
            private set
            {
                m_Transaction = value;
            }
        }

        /// <summary>
        /// Opens the connection first, and an OpenDbException from that step is not wrapped. A
        /// transaction starts only if none is active, so a second call returns the existing
        /// transaction instead of nesting one.
        /// </summary>
        public DbTransaction BeginTransaction()
        {
            OpenConnect();
            try
            {
                if (m_TransactionState == TransactionStatus.Stop)
                {
                    this.Transaction = this.Connection.BeginTransaction();
                    this.m_TransactionState = TransactionStatus.Begin;
                }
            }
            catch (Exception ex)
            {
                throw new DbTrancationException(ex.Message);
            }
            return Transaction;
        }

        /// <summary>
        /// Does nothing when no transaction is active. On success the reference is dropped and the
        /// state returns to Stop, but the connection stays open until CloseConnect.
        /// </summary>
        public void CommitTrancation()
        {
            try
            {
                if (m_TransactionState == TransactionStatus.Begin)
                {
                    this.Transaction.Commit();
                    this.Transaction = null;
                    m_TransactionState = TransactionStatus.Stop;
                }
            }
            catch (Exception ex)
            {
                //提交失败时事务已不可用，结束事务状态以便关闭连接
                this.Transaction = null;
                m_TransactionState = TransactionStatus.Stop;
                throw new DbTrancationException(ex.Message);
            }
        }

        /// <summary>
        /// Like the commit: a no-op outside a transaction, and the connection stays open
        /// afterwards.
        /// </summary>
        public void RollBackTrancation()
        {
            try
            {
                if (m_TransactionState == TransactionStatus.Begin)
                {
                    this.Transaction.Rollback();
                    this.Transaction = null;
                    m_TransactionState = TransactionStatus.Stop;
                }
            }
            catch (Exception ex)
            {
                //回滚失败时事务已不可用，结束事务状态以便关闭连接
                this.Transaction = null;
                m_TransactionState = TransactionStatus.Stop;
                throw new DbTrancationException(ex.Message);
            }
        }

        public bool InTransaction
        {
            get
            {
                return (this.m_TransactionState == TransactionStatus.Begin);
            }
        }

        #endregion

        #region 基础对象获取
        [System.ComponentModel.Browsable(false)]
        public DbCommand Command
        {
            // Returns a new command on each read, bound to the shared connection and to the
            // transaction active at that moment, or null if there is none. Reading the field
            // avoids the Transaction property's exception. A command built before BeginTransaction
            // needs RefreshTransaction to join the transaction.
            get
            {
                DbCommand cmd = ProviderFactory.CreateCommand();
                cmd.Connection = Connection;
                cmd.Transaction = this.m_Transaction;
                return cmd;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbCommandBuilder CommandBuilder
        {
            // A new builder on each read; GetDataAdapterCommand attaches it to an adapter.
            get
            {
                return ProviderFactory.CreateCommandBuilder();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbDataAdapter DataAdapter
        {
            get
            {
                return ProviderFactory.CreateDataAdapter();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbParameter Parameter
        {
            get
            {
                return ProviderFactory.CreateParameter();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DbConnectionStringBuilder ConnectionStringBuilder
        {
            get
            {
                return ProviderFactory.CreateConnectionStringBuilder();
            }
        }
        #endregion

        #region 数据适配器
        /// <summary>
        /// Defaults to all commands with CompareAllSearchableValues, so the generated update and
        /// delete commands check every searchable original value in their WHERE clause.
        /// </summary>
        public DbDataAdapter GetDataAdapter(string cmdText)
        {
            return GetDataAdapter(cmdText, DataAdapterType.All);
        }

        public DbDataAdapter GetDataAdapter(string cmdText, DataAdapterType adapterType)
        {
            return GetDataAdapter(cmdText, adapterType, ConflictOption.CompareAllSearchableValues);
        }

        /// <summary>
        /// The SelectCommand comes from Command, so it is bound to the connection and current
        /// transaction. For Select nothing more is built; otherwise the command builder derives the
        /// other commands from this select.
        /// </summary>
        public DbDataAdapter GetDataAdapter(string cmdText, DataAdapterType adapterType, ConflictOption optimismConcurrent)
        {
            DbDataAdapter dataAdapter = DataAdapter;
            DbCommand cmd = Command;
            cmd.CommandText = cmdText;
            dataAdapter.SelectCommand = cmd;
            if (adapterType == DataAdapterType.Select)
            {
                return dataAdapter;
            }
            GetDataAdapterCommand(dataAdapter, adapterType, optimismConcurrent);
            return dataAdapter;
        }

        /// <summary>
        /// Attaches a new command builder to the adapter and takes from it the insert, update or
        /// delete commands chosen by adapterType. A null adapter or Select does nothing, and
        /// builder errors are rethrown as GetCommandException with the original message.
        /// </summary>
        public void GetDataAdapterCommand(DbDataAdapter dataAdapter, DataAdapterType adapterType, ConflictOption optimismConcurrent)
        {
            if (dataAdapter != null && adapterType != DataAdapterType.Select)
            {
                DbCommandBuilder builder = CommandBuilder;
                builder.DataAdapter = dataAdapter;
                builder.ConflictOption = optimismConcurrent;
                try
                {
                    if (adapterType == DataAdapterType.All)
                    {
                        dataAdapter.InsertCommand = builder.GetInsertCommand();
                        dataAdapter.UpdateCommand = builder.GetUpdateCommand();
                        dataAdapter.DeleteCommand = builder.GetDeleteCommand();
                    }
                    else
                    {
                        if (adapterType == DataAdapterType.Insert)
                        { dataAdapter.InsertCommand = builder.GetInsertCommand(); }
                        if (adapterType == DataAdapterType.Update)
                        { dataAdapter.UpdateCommand = builder.GetUpdateCommand(); }
                        if (adapterType == DataAdapterType.Delete)
                        { dataAdapter.DeleteCommand = builder.GetDeleteCommand(); }
                    }
                }
                catch (Exception ex)
                {
                    throw new GetCommandException(ex.Message);
                }
            }
        }

        /// <summary>
        /// Acts only while a transaction is active, filling in the transaction on the adapter
        /// commands chosen by adapterType; use it when a transaction starts after the adapter's
        /// commands were built.
        /// </summary>
        public void RefreshTransaction(DbDataAdapter dataAdapter, DataAdapterType adapterType)
        {
            if (dataAdapter != null && this.m_Transaction != null)
            {
                if (adapterType == DataAdapterType.All)
                {
                    RefreshTransaction(dataAdapter.SelectCommand);
                    RefreshTransaction(dataAdapter.InsertCommand);
                    RefreshTransaction(dataAdapter.UpdateCommand);
                    RefreshTransaction(dataAdapter.DeleteCommand);
                }
                else
                {
                    if (adapterType == DataAdapterType.Select)
                    { RefreshTransaction(dataAdapter.SelectCommand); }
                    if (adapterType == DataAdapterType.Insert)
                    { RefreshTransaction(dataAdapter.InsertCommand); }
                    if (adapterType == DataAdapterType.Update)
                    { RefreshTransaction(dataAdapter.UpdateCommand); }
                    if (adapterType == DataAdapterType.Delete)
                    { RefreshTransaction(dataAdapter.DeleteCommand); }
                }
            }
        }

        /// <summary>
        /// Sets the transaction only when the command has none, so a command that already holds one
        /// keeps it; null commands are ignored.
        /// </summary>
        public void RefreshTransaction(DbCommand command)
        {
            if (command != null && command.Transaction == null && this.m_Transaction != null)
            {
                command.Transaction = this.m_Transaction;
            }
        }
        #endregion

        #region 获取数据库的全部DbProviderFactory
        /// <summary>
        /// Returns the key names of the provider's connection-string builder, or an empty list if
        /// the builder is null; DbProviderFactories.GetFactory throws for an unregistered invariant
        /// name.
        /// </summary>
        public static List<string> GetConnStringKeys(string invariantName)
        {
            List<string> list = new List<string>();
            DbProviderFactory dbProvider = DbProviderFactories.GetFactory(invariantName);
            if (dbProvider != null)
            {
                DbConnectionStringBuilder builder = dbProvider.CreateConnectionStringBuilder();
                if (builder != null)
                {
                    foreach (var o in builder.Keys)
                    {
                        list.Add(o.ToString());
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Maps each registered provider's invariant name to its connection-string keys. A row that
        /// throws, whether from a factory that cannot load or a duplicate name, is skipped so the
        /// remaining providers are still listed.
        /// </summary>
        public static Dictionary<string, List<string>> GetConnStringKeys()
        {
            Dictionary<string, List<string>> dic
                = new Dictionary<string, List<string>>();

            List<string> list = null;

            DataTable dbTypesTable = GetFactoryClasses();

            string invariantName = string.Empty;
            if (dbTypesTable != null && dbTypesTable.Rows.Count > 0)
            {
                foreach (DataRow row in dbTypesTable.Rows)
                {
                    try
                    {
                        invariantName = row["InvariantName"].ToString();
                        list = GetConnStringKeys(invariantName);
                        dic.Add(invariantName, list);
                    }
                    catch
                    { }
                }
            }

            return dic;
        }
        /// <summary>
        /// The table of registered providers, whose InvariantName column the method above reads.
        /// </summary>
        public static DataTable GetFactoryClasses()
        {
            return DbProviderFactories.GetFactoryClasses();
        }
        #endregion
    }
}
