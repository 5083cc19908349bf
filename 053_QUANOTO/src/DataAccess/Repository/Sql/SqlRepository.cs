using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using QUANOTO.Krypto.LibNetStandard.Helpers;
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;

using QUANOTO.Extensions;
using QUANOTO.DBKrypto.Lib.Helpers;

namespace QUANOTO.DataAccess.Repository.Sql
{
    /// <summary>
    /// The first goal here was to create a very generic wrapper around a couple of different things like a transaction, connections
    /// and command, an adapter or some such core functionality.  This should make a relatively simple reusable base Repository class
    /// and can then be used to generate the individual managers based on the Orm provider
    /// </summary>
    public class SqlRepository : IRepository
    {
        /// <summary>
        /// Base strings for create/update and delete results as well as just any error
        /// </summary>
        protected const string SUCCESS = "success";
        protected const string ERROR = "error";


        /// <summary>
        /// the db connection used in all db calls
        /// </summary>
        protected DbConnection _dbConn;

        /// <summary>
        /// The name of the database to perform the operations against
        /// </summary>
        protected string _dataBaseName;

        /// <summary>
        /// the transaction from the last called Begin transaction call.  Used in Commit/Rollback calls
        /// </summary>
        protected DbTransaction _dbTransaction;

        /// <summary>
        /// The flag to let the DB mgr know that if this call did not start the db connection, it should not close them. The callers call was the one that started it, so we should let the caller handle it.
        /// </summary>
        protected bool _canCloseConn;

        /// <summary>
        /// Logging if  it's configured
        /// </summary>
        protected ILogger _logger;

        /// <summary>
        /// Allow service from DI to be passed in if configured
        /// </summary>
        protected IServiceProvider _serviceProvider;

        /// <summary>
        /// Flag to allow for re entrant connection calls inside using statements instead of having to close and reopen a new set of connections for every call
        /// </summary>
        private int _connReqs = 0;

        #region ~/Ctor(s)

        /// <summary>
        /// Default Empty Constructor
        /// </summary>
        public SqlRepository()
        {
        }

        /// <summary>
        /// Default Constructor that sets the db connection and the database name for the connection
        /// </summary>
        /// <param name="db">the open db connection to be used for all calls</param>
        /// <param name="dataBaseName">the database name this connection is for</param>
        /// <param name="serviceProvider">the service provider from DI in case we nnedd anything like logging in our implementing manager</param>
        public SqlRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<SqlOrderRepository>();
            _dbConn = (SqliteConnection)db;
            _dataBaseName = dataBaseName;
        }
        #endregion

        /// <summary>
        /// Implement IDisposable 
        /// </summary>
        public void Dispose()
        {
            _dbConn?.Close();
            _dbConn?.Dispose();
            _dbTransaction?.Dispose();
            _logger = null;
            _serviceProvider = null;
            _dbConn = null;
            _dbTransaction = null;
        }

        /// <summary>
        /// Force closure of DB connection regardless to number of open connection requests
        /// </summary>
        public void Close()
        {
            _connReqs = 0; // reset the reentrant counter back to zero
            CloseDbConnection();
        }
        /// <summary>
        /// Make sure the database connection can be closed.  There could be recursive calls to methods implementing the same db calls, so if this is the call that was responsible for opening the connection, it will be responsible for closing it
        /// </summary>
        protected void CloseDbConnection()
        {
            if (_connReqs > 0)
            {
                _connReqs--;
            }
            _canCloseConn = _connReqs == 0;
            if (_canCloseConn && _dbConn?.State != ConnectionState.Closed)
            {
                SqliteConnection.ClearPool((SqliteConnection)_dbConn);
                _dbConn?.Close();
                _canCloseConn = false;
            }
        }

        /// <summary>
        /// Go ahead and open the db connection.  This is exposed so that it can also be mocked.
        /// </summary>
        public void Open()
        {
            OpenDbConnection();
            if (_dbConn?.State == ConnectionState.Open)
            {
                PrepareStatements();
            }
        }

        /// <summary>
        /// Encrypt the database from unencrypted  to Password-encrypted
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool Encrypt(string database, bool readOnlyDb)
        {
            using (var connection = KryptoNiteHelper.CreateSqliteConnection(database, readOnlyDb))
            {
                connection.Open();
                connection.ChangePassword(ConsoleAuthHelper.QuanotoSqlitePassword);
                using (var command = new SqliteCommand("VACUUM;PRAGMA integrity_check;", connection))
                {
                    command.ExecuteNonQuery();
                    connection.Close();
                    return KryptoNiteHelper.IsEncrypted(database);
                }
            }
        }

