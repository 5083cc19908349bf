/*
 * Wraps one ADO.NET connection, SQL Server or OLE DB, behind IDbConnection, forwarding the
 * interface members to it and passing itself to the inherited DataServices helpers for readers,
 * non-queries, scalars, tables, rows and stored procedures. It tracks one current transaction in a
 * field: BeginTransaction stores it, CreateCommand enlists and wraps each new command as a
 * QuanotoCommand, and CommitTransaction or RollbackTransaction clears it. A separate queue
 * collects commands and SQL strings that ExecuteTransactionQueue runs inside a single transaction,
 * retrying deadlocks for up to five attempts and restoring the queue's order on failure.
 * Reflection helpers turn an object's public properties into OleDbParameters and build matching
 * INSERT and UPDATE text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using QUANOTO.Domain.Dtos;

namespace QUANOTO.Connection
{
    public class QuanotoDbConnection: DataServices, IDbConnection
    {
        #region Properties
        public string ConnectionString
        {
            get { return _idbConnection.ConnectionString; }
            set { _idbConnection.ConnectionString = value; }
        }

        public int ConnectionTimeout
        {
            get { return _idbConnection.ConnectionTimeout; }
        }

        /// <summary>
        /// Any failure while reading the name is written to the debug output and then rethrown
        /// unchanged with its original stack.
        /// </summary>
        public string Database
        {
            get
            {
                try
                {
                    return _idbConnection.Database;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    throw;
                }
                finally
                {
                }
            }
        }

        public ConnectionState State
        {
            get { return _idbConnection.State; }
        }

        /// <summary>
        /// Set only by the two constructors that take a ConnectionType; the others leave the enum's
        /// default value. CreateCommand passes it to each QuanotoCommand it builds, and
        /// ExecuteTransactionQueue uses each command's copy to choose whether its parameters are
        /// cast to SqlParameter or OleDbParameter.
        /// </summary>
        public ConnectionType AaaonConnectionType { get; set; }

        public IDbConnection UnderflyingDbConnection
        {
            get { return _idbConnection; }
        }

        #region Quanoto conn
        public bool IsSqlCall => UnderflyingDbConnection is SqlConnection;

        /// <summary>
        /// Looks through one wrapper level: a QuanotoDbConnection answers by its underlying
        /// connection, anything else by its own type, so null gives false.
        /// </summary>
        public static bool IsSqlConnection(IDbConnection cnn)
        {
            if (cnn is QuanotoDbConnection)
            {
                return ((QuanotoDbConnection)cnn).IsSqlCall;
            }

            return cnn is SqlConnection;

        }
        #endregion
        /// <summary>
        /// Returns null when the underlying connection is not OLE DB; the SQL Server variant below
        /// works the same way.
        /// </summary>
        public OleDbConnection ToOleDbConnection {
            get { return _idbConnection as OleDbConnection; }
        }

        public SqlConnection ToSqlConnection
        {
            get { return _idbConnection as SqlConnection; }
        }

        /// <summary>
        /// Created on first read, so the field stays null until this getter runs, directly or
        /// through EnqueueTransaction; ExecuteTransactionQueue reads the field itself and so needs
        /// one of these first.
        /// </summary>
        public Queue TransactionQueue
        {
            get { return _transactionQueue ?? (_transactionQueue = new Queue()); }
        }

        #endregion

        #region Members

        /// <summary>
        /// The provider connection every IDbConnection member delegates to; it is fixed at
        /// construction and may be a SqlConnection, an OleDbConnection or whatever the caller
        /// passed in.
        /// </summary>
        private readonly IDbConnection _idbConnection;
        /// <summary>
        /// Items are QuanotoCommand instances or SQL strings, kept in enqueue order until
        /// ExecuteTransactionQueue runs them.
        /// </summary>
        private Queue _transactionQueue;
        /// <summary>
        /// The transaction begun through this wrapper: CreateCommand enlists new commands in it,
        /// Commit and Rollback clear it, and ExecuteTransactionQueue refuses to start while it is
        /// set.
        /// </summary>
        private DbTransaction _transaction;

        #endregion

        /// <summary>
        /// Leaves AaaonConnectionType at its default value, so commands made through this instance
        /// carry that value rather than an explicit type.
        /// </summary>
        public QuanotoDbConnection(string serverAddress, string database, string user, string password)
        {
            _idbConnection = CreateSqlConnection(serverAddress, database, user, password);
        }


        public QuanotoDbConnection(IDbConnection idbConnection)
        {
            _idbConnection = idbConnection;
        }

        /// <summary>
        /// Any cnType other than SqlDb goes to CreateAccessConnection; the chosen type is stored
        /// either way.
        /// </summary>
        public QuanotoDbConnection(string sqlConnectionString, ConnectionType cnType = ConnectionType.SqlDb)
        {
            _idbConnection = cnType == ConnectionType.SqlDb
                ? CreateSqlConnection(sqlConnectionString)
                : CreateAccessConnection(sqlConnectionString);
            AaaonConnectionType = cnType;
        }

        public QuanotoDbConnection(IDbConnection idbConnection, ConnectionType cnType)
        {
            _idbConnection = idbConnection;
            AaaonConnectionType = cnType;
        }


        public void Open()
        {
            _idbConnection.Open();
        }

        /// <summary>
        /// Exceptions from closing are swallowed, so Close can be called on a broken or already
        /// closed connection without throwing.
        /// </summary>
        public void Close()
        {
            try
            {
                _idbConnection.Close();
            }
            catch
            {
                // ignored
            }
        }

        public void Dispose()
        {
            _idbConnection.Dispose();
        }

        public void ChangeDatabase(string databaseName)
        {
            _idbConnection.ChangeDatabase(databaseName);
        }

        public IDbCommand CreateCommand()
        {
            IDbCommand cmd = _idbConnection.CreateCommand();
            // Commands made while a transaction is open are enlisted in it; without this, SQL
            // Server rejects commands on a connection that has a pending local transaction. A
            // transaction committed or rolled back through its own object has no connection left.
            if (_transaction != null && _transaction.Connection != null)
            {
                cmd.Transaction = _transaction;
            }
            // The caller gets a QuanotoCommand built with this wrapper's AaaonConnectionType,
            // whose Connection is set to the underlying provider connection rather than to this
            // wrapper.
            QuanotoCommand quanotoCmd = new QuanotoCommand(cmd, AaaonConnectionType) {Connection = _idbConnection};
            return quanotoCmd;
        }

        public IDbCommand CreateCommand(string commandText)
        {
            var cmd = CreateCommand();
            cmd.CommandText = commandText;
            return cmd;
        }

        /// <summary>
        /// Only SqlConnection and OleDbConnection are handled; any other provider fails the
        /// OleDbConnection cast with InvalidCastException. Both providers need the connection to be
        /// open. The new transaction replaces _transaction without checking whether one is already
        /// stored.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            if (_idbConnection is SqlConnection)
                _transaction = ((SqlConnection) _idbConnection).BeginTransaction();
            else
                _transaction = ((OleDbConnection) _idbConnection).BeginTransaction();

            return _transaction;
        }

        /// <summary>
        /// Same as the overload above, with the isolation level passed through to the provider.
        /// </summary>
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            if (_idbConnection is SqlConnection)
                _transaction = ((SqlConnection) _idbConnection).BeginTransaction(il);
            else
                _transaction = ((OleDbConnection) _idbConnection).BeginTransaction(il);

            return _transaction;
        }

        /// <summary>
        /// A successful commit also closes the connection, unlike RollbackTransaction, so further
        /// work needs another Open. If Commit throws, _transaction stays set and the connection
        /// stays as it was.
        /// </summary>
        public void CommitTransaction()
        {
            if(_transaction == null)
                throw new InvalidOperationException("There is no transaction to commit.");
            _transaction.Commit();
            _transaction = null;
            if(_idbConnection.State == ConnectionState.Open)
                Close();
        }

        /// <summary>
        /// Leaves the connection open after rolling back.
        /// </summary>
        public void RollbackTransaction()
        {
            if (_transaction == null)
                throw new InvalidOperationException("There is no transaction to rollback.");
            _transaction.Rollback();
            _transaction = null;
        }

        #region Transaction Queue

        /// <summary>
        /// Each argument is checked in turn: a null one throws ArgumentNullException, leaving
        /// earlier arguments of the same call queued. Duplicates are skipped by Queue.Contains,
        /// which uses Equals, so the same command object or two equal SQL strings are queued once;
        /// EnqueueTransaction("X", "X") leaves one item.
        /// </summary>
        public void EnqueueTransaction(params object[] transactionObjects)
        {
            foreach (var t in transactionObjects)
            {
                if (t == null)
                    throw new ArgumentNullException("TransactionObject");
                if (!TransactionQueue.Contains(t))
                    TransactionQueue.Enqueue(t);
            }
        }

        /// <summary>
        /// Runs every queued item in one transaction at the given isolation level. The connection
        /// must be open, no transaction may be stored, and the queue field must exist. On success
        /// the transaction is committed, the connection closed and the queue left empty; on failure
        /// the transaction is ended and the queue restored to its original order before the
        /// exception leaves.
        /// </summary>
        public void ExecuteTransactionQueue(IsolationLevel il)
        {
            if (_transaction != null)
                throw new InvalidOperationException(
                    "ExecuteTransactionQueue can not be called when an active transaction already exists.");

            // Counts attempts; it rises at the start of each one and retry is allowed only while
            // it is below 5, so at most five attempts run and a deadlock on the fifth surfaces.
            int deadlockTry = 0;

            // Created once outside the loop, so an error report lists the commands recorded by
            // every attempt, in run order.
            List<string> allCmds = new List<string>();
            bool retry;
            do
            {
                retry = false;
                try
                {
                    deadlockTry += 1;
                    // Each dequeued item is parked here before it runs so ResetTransactionQueue
                    // can put it back ahead of the items not yet reached.
                    Queue backupQueue = new Queue();

                    // Called outside the inner try, so a SqlException here, such as a deadlock,
                    // goes straight to the outer catch; nothing has been dequeued yet, so the
                    // queue needs no reset.
                    BeginTransaction(il);
                    try
                    {
                        while (_transactionQueue.Count > 0)
                        {
                            var transactionObject = _transactionQueue.Dequeue();
                            // Backed up before any check, so even an item that is then rejected is
                            // restored to the queue.
                            backupQueue.Enqueue(transactionObject);
                            if(transactionObject == null)
                                throw new Exception("Transaction object is null!");
                            var quanotoCmd = transactionObject as QuanotoCommand; 
                            // Only string items are taken as SQL; any other non-command type
                            // reaches the unsupported-type error below.
                            string sqlString = transactionObject is string ? transactionObject.ToString() : null;

                            if (quanotoCmd != null)
                            {
                                try
                                {
                                    // The text is recorded before running, so a command that fails
                                    // is the last one listed in the error report.
                                    allCmds.Add(DataServices.GetGeneratedQuery(quanotoCmd));
                                    // The cast follows the command's own type, so every parameter
                                    // must belong to that provider; a mismatch throws
                                    // InvalidCastException, which is wrapped below like any other
                                    // failure.
                                    if (quanotoCmd.AaaonConnectionType == ConnectionType.SqlDb)
                                    {
                                        ExecuteNonQuery(quanotoCmd.CommandText,
                                            quanotoCmd.Parameters.Cast<SqlParameter>().ToList());
                                    }
                                    else
                                    {
                                        ExecuteNonQuery(quanotoCmd.CommandText,
                                            quanotoCmd.Parameters.Cast<OleDbParameter>().ToList());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Wrapping keeps the provider exception as InnerException,
                                    // which the catch below inspects to recognise a deadlock.
                                    throw new Exception("Error executing command", ex);
                                }
                                
                            }
                            else if (!string.IsNullOrWhiteSpace(sqlString))
                            {
                                try
                                {
                                    allCmds.Add(sqlString);
                                    ExecuteNonQuery(sqlString);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("Error executing command", ex);
                                }
                            }
                            else
                            {
                                throw new Exception(string.Format("Transaction object, {0} is not supported!", transactionObject.GetType()));
                            }


                            // A SqlTransaction that has been committed or rolled back reports a
                            // null Connection, so here the transaction has already ended during
                            // this attempt. The queue is then restored and, below the fifth
                            // attempt, the loop waits 500 ms and starts again.
                            if (_transaction.Connection == null)
                            {
                                try
                                {
                                    ResetTransactionQueue(backupQueue);
                                    // On the fifth attempt any exception from this block comes out
                                    // as the fixed "Transaction connection is null." message,
                                    // which the enclosing catch turns into the full error report.
                                    if (deadlockTry < 5)
                                    {
                                        Thread.Sleep(500);
                                        retry = true;
                                        break;
                                    }
                                    StringBuilder sb = new StringBuilder();
                                    sb.AppendLine("ExecuteTransactionQueue - Transaction Is Null");
                                    sb.AppendLine();
                                    sb.AppendLine("Failing command: ");
                                    allCmds.ForEach(q => {
                                        sb.AppendLine(q);
                                    });
                                    throw new Exception(sb.ToString());
                                }
                                catch
                                {
                                    throw new Exception("Transaction connection is null.");
                                }
                                
                            }
                        }

                        // retry is set only by the break above; skipping the commit leaves the
                        // ended attempt to be replaced by the next loop pass.
                        if (!retry)
                            CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            ResetTransactionQueue(backupQueue);
                            var sqlInner = ex.InnerException as SqlException;
                            if (sqlInner != null && sqlInner.Message.Contains("was deadlocked on lock resources") && deadlockTry < 5)
                                throw sqlInner;
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("ExecuteTransactionQueue - Error");
                            sb.AppendLine();
                            sb.AppendLine("Error:");
                            sb.AppendLine(ex.Message);
                            sb.AppendLine();
                            sb.AppendLine("Stack Trace:");
                            sb.AppendLine(ex.StackTrace);
                            sb.AppendLine();
                            sb.AppendLine("Failing command: ");
                            allCmds.ForEach(q => {
                                sb.AppendLine(q);
                            });
                            throw new Exception(sb.ToString());
                        }
                        catch { 
                        // Lets whichever exception was raised above leave unchanged; the outer
                        // catch takes only SqlException, so the error report propagates to the
                        // caller.
                        throw;
                        }
                       
                    }

                }
                catch (SqlException sqlex)
                {
                    // Deadlocks are recognised by message text. Example: a deadlock on attempt 2
                    // leaves deadlockTry at 2, below 5, so the loop waits 500 ms and retries; the
                    // same on attempt 5 is rethrown.
                    if (!sqlex.Message.Contains("was deadlocked on lock resources") || deadlockTry >= 5)
                        throw;
                    Thread.Sleep(500);
                    retry = true;
                }
            } while (retry);
            
        }

        /// <summary>
        /// Ends the current transaction, rolling back only when it still has a connection, and
        /// restores the queue to its order before the attempt. Example: queue A, B, C fails while
        /// running B: backup holds A, B, then C is appended to give A, B, C, and all three go back
        /// into the queue. A second call keeps the same order, and the returned backup queue is
        /// always empty.
        /// </summary>
        private Queue ResetTransactionQueue(Queue backupQueue)
        {
            if (_transaction?.Connection != null)
                RollbackTransaction();
            else
                _transaction = null;

            while (_transactionQueue.Count > 0)
            {
                backupQueue.Enqueue(_transactionQueue.Dequeue());
            }

            while (backupQueue.Count > 0)
            {
                _transactionQueue.Enqueue(backupQueue.Dequeue());
                
            }

            return backupQueue;
        }

        #endregion

        #region Creat Reader

        /// <summary>
        /// These overloads, like the non-query, scalar, table, row and procedure ones below, only
        /// forward to the DataServices overload taking a connection, passing this wrapper; params
        /// arrays are copied to lists first.
        /// </summary>
        public IDataReader CreateReader(QuanotoCommand quanotoCmd)
        {
            return CreateReader(quanotoCmd, this);
        }

        public IDataReader CreateReader(string query)
        {
            return CreateReader(query, this);
        }

        public IDataReader CreateReader(string query, List<OleDbParameter> pc)
        {
            return CreateReader(query, pc, this);
        }
        public IDataReader CreateReader(string query, List<SqlParameter> pc)
        {
            return CreateReader(query, pc, this);
        }

        public IDataReader CreateReader(string query, params OleDbParameter[] paras)
        {
            return CreateReader(query, paras.ToList(), this);
        }

        public IDataReader CreateReader(string query, params SqlParameter[] paras)
        {
            return CreateReader(query, paras.ToList(), this);
        }
        #endregion

        #region ExecuteNonQuery

        public int ExecuteNonQuery(string query)
        {
            return ExecuteNonQuery(query, this);
        }

        public int ExecuteNonQuery(string query, List<OleDbParameter> pc)
        {
            return ExecuteNonQuery(query, pc, this);
        }

        /// <summary>
        /// Forwards the table name, OLE DB parameters and key names to the DataServices overload
        /// that takes this connection.
        /// </summary>
        public int CrudNonQuery(string tableName, List<OleDbParameter> paras, params string[] keys)
        {
            return CrudNonQuery(tableName, paras, this, keys);
        }

        public int ExecuteNonQuery(string query, List<SqlParameter> pc)
        {
            return ExecuteNonQuery(query, pc, this);
        }

        public int ExecuteNonQuery(string query, params OleDbParameter[] paras)
        {
            return ExecuteNonQuery(query, paras.ToList(), this);
        }
        public int ExecuteNonQuery(string query, params SqlParameter[] paras)
        {
            return ExecuteNonQuery(query, paras.ToList(), this);
        }

        #endregion

        #region ExecuteScala


        public object ExecuteScalar(string query, List<OleDbParameter> pc)
        {
            return ExecuteScalar(query, pc, this);
        }

        public object ExecuteScalar(string query, List<SqlParameter> pc)
        {
            return ExecuteScalar(query, pc, this);
        }


        public object ExecuteScalar(string query, params OleDbParameter[] paras)
        {
            return ExecuteScalar(query, paras.ToList(), this);
        }

        public object ExecuteScalar(string query, params SqlParameter[] paras)
        {
            return ExecuteScalar(query, paras.ToList(), this);
        }

        public object ExecuteScalar(string query)
        {
            return ExecuteScalar(query, this);
        }

        #endregion

        #region Create Table
        public DataTable CreateDataTable(string query)
        {
            return DataServices.CreateDataTable(query, this);
        }

        public DataTable CreateDataTable(string query, List<OleDbParameter> pc)
        {
            return CreateDataTable(query, pc, this);
        }
        public DataTable CreateDataTable(string query, List<SqlParameter> pc)
        {
            return CreateDataTable(query, pc, this);
        }

        public DataTable CreateDataTable(string query, params OleDbParameter[] paras)
        {
            return CreateDataTable(query, paras.ToList(), this);
        }
        public DataTable CreateDataTable(string query, params SqlParameter[] paras)
        {
            return CreateDataTable(query, paras.ToList(), this);
        }
        #endregion

        #region Create Row
        /// <summary>
        /// Row overloads exist only for OLE DB parameters; there is no SqlParameter variant here.
        /// </summary>
        public DataRow CreateDataRow(string query)
        {
            return CreateDataRow(query, this);
        }

        public DataRow CreateDataRow(string query, List<OleDbParameter> pc)
        {
            return CreateDataRow(query, pc, this);
        }

        public DataRow CreateDataRow(string query, params OleDbParameter[] paras)
        {
            return CreateDataRow(query, paras.ToList(), this);
        }
        #endregion

        #region ExeccuteProcedure
        /// <summary>
        /// The procedure overloads come in two sets, a generic one returning T and one returning a
        /// DataTable, each given the procedure name and this connection.
        /// </summary>
        public T ExeccuteProcedure<T>(string storeproName, List<OleDbParameter> pc)
        {
            return ExeccuteProcedure<T>(storeproName, pc, this);
        }
        public T ExeccuteProcedure<T>(string storeproName, List<SqlParameter> pc)
        {
            return ExeccuteProcedure<T>(storeproName, pc, this);
        }

        public T ExeccuteProcedure<T>(string storeproName, params OleDbParameter[] paras)
        {
            return ExeccuteProcedure<T>(storeproName, paras.ToList(), this);
        }

        public T ExeccuteProcedure<T>(string storeproName, params SqlParameter[] paras)
        {
            return ExeccuteProcedure<T>(storeproName, paras.ToList(), this);
        }

        public T ExeccuteProcedure<T>(string storeproName)
        {
            return ExeccuteProcedure<T>(storeproName, this);
        }

        public DataTable ExeccuteProcedure(string storeproName)
        {
            return ExeccuteProcedure(storeproName, this);
        }

        public DataTable ExeccuteProcedure(string storeproName, List<OleDbParameter> pc)
        {
            return ExeccuteProcedure(storeproName, pc, this);
        }

        public DataTable ExeccuteProcedure(string storeproName, List<SqlParameter> pc)
        {
            return ExeccuteProcedure(storeproName, pc, this);
        }
        public DataTable ExeccuteProcedure(string storeproName, params OleDbParameter[] paras)
        {
            return ExeccuteProcedure(storeproName, paras.ToList(), this);
        }

        public DataTable ExeccuteProcedure(string storeproName, params SqlParameter[] paras)
        {
            return ExeccuteProcedure(storeproName, paras.ToList(), this);
        }
        #endregion

        public string CreateSQLInsertQueryString(string tableName, List<OleDbParameter> parameters)
        {
            string paramNames = "";

            // Every "@" in a name is removed, not just the leading one, and "]" is doubled so the
            // name stays inside its brackets.
            var names = parameters.Select(p => "[" + p.ParameterName.Replace("@", "").Replace("]", "]]") + "]");

            paramNames = String.Join(",", names);

            string paramValues = "";

            var values = parameters.Select(p => p.ParameterName ?? "");

            paramValues = String.Join(",", values);

            // A null tableName gives "[]", since the null-conditional call yields null and
            // concatenation treats it as empty.
            return "INSERT INTO [" + tableName?.Replace("]", "]]") + "] (" + paramNames + ") VALUES(" + paramValues + ")";
        }

        public string CreateSQLUpdateQueryString(string tableName, List<OleDbParameter> parameters, string[] keys)
        {
            string paramNames = "";

            var names = parameters.Where(p => !keys.Contains(p.ParameterName)).Select(p => "[" + p.ParameterName.Replace("@", "").Replace("]", "]]") + "] = " + p.ParameterName);

            paramNames = String.Join(",", names);

            string paramKeys = "";

            var ks = keys.Select(k => "[" + k.Replace("@", "").Replace("]", "]]") + "] = " + k);

            // Several keys are joined with AND, so every key column must match.
            paramKeys = string.Join(" AND ", ks);

            return "UPDATE [" + tableName?.Replace("]", "]]") + "] SET " + paramNames + " WHERE " + paramKeys;
        }



        public string GetDbFieldName<T>(T dto, string defaultName)
        {
            var name = defaultName;
            var pi = dto.GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(defaultName, StringComparison.OrdinalIgnoreCase));
            if (pi != null)
            {
                // Only an attribute of exactly this type counts; one derived from it is not
                // matched.
                var att = (QUANOTODataBaseField)pi.GetCustomAttributes(false).FirstOrDefault(a => a.GetType() == typeof(QUANOTODataBaseField));
                name = "@" + (att?.Name ?? name);
            }

            return name;
        }

        /// <summary>
        /// Exception names are compared case-sensitively with property names; the remaining
        /// properties are passed on by name.
        /// </summary>
        public List<OleDbParameter> GetDbParametersWithExceptions<T>(T dto, string[] exceptions)
        {
            var pnames = dto.GetType().GetProperties().Where(p => !exceptions.Contains(p.Name)).Select(p => p.Name).ToArray();
            return GetDbParametersSpecific(dto, pnames);
        }

        /// <summary>
        /// Builds one OleDbParameter per selected public property of the runtime type, in the order
        /// GetProperties returns them rather than the order of propertyNames. Names in
        /// propertyNames that match no property are ignored.
        /// </summary>
        public List<OleDbParameter> GetDbParametersSpecific<T>(T dto, string[] propertyNames)
        {
            List<OleDbParameter> cmdParams = new List<OleDbParameter>();
            var olname = "";
            try
            {
                foreach (PropertyInfo item in dto.GetType().GetProperties().Where(p => propertyNames.Contains(p.Name)).ToList())
                {
                    // Remembered so the error message below can name the property being processed
                    // when something fails.
                    olname = item.Name; 
                    var attr = (QUANOTODataBaseField) item.GetCustomAttributes(false).FirstOrDefault(a => a.GetType() == typeof (QUANOTODataBaseField));

                    // A property whose QUANOTODataBaseField is marked as not used gives no
                    // parameter.
                    if (attr != null && !attr.IsUsed)
                    {
                        continue;
                    }

                    // An attribute's Name is used as given; only without the attribute does the
                    // property name serve.
                    var name = attr == null ? olname : attr.Name;

                    var isGuid = item.PropertyType == typeof (Guid) || item.PropertyType == typeof(Guid?);

                    // Null becomes DBNull.Value; Guid and Guid? values are sent as their string
                    // form; anything else is sent as read.
                    object propertyValue = item.GetValue(dto, null) != null ? isGuid ? item.GetValue(dto, null).ToString() : item.GetValue(dto, null) : DBNull.Value;

                    var par = new OleDbParameter();
                    par.ParameterName = "@" + name;
                    par.Value = propertyValue;


                    // An explicit DbType on the attribute wins; a Guid with the attribute but no
                    // DbType is typed VarWChar; without the attribute the OleDbType is left for
                    // the provider to infer from the value.
                    if (attr != null)
                    {
                        if (attr.DbType.HasValue)
                        {
                            par.OleDbType = attr.DbType.Value;
                        }
                        else
                        {
                            if (isGuid)
                            {
                                par.OleDbType = OleDbType.VarWChar;
                            }
                        }
                    }

                    cmdParams.Add(par);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                string msg = "";
                // Building the message is guarded because dto.GetType() throws again when dto is
                // null, which gives the fallback text instead.
                try
                {
                    msg = "GetDbParameters: The field '" + olname + "' of the '" + dto.GetType().Name + "' object may not be properly defined." ;
                }
                catch
                {
                    msg = "GetDbParameters failed to identify a property name or obect name";
                }

                // The original exception is not attached; only its message reached the debug
                // output above.
                throw new Exception(msg);
            }

            return cmdParams;
        }

        /// <summary>
        /// Uses every public property of the runtime type, minus those whose attribute marks them
        /// unused.
        /// </summary>
        public List<OleDbParameter> GetDbParameters<T>(T dto)
        {
            return GetDbParametersSpecific(dto, dto.GetType().GetProperties().Select(p => p.Name).ToArray());
        }

      }
}