        /// <summary>
        /// Remove the password on the database.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public static bool Decrypt(string database, bool readOnlyDb = false)
        {
            using (var connection = KryptoNiteHelper.CreateSqliteConnection(database, readOnlyDb))
            {
                connection.Open();
                connection.ChangePassword("");
                using (var command = new SqliteCommand("VACUUM;PRAGMA integrity_check;", connection))
                {
                    command.ExecuteNonQuery();
                    connection.Close();
                    return KryptoNiteHelper.IsEncrypted(database);
                }
            }
        }

        /// <summary>
        /// Just an internal Open db connection, if the connection is closed
        /// </summary>
        protected void OpenDbConnection()
        {
            _connReqs++;
            if (_dbConn?.State == ConnectionState.Closed)
            {
                _dbConn?.Open();
                _canCloseConn = true;
            }
        }

        /// <summary>
        /// A spot to add preparation code for the statement in child classes
        /// </summary>
        protected virtual void PrepareStatements()
        {

        }

        /// <summary>
        /// Start a new transaction on the db connection
        /// </summary>
        /// <returns>DbTransaction the db transaction started with the connection</returns>
        public DbTransaction BeginTransaction()
        {
            return _dbTransaction = _dbConn.BeginTransaction();
        }

        /// <summary>
        /// Get the current uncommited transactions
        /// </summary>
        /// <returns></returns>
        public DbTransaction GetCurrentTransaction()
        {
            return _dbTransaction;
        }

        /// <summary>
        /// Rollback any changes to the db since the transaction started
        /// </summary>
        /// <returns></returns>
        public void RollbackChanges()
        {
            _dbTransaction?.Rollback();
            _dbTransaction?.Dispose();
            _dbTransaction = null;
        }

        /// <summary>
        /// Commit any db updates that occured since the transaction started
        /// </summary>
        /// <returns></returns>
        public void SaveChanges()
        {
            _dbTransaction?.Commit();
            _dbTransaction?.Dispose();
            _dbTransaction = null;
        }

        #region ~/Public Overrides

        /// <summary>
        /// Create a new db record for the given entity
        /// </summary>
        /// <typeparam name="T"><DomainObject, new()/typeparam>
        /// <param name="entity"><T>The entity being created, new DB entry</param>
        /// <returns><T>The newly inserted entity</returns>
        public T? Create<T>(T? entity)  where T : DomainObject, new()
        {
            var cmd = CreateInsertCommand(_dbConn, entity);
            entity.Id = (long)cmd.ExecuteScalar();
            return entity;
        }


        /// <summary>
        /// Remove the entity's database record
        /// </summary>
        /// <typeparam name="T"><DomainObject, new()/typeparam>
        /// <param name="entity"><T>The entity to remove the databse record for</param>
        /// <returns>Int32 The number of records modified>0 means a record was removed</returns>
        public int Delete<T>(T? entity, DbTransaction transaction = null) where T : DomainObject, new()
        {
            var result = 0;
            var needCommit = transaction == null;

            if (entity != null)
            {
                try
                {
                    // begin transaction
                    if (needCommit)
                    {
                        transaction = BeginTransaction();
                    }

                    using (DbCommand cmd = _dbConn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        cmd.CommandText = $"delete from {entity.GetType().Name} where Id = {entity.Id}";
                        result = cmd.ExecuteNonQuery();
                        // commit
                        if (needCommit)
                        {
                            SaveChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // rollback
                    if (needCommit)
                    {
                        RollbackChanges();
                    }
                    _logger?.LogError(ex, "[DeleteEntity]");
                }
                finally
                {
                    if (needCommit)
                    {
                        transaction?.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if an Entity exists in the database for the given type and ID
        /// </summary>
        /// <typeparam name="T"><DomainObject, new()/typeparam>
        /// <param name="id"><long>The ID of the entity to search for</param>
        /// <returns><bool>True if the entity is found in the database with the given ID False otherwise</returns>
        public bool Exists<T>(long id)  where T : DomainObject, new()
        {
            var result = false;

            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = $"select count(Id) > 0 from {typeof(T).Name} where Id = {id}";
                DbDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    result = rdr.GetBoolean(0);
                }
                rdr.Close();

                return result;
            }
        }

        /// <summary>
        /// Same as the Exists Method, but this time it's a where clause to look for an Entity
        /// T where = "reason_id = 3"
        /// </summary>
        /// <typeparam name="T"><DomainObject, new()/typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool EntityExists<T>(string? sql) where T : DomainObject, new()
        {
            var result = false;

            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = "select count(Id) > 0 from " + typeof(T).Name + " " + sql;

                DbDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    result = rdr.GetBoolean(0);
                }
                rdr.Close();
                return result;
            }
        }

        /// <summary>
        /// Gets a list of Entities in T type, set the Parent if passed in
        /// </summary>
        /// <typeparam name="T"><EntityBase, new()/typeparam>
        /// <param name="sql"><string>Any Where predicate to be use</param>
        /// <param name="parent"><DomainObject>Any Parent to set in the found entities</param>
        /// <returns></returns>
        public List<T>? GetEntities<T>(string? sql = null, DomainObject parent = null) where T : EntityBase, new()
        {
            var result = new List<T>();
            var type = typeof(T).Name;
            var selSql = $"select {type}.* from {type} ";

            if (!string.IsNullOrEmpty(sql))
            {
                selSql += sql;
            }

            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = selSql;
                try
                {
                    DbDataReader rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        var entity = new T();
                        MarshalEntity(rdr, entity, parent);
                        result.Add(entity);
                    }
                    rdr.Close();
                }
                finally
                {
                }
                return result;
            }
        }

        /// <summary>
        /// Get a single Entity
        /// </summary>
        /// <typeparam name="T"><EntityBase, new()/typeparam>
        /// <param name="pkId"><long>The ID to look for</param>
        /// <param name="parent">Parent of type DomainObject if there is any</param>
        /// <returns></returns>
        public T? GetEntity<T>(long pkId, DomainObject parent = null) where T : EntityBase, new()
        {
            T? entity = null;
            var sel = $"select * from {typeof(T).Name} where Id = {pkId}";
            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = sel;
                DbDataReader rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    entity = new T();
                    MarshalEntity(rdr, entity, parent);
                }
                rdr.Close();
            }
            return entity;
        }

        /// <summary>
        /// Get an entity T
        /// </summary>
        /// <typeparam name="T"><EntityBase, new()/typeparam>
        /// <param name="sql">The where portion on the sql statement</param>
        /// <param name="parent">Parent if there is any of type DomainObject</param>
        /// <returns></returns>
        public T? GetEntity<T>(string sql, DomainObject parent = null) where T : EntityBase, new()
        {
            T? entity = null;
            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                string tableName = typeof(T).Name;
                cmd.CommandText = $"select {tableName}.* from {tableName} {sql}";
                try
                {
                    OpenDbConnection();

                    DbDataReader rdr = cmd.ExecuteReader();
                    if (rdr.Read())
                    {
                        entity = new T();
                        MarshalEntity(rdr, entity, parent);
                    }
                    rdr.Close();
                }
                finally
                {
                    CloseDbConnection();
                }
                return entity;
            }
        }


        /// <summary>
        /// Get entity models from the db from an entityType mapping
        /// </summary>
        /// <typeparam name="T"><EntityBase, new()/typeparam>
        /// <param name="entityType"></param>
        /// <param name="sql">sql The where predicate</param>
        /// <returns></returns>
        public List<T> GetEntityModels<T>(Type entityType, string sql = null) where T : EntityBase, new()
        {
            var result = new List<T>();
            var select = "select * from " + entityType.Name + " ";
            if (!string.IsNullOrEmpty(sql))
            {
                select += sql;
            }
            using (DbCommand cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = select;
                try
                {
                    OpenDbConnection();

                    DbDataReader rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        var entity = new T();
                        MarshalEntity(rdr, entity);
                        result.Add(entity);
                    }
                    rdr.Close();
                }
                finally
                {
                    CloseDbConnection();
                }
                return result;
            }
        }

        /// <summary>
        /// Update an entity
        /// </summary>
        /// <typeparam name="T"><DomainObject, new()/typeparam>
        /// <param name="entity"><T>The entity to update</param>
        /// <returns><T>The updated entity</returns>
        public T? UpdateEntity<T>(T entity, DbTransaction transaction = null) where T : DomainObject, new()
        {
            var needCommit = transaction == null;

            if (entity != null)
            {
                try
                {
                    OpenDbConnection();

                    // begin transaction
                    if (needCommit)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand updCmd = CreateUpdateCommand(entity);
                    updCmd.Transaction = transaction;
                    updCmd.ExecuteNonQuery();

                    // commit
                    if (needCommit)
                    {
                        SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    // rollback
                    if (needCommit)
                    {
                        RollbackChanges();
                    }
                    _logger?.LogError(ex, "[UpdateEntity]");
                    return null;
                }
                finally
                {
                    if (needCommit)
                    {
                        transaction?.Dispose();
                    }
                    CloseDbConnection();
                }
            }
            return entity;
        }

        /// <summary>
        /// Marshal a reader object to an EntityBase Model
        /// </summary>
        /// <param name="reader"><DbDataReader>reader to be use</param>
        /// <param name="entity">The entity to load with the data from the reader</param>
        /// <param name="parent">Optional DomainObject as a parent</param>
        internal void MarshalEntity(DbDataReader reader, EntityBase entity, EntityBase? parent = null)
        {
            if (reader != null && entity != null)
            {
                var columnNames = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                Type entityType = entity.GetType();

                for (var i = 0; i < values.Length; i++)
                {
                    PropertyInfo prop = entityType.GetProperty(columnNames[i]);
                    if (prop != null && values[i] != System.DBNull.Value)
                    {
                        prop.SetValue(entity, ChangeType(values[i], prop.PropertyType));
                    }
                }

                if (parent != null) // we want to keep parent if its passed, otherwise it's null
                {
                    PropertyInfo parentProp = entityType.GetProperty(parent.GetType().Name);
                    parentProp?.SetValue(entity, parent);
                }
            }
        }

        /// <summary>
        /// A generic way to do a type converion and return null if the cast fails
        /// </summary>
        /// <param name="value"><object>The value that we are going to try to convert</param>
        /// <param name="type"><Type> the type to try to convert to</param>
        /// <returns><object>The value of value as the requested Type, null if the cast fails</returns>
        protected object ChangeType(object value, Type type)
        {
            object result = null;
            try
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    if (value != null)
                    {
                        result = Convert.ChangeType(value, Nullable.GetUnderlyingType(type));
                    }
                }
                else
                {
                    result = Convert.ChangeType(value, type);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[ChangeType]");
            }

            return result;
        }

        /// <summary>
        /// A central point to check for when a cast from a nullable field to a database column (which we don't want to store nulls and want to store a NULL when there is no value)
        /// </summary>
        /// <param name="obj"><object>The nullable value that may or may not have a value</param>
        /// <returns><object>null (non value) will get converted to BDNull.  An unboxing to an actual object type will perform an explicit cast and shove it into database</returns>
        protected static object CheckNull(object? obj)
        {
            return (obj == null ? DBNull.Value : obj);
        }

        /// <summary>
        /// A central point to check for when a cast from a nullable field to a database column (which we don't want to store nulls and want to store a NULL when there is no value)
        /// </summary>
        /// <param name="val"><long?>The nullable value that may or may not have a value</param>
        /// <returns><object>null (non value) will get converted to BDNull.  An unboxing to an actual object type will perform an explicit cast and shove it into database</returns>
        protected static object CheckNull(long? val)
        {
            return val.HasValue ? val : DBNull.Value;
        }

        /// <summary>
        /// A central point to check for when a cast from a nullable field to a database column (which we don't want to store nulls and want to store a NULL when there is no value)
        /// </summary>
        /// <param name="val"><double?>The nullable value that may or may not have a value</param>
        /// <returns><object>null (non value) will get converted to BDNull.  An unboxing to an actual object type will perform an explicit cast and shove it into database</returns>
        protected static object CheckNull(double? val)
        {
            return val.HasValue ? val : DBNull.Value;
        }

        /// <summary>
        /// A central point to check for when a cast from a nullable field to a database column (which we don't want to store nulls and want to store a NULL when there is no value)
        /// </summary>
        /// <param name="val"><string>The nullable value that may or may not have a value</param>
        /// <returns><object>null (non value) will get converted to BDNull.  An unboxing to an actual object type will perform an explicit cast and shove it into database</returns>
        protected static object CheckNull(string val)
        {
            return !string.IsNullOrEmpty(val) ? val : DBNull.Value;
        }

        /// <summary>
        /// Add a named value parameter to a command
        /// </summary>
        /// <param name="cmd">The command to add the parameter to</param>
        /// <param name="name">The parameter name</param>
        /// <param name="value">The parameter value</param>
        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = CheckNull(value);
            cmd.Parameters.Add(p);
        }

        protected bool ColumnExists(string tableName, string columnName)
        {
            var retval = false;
            var cmd = _dbConn.CreateCommand();
            cmd.CommandText = "select count(name) from pragma_table_info(:pTableName) where name = :pColumnName;";
            AddParameter(cmd, "pTableName", tableName);
            AddParameter(cmd, "pColumnName", columnName);

            try
            {
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retval = reader.GetInt32(0) == 1;
                    }
                }
            }
            finally
            {
                cmd.Dispose();
            }

            return retval;
        }

        /// <summary>
        /// Create an Insert command for the entity type using the command parameter naming convention PropName is pProp
        /// </summary>
        /// <param name="conn">Connection to use</param>
        /// <param name="entity"><EntityBase, new()/typeparam>
        internal static DbCommand CreateInsertCommand(DbConnection conn, EntityBase entity, bool hasKey = false)
        {
            Type type = entity.GetType();
            IEnumerable<PropertyInfo> props = EntityToTableProps(type.GetTypeInfo());

            var propCount = 1; // we will use to dermine the trailing , to append
            var propsInType = props.Count() - (hasKey ? 0 : 1); // total paramerters assuming they want to have the ids in the command.  If they do, don't skip the key

            DbCommand cmd = conn.CreateCommand();
            var sbSql = new StringBuilder();
            var sbValues = new StringBuilder();
            sbSql.AppendLine($"insert into {type.Name}");
            sbSql.AppendLine("(");
            sbValues.AppendLine("values");
            sbValues.AppendLine("(");
            foreach (PropertyInfo prop in props.ToArray())
            {
                string name = prop.Name;
                if (!IsKey(prop) || (IsKey(prop) & hasKey))
                {
                    sbSql.Append($"    {name}");
                    sbValues.Append($"    :p{name}");
                    if (propCount < propsInType)
                    {
                        sbSql.AppendLine(", ");
                        sbValues.AppendLine(", ");
                    }
                    else
                    {
                        sbSql.AppendLine();
                        sbSql.AppendLine(") ");
                        sbValues.AppendLine();
                        sbValues.AppendLine("); ");
                    }
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "p" + prop.Name;
                    p.Value = CheckNull(entity[name]);
                    p.DbType = GetDbColumnType(prop.PropertyType);
                    p.SourceColumn = prop.Name;
                    cmd.Parameters.Add(p);
                    propCount++;
                }
            }
            sbSql.AppendLine(sbValues.ToString());
            sbSql.Append("select last_insert_rowid();");
            cmd.CommandText = sbSql.ToString();
            return cmd;
        }

        /// <summary>
        /// Create an Update command for the entity type using the command parameter naming convention PropName is pProp, keyed on the entity id
        /// </summary>
        /// <param name="entity"><DomainObject>The entity the update is built for</param>
        /// <returns><DbCommand>The update command</returns>
        public DbCommand CreateUpdateCommand(DomainObject entity)
        {
            Type type = entity.GetType();
            IEnumerable<PropertyInfo> props = EntityToTableProps(type.GetTypeInfo());

            var propsInType = props.Count() - 1; // every mapped column except the key
            var propCount = 1; // we will use to dermine the trailing , to append

            DbCommand cmd = _dbConn.CreateCommand();
            var sbSql = new StringBuilder();
            sbSql.AppendLine($"update {type.Name}");
            sbSql.AppendLine("set");
            var whereClause = "where Id = :pId";
            foreach (PropertyInfo prop in props)
            {
                string name = prop.Name;
                if (IsKey(prop))
                {
                    DbParameter keyParam = cmd.CreateParameter();
                    keyParam.ParameterName = "p" + name;
                    keyParam.Value = entity[name];
                    keyParam.DbType = GetDbColumnType(prop.PropertyType);
                    keyParam.SourceColumn = name;
                    cmd.Parameters.Add(keyParam);
                }
                else
                {
                    sbSql.Append($"    {name} = :p{name}");
                    if (propCount < propsInType)
                    {
                        sbSql.AppendLine(", ");
                    }
                    else
                    {
                        sbSql.AppendLine();
                    }
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "p" + name;
                    p.Value = CheckNull(entity[name]);
                    p.DbType = GetDbColumnType(prop.PropertyType);
                    p.SourceColumn = name;
                    cmd.Parameters.Add(p);
                    propCount++;
                }
            }
            sbSql.Append(whereClause);
            cmd.CommandText = sbSql.ToString();
            return cmd;
        }

        /// <summary>
        /// Return the properties of DomainObject that are mapped to the table
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        protected static IEnumerable<PropertyInfo> EntityToTableProps(Type entityType)
        {
            IEnumerable<PropertyInfo> props = ((TypeInfo)entityType).GetProperties();
            IEnumerable<PropertyInfo> nope = from p in props
                                             where p.CustomAttributes.Any(x => x.AttributeType.Name.Equals("NotMappedAttribute"))
                                             select p;
            props = props.Except(nope);
            return props;
        }

        /// <summary>
        /// Execute a DB command that was created ahead of time
        /// </summary>
        /// <param name="cmdString"><string>The full sql string to execute</param>
        /// <returns><DBResult>An object containing status code/message/object</returns>
        public DBResult ExecuteNonQuery(string cmdString, DbTransaction transaction = null)
        {
            var result = new DBResult(0, SUCCESS);
            var needCommit = transaction == null;
            try
            {
                // begin transaction
                if (needCommit)
                {
                    transaction = BeginTransaction();
                }
                DbCommand cmd = _dbConn.CreateCommand();
                cmd.Transaction = transaction;
                cmd.CommandText = cmdString;
                result.ResultCode = cmd.ExecuteNonQuery();
                // commit
                if (needCommit)
                {
                    SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // rollback
                if (needCommit)
                {
                    RollbackChanges();
                }
                result.ResultCode = -1;
                result.Message = ex.Message;
                result.Result = ex;
            }
            finally
            {
                if (needCommit)
                {
                    transaction?.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Change the C# type to db type for mapping to ensure db null and checks are ok
        /// </summary>
        /// <param name="type"><Type>The type to convert to</param>
        /// <returns><DbType>The converted db type</returns>
        protected static DbType GetDbColumnType(Type type)
        {
            string name;
            if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                name = Nullable.GetUnderlyingType(type).Name;
            }
            else
            {
                name = type.Name;
            }
            return name switch
            {
                "Int32" => DbType.Int32,
                "Int64" => DbType.Int64,
                "String" => DbType.String,
                "Decimal" => DbType.Decimal,
                "Double" => DbType.Double,
                "DateTime" => DbType.DateTime,
                _ => DbType.String
            };
        }

        /// <summary>
        /// Check an index by its full index name
        /// </summary>
        /// <param name="indexName">Full index name that the db recognizes as being an index</param>
        /// <returns>true if an index exists, false otherwise</returns>
        protected bool IndexExists(string indexName)
        {
            var retval = false;
            var cmd = _dbConn.CreateCommand();
            cmd.CommandText = "select count(name) from pragma_index_info(:pIndexName);";
            AddParameter(cmd, "pIndexName", indexName);

            try
            {
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retval = reader.GetInt32(0) > 0;
                    }
                }
            }
            finally
            {
                cmd.Dispose();
            }

            return retval;
        }

        /// <summary>
        /// Insert an EntityBase Model 
        /// </summary>
        /// <param name="entity"><EntityBase></param>
        /// <param name="transaction">The DB Transaction they will want to use if it was begun prior to calling this (this would be if a BeginTransaction, InsertEntity X, InsertEntity Y, Commit was desired)</param>
        /// <returns><DBResult></returns>
        public DBResult InsertEntity(EntityBase entity, DbTransaction transaction = null, bool hasKey = false)
        {
            var result = new DBResult(0, SUCCESS);
            var needCommit = transaction == null;

            if (entity != null)
            {
                try
                {
                    // begin transaction
                    if (needCommit)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand cmd = CreateInsertCommand(_dbConn, entity, hasKey);
                    cmd.Transaction = transaction;
                    result.ResultCode = cmd.ExecuteScalar().ToLong();

                    // commit
                    if (needCommit)
                    {
                        SaveChanges();
                    }

                    result.Result = entity;
                }
                catch (Exception ex)
                {
                    // rollback
                    if (needCommit)
                    {
                        RollbackChanges();
                    }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
                finally
                {
                    if (needCommit)
                    {
                        transaction?.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Check if the column is an identity column (first checks the name of the column to be id and then it checks the attribute type to be a key attribute
        /// </summary>
        /// <param name="p"><PropertyInfo> The PropertyInfo metadata of the object being checked for being a test</param>
        /// <returns><Boolean> True if this is an entity id, false otherwise</returns>
        protected static bool IsKey(PropertyInfo p)
        {
            return p != null &&
                p.Name == "Id" &&
                p.CustomAttributes.Any(a => a.AttributeType.Name == "KeyAttribute");
        }

        /// <summary>
        /// Check to see if a physical table is empty
        /// </summary>
        /// <param name="tableName">the full table name</param>
        /// <returns>true if not records are in the table, false otherwise (assumes empty if the table name is missing or the table doesn't exist)</returns>
        public bool IsTableEmpty(string tableName)
        {
            var retVal = true;

            if (!string.IsNullOrEmpty(tableName) && TableExists(tableName))
            {
                var cmd = _dbConn.CreateCommand();
                cmd.CommandText = "select count(*) from " + tableName + ";";

                try
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            retVal = reader.GetInt32(0) == 0;
                        }
                    }
                }
                finally
                {
                    cmd.Dispose();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Check if a table exists by its full name
        /// </summary>
        /// <param name="name">Full table name that the db recognizes as being a table</param>
        /// <returns>true if the table exists, false otherwise</returns>
        protected bool TableExists(string name)
        {
            var retval = false;
            var cmd = _dbConn.CreateCommand();
            cmd.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND name=:pName;";
            AddParameter(cmd, "pName", name);

            try
            {
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retval = reader.GetInt32(0) == 1;
                    }
                }
            }
            finally
            {
                cmd.Dispose();
            }

            return retval;
        }

        /// <summary>
        /// Verifies if the given trigger exists on the specified table
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <param name="triggerName">The trigger name</param>
        /// <returns>True if the trigger exists, false otherwise</returns>
        protected bool TriggerExists(string tableName, string triggerName)
        {
            var retval = false;
            var cmd = _dbConn.CreateCommand();
            cmd.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='trigger' AND tbl_name=:pTableName AND name=:pTriggerName;";
            AddParameter(cmd, "pTableName", tableName);
            AddParameter(cmd, "pTriggerName", triggerName);

            try
            {
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retval = reader.GetInt32(0) == 1;
                    }
                }
            }
            finally
            {
                cmd.Dispose();
            }

            return retval;
        }

        /// <summary>
        /// Refresh the parameters with new values
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="entity"></param>
        public static void UpdateCommandParams(DbCommand cmd, DomainObject entity)
        {
            if (cmd != null && entity != null)
            {
                Type type = entity.GetType();
                IEnumerable<PropertyInfo> props = EntityToTableProps(type);
                foreach (PropertyInfo pInfo in props)
                {
                    string propName = pInfo.Name;
                    cmd.Parameters["p" + propName].Value = CheckNull(entity[propName]);
                }
            }
        }

        /// <summary>
        /// Delete all the contents of a table
        /// </summary>
        /// <param name="tableName">the full table name</param>
        /// <param name="transaction">(optional) a db transaction to use</param>
        /// <returns>A db command result of -1 for an error or the number greater than zero indicating the number of records affected</returns>
        protected DBResult DeleteTableContents(string tableName, DbTransaction? transaction = null)
        {
            var result = new DBResult();

            if (!string.IsNullOrWhiteSpace(tableName))
            {
                result = ExecuteNonQuery("DELETE FROM " + tableName + ";", transaction);
            }
            else
            {
                result.ResultCode = -1;
                result.Message = "Missing table name";
            }

            return result;
        }

        /// <summary>
        /// Simple helper to check if the underlying type is a straight up simple type that is not a complex type
        /// </summary>
        /// <param name="type">type to check for simple vs complex</param>
        /// <returns>true if the type being passed in is neither a user defined complex type of enum, false otherwise</returns>
        protected static bool IsSimpleType(Type type)
        {
            Type underlyingType = Nullable.GetUnderlyingType(type) ?? type;

            return underlyingType.IsPrimitive ||
                   underlyingType == typeof(string) ||
                   underlyingType == typeof(decimal) ||
                   underlyingType == typeof(DateTime) ||
                   underlyingType == typeof(Guid) ||
                   underlyingType.IsEnum;
        }

        #endregion
    }
}
