/*
 * Provides static ADO.NET helpers for OLE DB and SQL Server databases: opening connections,
 * building commands and parameters, running readers, scalars and non-queries, filling DataTables
 * and rows, reading schema, creating an empty database with ADOX and reading typed fields. The
 * public execute methods mostly build a command with CreateCommand and pass it to a HandleExcute*
 * wrapper. That wrapper calls ConnectionGroup.ResetUnderflyingConnections before each attempt and
 * rebuilds the command through ResetCommand after an access violation. CreateDataTable adds its
 * own closed-connection retry on top of CreateReader. The non-query and scalar overloads that take
 * OleDbParameter lists inline the values into the SQL text through SubstituteParameters, while the
 * reader and DataTable overloads bind them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using ADOX;
using static QUANOTO.Extensions.Extensions;
using QUANOTO.Domain.Extension;
using QUANOTO.Connection.Services;

namespace QUANOTO.Connection
{
    /// <summary>
    /// Every member is static and the only shared value is the constant below, so callers pass the
    /// connection in on each call.
    /// </summary>
    public class DataServices
    {

        /// <summary>
        /// Upper bound for the HandleExcute* retry counters. The counter starts at 1 and is
        /// incremented before each attempt, so those loops allow at most 9 attempts.
        /// CreateNewAccessDatabase also reuses this value as the precision of numeric columns.
        /// </summary>
        private const int _maxReTry = 10;

        /// <summary>
        /// Builds the wrapper for the requested provider and opens it. For SqlDb, the workGroup
        /// argument becomes the Database part of the connection string. Any exception, including
        /// the NotSupportedException raised for NotFound, is written to the console rather than
        /// thrown. Callers must therefore check the result: it is null when construction fails, and
        /// the unopened wrapper when only Open fails.
        /// </summary>
        public static QuanotoDbConnection InitializeConnection(string dbAddress, string workGroup, string username, string password, ConnectionType cnType = ConnectionType.SqlDb)
        {
            QuanotoDbConnection dbc = null;
            try
            {
                switch (cnType)
                {
                    case ConnectionType.SqlDb:
                        dbc = new QuanotoDbConnection(CreateSqlConnection(dbAddress, workGroup, username, password), cnType);
                        dbc.Open();
                        break;
                    case ConnectionType.NotFound:
                        // Thrown inside the try, so the catch below receives it and the method
                        // returns null.
                        throw new NotSupportedException(String.Format("The connection type {0} is not supported!!", cnType));
                    default:
                        // Every type other than SqlDb and NotFound takes the OLE DB path.
                        dbc = new QuanotoDbConnection(CreateAccessConnection(dbAddress, workGroup, username, password), cnType);
                        dbc.Open();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
            return dbc;
        }


        /// <summary>
        /// Same flow as the overload above, except that the caller supplies the whole connection
        /// string and it is used unchanged.
        /// </summary>
        public static QuanotoDbConnection InitializeConnection(string connectionString, ConnectionType cnType = ConnectionType.SqlDb)
        {
            QuanotoDbConnection dbc = null;
            try
            {
                switch (cnType)
                {
                    case ConnectionType.SqlDb:
                        dbc = new QuanotoDbConnection(CreateSqlConnection(connectionString),cnType);
                        dbc.Open();
                        break;
                    case ConnectionType.NotFound:
                        throw new NotSupportedException(String.Format("The connection type {0} is not supported!!", cnType));
                    default:
                        dbc = new QuanotoDbConnection(CreateAccessConnection(connectionString), cnType);
                        dbc.Open();
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
            }
            return dbc;
        }

        #region connection
        /// Create the connection, configurated with given parameters
        public static IDbConnection CreateAccessConnection(string databasePath, string workgroupPath, string user = null, string password = null)
        {
            OleDbConnection cn = new OleDbConnection();
            // A null user or password falls back to the ConnectionGroup defaults. The workgroup
            // path goes into the system database key of the connection string. The connection is
            // returned unopened.
            cn.ConnectionString = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:System database={1};User Id={2};Password={3}", databasePath, workgroupPath, user ?? ConnectionGroup.UserName, password ?? ConnectionGroup.Password);
            return cn;
        }

        public static IDbConnection CreateAccessConnection(DataBaseInfo dbInfo)
        {
            // Maps DBNameLoc to the database path and WGNameLoc to the workgroup file path.
            return CreateAccessConnection(dbInfo.DBNameLoc, dbInfo.WGNameLoc, dbInfo.UserID, dbInfo.PWD);
        }

        public static IDbConnection CreateAccessConnection(string connectionString)
        {
            // Returned unopened; the caller opens it.
            return new OleDbConnection { ConnectionString = connectionString };
        }

        public static IDbConnection CreateSqlConnection(string serverAddress, string database, string user, string password)
        {
            var cn = new SqlConnection();
            // Uses SQL Server authentication with the given user and password; the connection is
            // returned unopened.
            cn.ConnectionString = String.Format("Server={0};Database={1};User Id={2};Password={3}", serverAddress, database, user, password);
            return cn;
        }

        public static IDbConnection CreateSqlConnection(string connectionString)
        {
            return new SqlConnection { ConnectionString = connectionString };
        }

        #endregion connection


        // Thanks to http://stackoverflow.com/questions/21861318/no-data-exists-for-the-row-column-error-when-inserting-into-oledb
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private static IDataReader HandleExcuteReader(IDbCommand cmd)
        {
            // The HandleProcessCorruptedStateExceptions attribute lets the catch below receive an
            // AccessViolationException on .NET Framework, which would otherwise end the process.
            // Access violations wait 500 ms, rebuild the command and try again. A message
            // containing TIMEOUT in any casing rethrows at once. A message of exactly Overflow, or
            // any failure on the last allowed attempt, rethrows. Other errors are retried.
            IDataReader dr = null;
            object lockObj = new object();
            // Trace: the counter becomes 2 on the first attempt and 10 on the ninth, where a
            // failure that is not an access violation rethrows. If every attempt ends in an access
            // violation, the loop simply exits and null is returned.
            int TryTimes = 1;
            while (TryTimes < _maxReTry)
            {
                try
                {
                    TryTimes++;
                    lock (lockObj)
                    {
                        // Called before every attempt, including those that follow a ResetCommand.
                        ConnectionGroup.ResetUnderflyingConnections(cmd);
                        dr = cmd.ExecuteReader();
                    }
                    // Success forces the counter to the limit so the loop ends.
                    TryTimes = _maxReTry;
                }
                catch (Exception ex)
                {
                    if (ex is AccessViolationException)
                    {
                        Thread.Sleep(500);
                        // Only the local reference is replaced; the command object the caller
                        // holds keeps its old state.
                        cmd = ResetCommand(cmd);
                    }
                    else if (ex.Message.ToUpper().Contains("TIMEOUT"))
                    {
                        // Timeouts are not retried, so a slow query fails after one attempt.
                        throw;
                    }
                    else if (TryTimes == _maxReTry || ex.Message == "Overflow")
                    {
                        throw;
                    }
                }
            }
            return dr;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private static object HandleExcuteScalar(IDbCommand cmCommand)
        {
            // Uses the same retry scheme as HandleExcuteReader, except that timeouts are not
            // special-cased and are retried like other errors until the last attempt. A null
            // command is skipped without error, which ends the loop with a null result.
            object lockObj = new object();
            object returnObj = null;

            var TryTimes = 1;
            while (TryTimes < _maxReTry)
            {
                try
                {
                    TryTimes++;
                    lock (lockObj)
                    {
                        if (cmCommand != null)
                        {
                            ConnectionGroup.ResetUnderflyingConnections(cmCommand);
                            returnObj = cmCommand.ExecuteScalar();
                        }
                    }// End Lock

                    TryTimes = _maxReTry;
                }
                catch (Exception ex)
                {
                    if (ex is AccessViolationException)
                    {
                        Thread.Sleep(500);
                        cmCommand = ResetCommand(cmCommand);
                    }
                    else if (TryTimes == _maxReTry || ex.Message == "Overflow")
                    {
                        throw;
                    }
                }

            }
            return returnObj;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private static int HandleExcuteNonQuery(IDbCommand cmCommand)
        {
            // Retries like HandleExcuteReader, with one extra case. A statement that is not an
            // INSERT and is rejected with "Too many fields defined." is split in two by
            // GetSplittingQueries, each half is run on the same connection, and the method then
            // reports 1 instead of a real row count. The same message on an INSERT reaches the
            // last branch and rethrows.
            object lockObj = new object();
            var TryTimes = 1;
            // Stays -1 only when every attempt ends in an access violation.
            int excuted = -1;
            while (TryTimes < _maxReTry)
            {
                try
                {
                    TryTimes++;
                    lock (lockObj)
                    {
                        ConnectionGroup.ResetUnderflyingConnections(cmCommand);
                        excuted = cmCommand.ExecuteNonQuery();

                    }// End Lock

                    TryTimes = _maxReTry;
                }
                catch (Exception ex)
                {

                    // Each failure is logged, together with its SQL text, to the debug output
                    // before a case is chosen.
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(cmCommand.CommandText);
                    if (ex is AccessViolationException)
                    {
                        Thread.Sleep(500);
                        cmCommand = ResetCommand(cmCommand);
                    }
                    else if (ex.Message.StartsWith("Too many fields defined.") && !cmCommand.CommandText.TrimStart().StartsWith("INSERT", StringComparison.OrdinalIgnoreCase))
                    {
                        // Each half goes back through ExecuteNonQuery(string, connection), so it
                        // gets its own retries. A half that fails again with the same message is
                        // split again.
                        GetSplittingQueries(cmCommand).ForEach(query =>
                        {
                            ExecuteNonQuery(query, cmCommand.Connection);
                        });
                        excuted = 1;
                        TryTimes = _maxReTry;
                    }
                    else if (TryTimes == _maxReTry || ex.Message == "Overflow" || ex.Message.StartsWith("Too many fields defined."))
                    {
                        throw;
                    }

                }
            }
            return excuted;
        }

        private static List<string> GetSplittingQueries(IDbCommand cmd)
        {
            // Splits the parameter-inlined text on every comma, so a comma inside a literal value
            // also counts as a boundary. Segment 0 heads both queries. Segments 1 to 100 plus the
            // last segment form the first query, and segments 101 onward form the second. Trace
            // with 150 segments: query one is head, 1..100 and 149; query two is head and
            // 101..149. For an UPDATE whose WHERE clause has no comma, segment 149 ends with that
            // clause, so both queries keep it.
            string query = GetGeneratedQuery(cmd);
            string[] segments = query.Split(',');
            string head = segments[0];
            string tail = segments[segments.Length - 1];
            string firstHalf = String.Join(",", segments.Select((t, i) => new { t, i }).Where(ti => ti.i > 0 && ti.i < segments.Length && ti.i <= 100).Select(ti => ti.t));
            string secondHalf = String.Join(",", segments.Select((t, i) => new { t, i }).Where(ti => ti.i > 100 && ti.i < segments.Length).Select(ti => ti.t));
            var result = new List<string>();
            result.Add(head + "," + firstHalf + "," + tail);
            result.Add(head + "," + secondHalf);
            return result;
        }

        #region CreateCommand        

        public static IDbCommand CreateCommand(String cmt, IDbConnection cn)
        {
            // The command timeout copies the connection's ConnectionTimeout, so both use the same
            // number of seconds.
            var cmd = cn.CreateCommand();
            cmd.CommandTimeout = cn.ConnectionTimeout;
            cmd.CommandText = cmt;
            return cmd;
        }

        public static IDbCommand ResetCommand(IDbCommand command)
        {
            // Rebuilds the command on the connection returned by
            // ConnectionGroup.ResetUnderflyingConnections(command, true), keeping the text and
            // each parameter's name and value. Type, size and direction are not carried over,
            // because the rebuild goes through AddWithValue. Any collection that is not an
            // OleDbParameterCollection is treated as holding SqlParameter objects.
            string cmtText = command.CommandText;
            IDbConnection cn = ConnectionGroup.ResetUnderflyingConnections(command, true);

            if (command.Parameters is OleDbParameterCollection)
            {
                List<OleDbParameter> temp = command.Parameters.Cast<OleDbParameter>().ToList();
                command.Parameters.Clear();
                command = CreateCommand(cmtText, temp, cn);
            }
            else
            {
                List<SqlParameter> s = command.Parameters.Cast<SqlParameter>().ToList();
                command.Parameters.Clear();
                command = CreateCommand(cmtText, s, cn);
            }

            return command;
        }

        public static IDbCommand CreateCommand(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // OLE DB text commands bind parameters by position, not by name, so the order of the
            // list must match the order of the placeholders in the text.
            var cmd = cn.CreateCommand();
            cmd.CommandTimeout = cn.ConnectionTimeout;
            cmd.CommandText = cmt;
            foreach (var p in pc)
            {
                try
                {
                    if (p.Value == null)
                    {
                        p.IsNullable = true;
                    }
                    ((OleDbParameterCollection)cmd.Parameters).AddWithValue(p.ParameterName, p.Value);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return cmd;
        }

        public static IDbCommand CreateCommand(String cmt, List<SqlParameter> pc, IDbConnection cn)
        {
            // SqlClient binds by name, so unlike the OLE DB overload the order of the list does
            // not matter.
            var cmd = cn.CreateCommand();
            cmd.CommandTimeout = cn.ConnectionTimeout;
            foreach (var p in pc)
            {
                ((SqlParameterCollection)cmd.Parameters).AddWithValue(p.ParameterName, p.Value);
            }
            cmd.CommandText = cmt;
            return cmd;
        }

        #endregion CreateCommand


        #region CreateReader
        /// Create the reader, configurated with given parameters
        public static IDataReader CreateReader(String cmt, IDbConnection cn)
        {
            // Null connections are rejected up front. The command is disposed when this method
            // returns, and the reader belongs to the caller to close. The reader is null if every
            // attempt ended in an access violation.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 866: Connection object is null");
            }

            IDataReader dr;
            using (var cmd = CreateCommand(cmt, cn))
            {
                dr = HandleExcuteReader(cmd);
            }
            return dr;
        }


        public static IDataReader CreateReader(IDbCommand cmd, IDbConnection cn)
        {
            // Only cn is checked for null. The command runs on whatever connection it already
            // carries, and the caller keeps ownership of the command.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 866: Connection object is null");
            }
            return HandleExcuteReader(cmd);
        }
        /// Create the reader, configurated with given parameters
        public static IDataReader CreateReader(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // The OLE DB parameters are bound positionally through CreateCommand rather than
            // inlined into the text.
            IDataReader dr = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 878: Connection object is null");
            }
            using (var cmd = CreateCommand(cmt, pc, cn))
            {
                dr = HandleExcuteReader(cmd);
            }
            return dr;
        }

        /// Create the reader, configurated with given parameters
        public static IDataReader CreateReader(string cmt, List<SqlParameter> pc, IDbConnection cn)
        {
            // SQL parameters are bound by name.
            IDataReader dr = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 891: Connection object is null");
            }

            using (var cmd = CreateCommand(cmt, pc, cn))
            {
                dr = HandleExcuteReader(cmd);
            }

            return dr;
        }

        public static IDataReader CreateReader(IDbCommand cm)
        {
            // No null checks here; the command must already carry an open-able connection.
            return HandleExcuteReader(cm);
        }

        #endregion CreateReader


        #region ExecuteNonQuery

        /// Inject the connection, let STL execute the SQL for Caller
        public static int ExecuteNonQuery(String cmt, IDbConnection cn)
        {
            // Returns the affected row count from HandleExcuteNonQuery, 1 when the statement had
            // to be split, or -1 when every attempt hit an access violation.
            int retval = -1;

            // Should set the first. null check will not prevent NullReference Exception
            if (cn == null)
            {
                throw new NullReferenceException("STL, 894: Connection object is null");
            }

            using (IDbCommand cm = CreateCommand(cmt, cn))
            {
                retval = HandleExcuteNonQuery(cm);
            }
            return retval;

        }

        public static int ExecuteNonQuery(IDbConnection cnn, string sql, params OleDbParameter[] paras)
        {
            // Dispatches on whether any parameters were passed. With parameters, the values are
            // inlined into the text by the list overload; without them, the SQL runs as written.
            // Here the connection comes first, unlike in the other overloads.
            if (paras.Any())
            {
                return ExecuteNonQuery(sql, paras.ToList(), cnn);
            }
            else
            {
                return ExecuteNonQuery(sql, cnn);
            }
        }

        /// <summary>
        /// Create replacing query by sql sentence and parameter list.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paras"></param>
        /// <param name="cn"></param>
        /// <param name="updateKeys"> Names of the key parameters of the updating statement; an insert is created when none are provided. </param>
        public static int CrudNonQuery(string tableName, List<OleDbParameter> paras, IDbConnection cn, params string[] updateKeys)
        {
            // Batches UPDATE statements so that none carries more than 100 parameters. Inserts are
            // never batched, because the loop requires update keys.
            var SQL_LIMIT = 100;

            while (updateKeys.Any() && paras.Count > SQL_LIMIT)
            {
                // Key parameters are matched to updateKeys by upper-cased name, and they are
                // appended to every batch so each UPDATE still has its key values.
                var keyParas = paras.Where(p => updateKeys.Any() && updateKeys.Any(k => k.ToUpper().Equals(p.ParameterName.ToUpper()))).ToList();
                // Trace with 250 parameters and one key: each batch takes 99 non-key parameters
                // plus the key. That leaves 150 + 1, then 51 + 1, so UPDATEs with 100, 100 and 52
                // parameters run, the last one below the loop.
                var toBeUpdatedParas = paras.Where(p => !keyParas.Any(kp => kp.Equals(p))).Take(SQL_LIMIT - keyParas.Count).ToList();
                toBeUpdatedParas.AddRange(keyParas);
               
                // Each batch recurses with exactly 100 parameters, so it skips the loop and
                // executes directly. A negative result is only logged to the debug output.
                if ( CrudNonQuery(tableName, toBeUpdatedParas, cn, updateKeys) < 0)
                {
                    System.Diagnostics.Debug.WriteLine("Take care failure later on!");
                }

                // Drops the non-key parameters just sent and re-adds the keys at the end for the
                // next round.
                paras = paras.Where(p => !keyParas.Any(kp => kp.Equals(p))).Skip(SQL_LIMIT - keyParas.Count).ToList();
                paras.AddRange(keyParas);
            }

            // Converts the connection with To<QuanotoDbConnection> and picks
            // CreateSQLUpdateQueryString when keys were given, or CreateSQLInsertQueryString
            // otherwise. The resulting text runs through the wrapper's ExecuteNonQuery with the
            // remaining parameters.
            var aConn = cn.To<QuanotoDbConnection>();
            var crud = updateKeys.Any() ? aConn.CreateSQLUpdateQueryString(tableName, paras, updateKeys) : aConn.CreateSQLInsertQueryString(tableName, paras);
            return aConn.ExecuteNonQuery(crud, paras);
        }

        /// Inject the connection, let STL execute the SQL for Caller
        public static int ExecuteNonQuery(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // Values are inlined into the SQL text with NaN written as 0, then the text runs
            // through the parameterless overload and its retries. An OleDbException is logged and
            // yields -1; other exceptions propagate.
            int retval = -1;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 972: Connection object is null");
            }

            var newCmt = GetGeneratedQuery(cmt, pc);
            using (IDbCommand cmd = CreateCommand(newCmt, cn))
            {
                try
                {
                    retval = ExecuteNonQuery(newCmt, cn);
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
            return retval;

        }

        public static int ExecuteNonQuery(String cmt, List<SqlParameter> pc, IDbConnection cn)
        {
            // Runs the parameterized command first. If it reports fewer than 1 affected row, or
            // raises an OleDbException, the statement runs again as text with the values inlined
            // and NaN written as NaN. A statement that affects no rows therefore executes twice.
            int retval = -1;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }

            using (var cmd = CreateCommand(cmt, pc, cn))
            {
                try
                {
                    retval = HandleExcuteNonQuery(cmd);
                    if (retval < 1) { retval = ExecuteNonQuery(GetGeneratedQuery(cmd), cn);  }

                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    retval = ExecuteNonQuery(GetGeneratedQuery(cmd), cn);
                }
            }
            return retval;

        }

        #endregion ExecuteNonQuery

        #region ExecuteScalar

        /// Create the reader, configurated with given parameters
        public static object ExecuteScalar(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // As in the OLE DB non-query overload, values are inlined into the text with NaN as 0
            // before the scalar retries run. The provider gives null when no row comes back and
            // DBNull when the first cell is null.
            object dr = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 897: Connection object is null");
            }
            var newCmt = GetGeneratedQuery(cmt, pc);
            using (var cmd = CreateCommand(newCmt, cn))
            {
                dr = HandleExcuteScalar(cmd);
            }
            return dr;

        }

        /// Create the reader, configurated with given parameters
        public static object ExecuteScalar(String cmt, List<SqlParameter> pc, IDbConnection cn)
        {
            // SQL parameters are bound by name instead of being inlined.
            object dr = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 930: Connection object is null");
            }
            using (var cmd = CreateCommand(cmt, pc, cn))
            {
                dr = HandleExcuteScalar(cmd);
            }
            return dr;

        }

        /// Inject the connection, let STL execute the SQL for Caller
        public static object ExecuteScalar(String cmt, IDbConnection cn)
        {
            // Returns the first cell of the first row through HandleExcuteScalar.
            object retval = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 943: Connection object is null");
            }

            using (IDbCommand cm = CreateCommand(cmt, cn))
            {
                retval = HandleExcuteScalar(cm);

            }
            return retval;


        }

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmd">已创建命令对象，需自行设置查询语句.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个object.
        /// 该对象是数据引擎第一行第一列单元格中的值
        /// </returns>
        public static object ExecuteScalar(IDbCommand cmd, IDbConnection cn)
        {
            // Only cn is checked for null; the command runs on its own connection.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 943: Connection object is null");
            }
            return HandleExcuteScalar(cmd);

        }

        #endregion ExecuteScalar


        #region ExeccuteProcedure
        public static T ExeccuteProcedure<T>(string storeproName, List<OleDbParameter> pc, IDbConnection cn)
        {
            // Runs the procedure as a StoredProcedure command and converts the first cell with
            // To<T>. On an OleDbException or SqlException it falls back to the text from
            // GetGeneratedQuery, which is the procedure name with any matching parameter names
            // replaced. That text runs as an ordinary text command with no parameters bound.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, pc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return ExecuteScalar(cmd, cn).To<T>();
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
            }

        }

        public static T ExeccuteProcedure<T>(string storeproName, List<SqlParameter> pc, IDbConnection cn)
        {
            // Same as the OLE DB overload, but the SQL parameters are bound by name.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, pc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return ExecuteScalar(cmd, cn).To<T>();
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
            }

        }

        public static T ExeccuteProcedure<T>(string storeproName, IDbConnection cn)
        {
            // Parameterless variant; its fallback runs the procedure name itself as a text
            // command.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return ExecuteScalar(cmd, cn).To<T>();
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return ExecuteScalar(GetGeneratedQuery(cmd), cn).To<T>();
                }
            }

        }

        public static DataTable ExeccuteProcedure(string storeproName, IDbConnection cn)
        {
            // Returns the procedure's result set as a DataTable through CreateDataTable, with the
            // same text fallback as the scalar versions.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return CreateDataTable(cmd, cn);
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
            }
        }

        public static DataTable ExeccuteProcedure(string storeproName, List<OleDbParameter> pc, IDbConnection cn)
        {
            // OLE DB parameters are bound by position for the first attempt.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, pc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return CreateDataTable(cmd, cn);
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
            }
        }

        public static DataTable ExeccuteProcedure(string storeproName, List<SqlParameter> pc, IDbConnection cn)
        {
            // SQL parameters are bound by name for the first attempt.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1014: Connection object is null");
            }
            using (var cmd = CreateCommand(storeproName, pc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    return CreateDataTable(cmd, cn);
                }
                catch (OleDbException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine(ex.Message);
                    return CreateDataTable(GetGeneratedQuery(cmd), cn);
                }
            }
        }


        #endregion ExeccuteProcedure



        #region CreateDataTable

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmd">已创建命令对象，需自行设置查询语句.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个DataTable对象.
        /// 该对象是数据引擎处理后返回的二维列表
        /// </returns>
        public static DataTable CreateDataTable(IDbCommand cmd, IDbConnection cn)
        {
            // Loads the reader into a DataTable and retries only failures whose message contains
            // "The connection is closed"; any other error rethrows at once. The counter allows up
            // to 99 attempts, each reusing the same command. Each attempt also gets
            // HandleExcuteReader's own retries.
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1040: Connection object is null");
            }

            int TryTimes = 1;
            DataTable dt = new DataTable();
            while (TryTimes < 100)
            {
                try
                {


                    TryTimes++;
                    using (IDataReader dr = CreateReader(cmd, cn))
                    {
                        //该方法存在问题，当字段列表有重复名称式，无法创建,务必在T-SQL中处理字段不重复的情况
                        dt.Load(dr);
                    }
                    // Forces the loop to end after a successful load.
                    TryTimes = 100;
                }
                catch (Exception ex)
                {
                    if (!ex.Message.Contains("The connection is closed"))
                    {
                        throw;
                    }
                    else if (TryTimes == 100)
                    {
                        throw;
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmt">创建的查询语句.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个DataTable对象.
        /// 该对象是数据引擎处理后返回的二维列表
        /// </returns>
        public static DataTable CreateDataTable(String cmt, IDbConnection cn)
        {
            // Same retry loop as the command overload, but each attempt builds a fresh command
            // from the text.
            DataTable dt = new DataTable();
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1040: Connection object is null");
            }
            int TryTimes = 1;
            while (TryTimes < 100)
            {
                try
                {


                    TryTimes++;
                    using (IDataReader dr = CreateReader(cmt, cn))
                    {
                        //该方法存在问题，当字段列表有重复名称式，无法创建,务必在T-SQL中处理字段不重复的情况
                        dt.Load(dr);
                    }
                    TryTimes = 100;
                }
                catch (Exception ex)
                {
                    if (!ex.Message.Contains("The connection is closed"))
                    {
                        throw;
                    }
                    else if (TryTimes == 100)
                    {
                        throw;
                    }
                }
            }

            return dt;
        }

        // We are here merely to preserve the original implementation
        public static DataTable CreateDataTable(IDbConnection cnn, string sql, params OleDbParameter[] paras)
        {
            // A non-empty parameter array goes to the OLE DB list overload, which binds the
            // values; otherwise the SQL runs as written.
            if (paras.Any())
            {
                return CreateDataTable(sql, paras.ToList(), cnn);
            }
            else
            {
                return CreateDataTable(sql, cnn);
            }
        }

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmt">创建的查询语句.</param>
        /// <param name="pc">创建的查询语关联参数.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个DataTable对象.
        /// 该对象是数据引擎处理后返回的二维列表
        /// </returns>
        public static DataTable CreateDataTable(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // This overload has no closed-connection retry. A null reader leaves the table empty,
            // with no columns.
            DataTable dt = new DataTable();
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1071: Connection object is null");
            }
            using (IDataReader dr = CreateReader(cmt, pc, cn))
            {
                //该方法存在问题，当字段列表有重复名称式，无法创建,务必在T-SQL中处理字段不重复的情况
                if (dr != null) { dt.Load(dr); }
            }

            return dt;
        }

        public static DataTable CreateDataTable(String cmt, List<SqlParameter> pc, IDbConnection cn)
        {
            // Unlike the OLE DB overload, the reader is loaded without a null check.
            DataTable dt = new DataTable();
            if (cn == null)
            {
                throw new NullReferenceException("STL, 1084: Connection object is null");
            }
            using (IDataReader dr = CreateReader(cmt, pc, cn))
            {
                //该方法存在问题，当字段列表有重复名称式，无法创建,务必在T-SQL中处理字段不重复的情况
                dt.Load(dr);
            }

            return dt;
        }

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmt">创建的查询语句.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个DataTable对象中第一行数据对象.
        /// 该对象是数据引擎处理后返回的二维列表
        /// </returns>
        public static DataRow CreateDataRow(String cmt, IDbConnection cn)
        {
            // Returns the first row, or null when the query yields none; any later rows are
            // discarded.
            DataRow dr = null;

            if (cn == null)
            {
                throw new NullReferenceException("STL, 1097: Connection object is null");
            }

            using (DataTable dt = CreateDataTable(cmt, cn))
            {
                if (dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                }
                else
                {
                    dr = null;
                }
            }

            return dr;
        }

        /// <summary>
        /// Inject the connection, let STL execute the SQL for Caller
        /// </summary>
        /// <param name="cmt">创建的查询语句.</param>
        /// <param name="pc">创建的查询语关联参数.</param>
        /// <param name="cn">创建的数据库连接对象.</param>
        /// <returns>
        /// 返回一个DataTable对象中第一行数据对象.
        /// 该对象是数据引擎处理后返回的二维列表
        /// </returns>
        public static DataRow CreateDataRow(String cmt, List<OleDbParameter> pc, IDbConnection cn)
        {
            // Relies on CreateDataTable for the null-connection check.
            DataRow dr = null;

            using (DataTable dt = CreateDataTable(cmt, pc, cn))
            {
                if (dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                }
                else
                {
                    dr = null;
                }
            }
            return dr;
        }


        #endregion CreateDataTable


        #region Parameters


        public static OleDbParameter CreateOleDbParameter(String name, Object value, OleDbType type)
        {
            // Null and the empty string both become DBNull, so empty text is stored as NULL. A
            // Guid is sent as its string form with VarChar type, overriding the requested type.
            // The DBNull check runs first, so the Guid test only sees real values.
            if (value == null || String.Equals(value, String.Empty)) { value = DBNull.Value; }
            if (value is Guid)
            {
                value = value.ToString();
                type = OleDbType.VarChar;
            }
            return new OleDbParameter { ParameterName = name, Value = value, OleDbType = type };
        }

        public static OleDbParameter CreateOleDbParameter(String name, Object value, Type type)
        {
            // Same conversions, but the OLE DB type comes from the ToOleDbType extension of the
            // given Type, so a Guid value is sent as text while the type still follows the
            // argument.
            if (value == null || String.Equals(value, String.Empty)) { value = DBNull.Value; }
            value = value is Guid ? value.ToString() : value;
            return new OleDbParameter { ParameterName = name, Value = value, OleDbType = type.ToOleDbType() };
        }

        public static OleDbParameter CreateOleDbParameter(String name, Object value)
        {
            // Here the OLE DB type comes from the value after conversion, so DBNull and Guid
            // strings are typed as converted.
            if (value == null || String.Equals(value, String.Empty)) { value = DBNull.Value; }
            value = value is Guid ? value.ToString() : value;
            return new OleDbParameter { ParameterName = name, Value = value, OleDbType = value.ToOleDbType() };
        }

        public static SqlParameter CreateSqlParameter(String name, object value)
        {
            // Only null becomes DBNull; unlike the OLE DB factories, an empty string is kept.
            // SqlParameter infers its type from the value, so a Guid turned into a string is sent
            // as a string.
            if (value == null) { value = DBNull.Value; }
            value = value is Guid ? value.ToString() : value;
            return new SqlParameter { ParameterName = name, Value = value };
        }

        #endregion Parameters



        /// <summary>
        /// 获得数据库中的各个表
        /// </summary>
        /// <param name="cn">The opened database connection</param>
        /// <returns>A DataSet containing the tables</returns>
        public static DataSet CreateDataSet(OleDbConnection cn)
        {
            // Copies each table of type TABLE into a DataSet with SELECT * and names each
            // DataTable after its table. Tables with no rows are left out. Table names are
            // concatenated into the SQL without brackets.
            DataSet dsRet = new DataSet();
            IList<string> al = ListTableNames(cn);
            foreach (string table in al)
            {
                string SQL = "SELECT * FROM " + table;

                using (DataTable subset = CreateDataTable(SQL, cn))
                {
                    if (subset != null && subset.Rows.Count > 0)
                    {
                        subset.TableName = table;
                        dsRet.Tables.Add(subset);
                    }
                }
            } // foreach table
            return dsRet;
        }


        /// <summary>
        /// Return the names of the tables in the database
        /// </summary>
        /// <param name="cn">The opened database connection</param>
        /// <returns>A string array of the names</returns>
        public static IList<string> ListTableNames(OleDbConnection cn)
        {
            // Get the schema
            return GetTables(cn);
        }

        public static List<string> GetTables(OleDbConnection cn)
        {
            // The restriction array is catalog, schema, table name, table type. Keeping only type
            // TABLE excludes views and system tables. Column 2 of this schema rowset is
            // TABLE_NAME.
            DataTable dt = cn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            var result = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(dt.Rows[i][2].ToString());
            }
            return result;
        }
        public static List<string> GetColumnNames(QuanotoDbConnection cn, string table)
        {
            // Goes through the wrapper's ToOleDbConnection.
            return GetColumnNames(cn.ToOleDbConnection, table);
        }

        public static List<ColumnSchemaInfo> GetColumnSchemaInfo(OleDbConnection conn, string tableName)
        {
            // Reads column metadata by filling SELECT TOP 1 * with key information and projecting
            // the rows of the schema table, so at most one data row is fetched. The table name
            // goes into the SQL unquoted.
            return GetSchemaTable($"SELECT TOP 1 * FROM {tableName}", conn)
               .AsEnumerable()
               .Select(r => new ColumnSchemaInfo
               {
                   Name = r.Field<string>("ColumnName"),
                   DataType = r.Field<Type>("DataType").ToString(),
                   IsKey = r.Field<bool>("IsKey"),
                   IsAutoIncrement = r.Field<bool>("IsAutoIncrement"),
                   Size = r.Field<int>("ColumnSize"),
                   Precision = r.Field<short?>("NumericPrecision")
               }).ToList();


        }

        public static List<string> GetColumnNames(OleDbConnection cn, string table)
        {
            // Keeps every column except auto-increment key columns. An auto-increment key ID is
            // dropped, while a text key or an auto-increment non-key column stays.
            return GetColumnSchemaInfo(cn, table)
                .Where(c => !c.IsKey || (c.IsKey && !c.IsAutoIncrement))
                .Select(c => c.Name)
                .ToList();

        }

        public static string GetIndexKeyOfPrimary(QuanotoDbConnection cnn, string tableName)
        {
            // The index schema restrictions are catalog, schema, index name, type and table name,
            // so only the fifth is set. Returns the INDEX_NAME of the first row flagged as primary
            // key, or an empty string when there is none.
            DataTable indexes = cnn.ToOleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Indexes, new object[] { null, null, null, null, tableName });
            DataRow primaryKeyRow = indexes?.Rows.Cast<DataRow>().FirstOrDefault(r => r["Primary_Key"].To<bool>(false));

            // Get the index key of primary key
            return primaryKeyRow?["INDEX_NAME"].ToString() ?? string.Empty;
        }

        private static string GetPrimaryKey(QuanotoDbConnection cnn, string tableName)
        {
            return GetPrimaryKey(cnn.ToOleDbConnection, tableName);
        }

        private static string GetPrimaryKey(OleDbConnection cnn, string tableName)
        {
            // The index rowset has one row per indexed column, so for a key over several columns
            // only the first row's COLUMN_NAME is returned.
            DataTable indexes = cnn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Indexes, new object[] { null, null, null, null, tableName });
            DataRow primaryKeyRow = indexes?.Rows.Cast<DataRow>().FirstOrDefault(r => r["Primary_Key"].To<bool>(false));

            // Get the column of the primary key
            return primaryKeyRow?["COLUMN_NAME"].ToString() ?? String.Empty;
        }

        public static DataTable GetSchemaTable(string sql, OleDbConnection cn)
        {
            if (cn == null)
            {
                throw new NullReferenceException("DJD, 1084: Connection object is null");
            }

            // AddWithKey makes Fill bring key and auto-increment information, which the IsKey and
            // IsAutoIncrement columns of the returned schema depend on. Fill opens a closed
            // connection and closes it again afterwards. The schema describes the filled
            // DataTable, read through a DataTableReader.
            OleDbCommand cmd = new OleDbCommand(sql, cn);
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
            {
                DataTable sourceTable = new DataTable();

                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(sourceTable);

                using (DataTableReader reader = new DataTableReader(sourceTable))
                {
                    return reader.GetSchemaTable();
                }
            }
        }

        public static bool CreateNewAccessDatabase(string connectionString, DataSet dataSet)
        {
            // Creates an empty database from the connection string and rebuilds each DataTable's
            // columns as a table; no rows are copied. Column types come from GetAdoxDataType, so
            // an unmapped .NET type throws and the call returns false. Tables appended before that
            // point stay in the new file. Each table name is written to the console as it is
            // appended.
            bool succeeded = false;
            Catalog catalog = new ADOX.Catalog();
            try
            {
                catalog.Create(connectionString);
                foreach (DataTable table in dataSet.Tables)
                {
                    var newTable = new Table();
                    newTable.Name = table.TableName;

                    foreach (DataColumn column in table.Columns)
                    {
                        var newColumn = new ADOX.Column();
                        newColumn.Name = column.ColumnName;
                        newColumn.ParentCatalog = catalog;
                        newColumn.Type = GetAdoxDataType(column);

                        // Because && binds tighter than ||, a column becomes nullable when any one
                        // clause holds. The clauses are: in OrderDetail, every column except
                        // ItemNo, ConditionsChanged and DraftUnit; in OrderHeader, every column
                        // except the seven named; in any table, a column named in the long list;
                        // and in M3_ModuleDetail, the columns named there. All other columns keep
                        // the default attributes.
                        if (table.TableName == "OrderDetail" && !newColumn.Name.Equals("ItemNo") && !newColumn.Name.Equals("ConditionsChanged") && !newColumn.Name.Equals("DraftUnit") ||
                            table.TableName == "OrderHeader" && !newColumn.Name.Equals("JobID") && !newColumn.Name.Equals("HFA") && !newColumn.Name.Equals("RTP") && !newColumn.Name.Equals("Allowed") && !newColumn.Name.Equals("PPDAdd") && !newColumn.Name.Equals("Collect") && !newColumn.Name.Equals("ThirdParty") ||
                            (newColumn.Name.Equals("SpecialInfo") || newColumn.Name.Equals("ExhByCFM") || newColumn.Name.Equals("HeatExhByCFM") || newColumn.Name.Equals("RFCurbSpecial1") ||
                            newColumn.Name.Equals("RFCurbSpecial2") || newColumn.Name.Equals("CoolLWT") || newColumn.Name.Equals("Split1Length") || newColumn.Name.Equals("Split2Length") ||
                            newColumn.Name.Equals("PartNo") || newColumn.Name.Equals("CoolGPM2") || newColumn.Name.Equals("BuildPD") || newColumn.Name.Equals("InitTemp") ||
                            newColumn.Name.Equals("FinalTemp") || newColumn.Name.Equals("ExternalVol") || newColumn.Name.Equals("PipingOpWeight") || newColumn.Name.Equals("PipingShipWeight") ||
                            newColumn.Name.Equals("PipingPrice") || newColumn.Name.Equals("Unit_ShipDate") || newColumn.Name.Equals("Unit_Type") || newColumn.Name.Equals("Unit_Size") ||
                            newColumn.Name.Equals("AirFlow") || newColumn.Name.Equals("Voltage") || newColumn.Name.Equals("Assembly") || newColumn.Name.Equals("Wiring") ||
                            newColumn.Name.Equals("Painting") || newColumn.Name.Equals("Unit_Length") || newColumn.Name.Equals("Unit_Height") || newColumn.Name.Equals("Unit_Width") ||
                            newColumn.Name.Equals("Rail") || newColumn.Name.Equals("UnitSPA") || newColumn.Name.Equals("Wheel_Model") || newColumn.Name.Equals("TotalModule") ||
                            newColumn.Name.Equals("ListpriceM1") || newColumn.Name.Equals("ListpriceM2") || newColumn.Name.Equals("ListpriceM3") || newColumn.Name.Equals("ListpriceM4") ||
                            newColumn.Name.Equals("ListpriceM5") || newColumn.Name.Equals("ListpriceM6") || newColumn.Name.Equals("ListpriceM7") || newColumn.Name.Equals("ListpriceM8") ||
                            newColumn.Name.Equals("ListpriceM9") || newColumn.Name.Equals("ListTotal") || newColumn.Name.Equals("TDirtDP") || newColumn.Name.Equals("TFilterDp") ||
                            newColumn.Name.Equals("TCoolDp") || newColumn.Name.Equals("THeatDp") || newColumn.Name.Equals("TReheatDp") || newColumn.Name.Equals("TWheelDp") ||
                            newColumn.Name.Equals("TotalDp1") || newColumn.Name.Equals("TotalDp2") || newColumn.Name.Equals("OADB0") || newColumn.Name.Equals("OAWB0") ||
                            newColumn.Name.Equals("OADB1") || newColumn.Name.Equals("OAWB1") || newColumn.Name.Equals("RADB0") || newColumn.Name.Equals("RAWB0") ||
                            newColumn.Name.Equals("RADB1") || newColumn.Name.Equals("RAWB1") || newColumn.Name.Equals("SACFM") || newColumn.Name.Equals("RABPCFM") ||
                            newColumn.Name.Equals("MXBPCFM") || newColumn.Name.Equals("DesireDB0") || newColumn.Name.Equals("RelHM") || newColumn.Name.Equals("SAESP") ||
                            newColumn.Name.Equals("EAESP") || newColumn.Name.Equals("Altitude") || newColumn.Name.Equals("ReturnFanData_2") || newColumn.Name.Equals("PR2_Code") ||
                            newColumn.Name.Equals("HeatGPM2") || newColumn.Name.Equals("HeatBuildPD") || newColumn.Name.Equals("HeatInitTemp") || newColumn.Name.Equals("HeatFinalTemp") ||
                            newColumn.Name.Equals("HeatExternalVol") || newColumn.Name.Equals("HeatMaDB") || newColumn.Name.Equals("HeatMaWB") || newColumn.Name.Equals("HeatPipingOpWeight") ||
                            newColumn.Name.Equals("HeatPipingShipWeight") || newColumn.Name.Equals("HeatPipingPrice") || newColumn.Name.Equals("HWAlt") || newColumn.Name.Equals("PreHeatFLType") ||
                            newColumn.Name.Equals("ReducedCFM") || newColumn.Name.Equals("ReducedOACFM") || newColumn.Name.Equals("ReducedMADB") || newColumn.Name.Equals("ReducedMAWB") ||
                            newColumn.Name.Equals("V208") || newColumn.Name.Equals("OutsideSP") || newColumn.Name.Equals("ExhaustSP") || newColumn.Name.Equals("CompCap") ||
                            newColumn.Name.Equals("SplitSysID") || newColumn.Name.Equals("HeatSizing") || newColumn.Name.Equals("DischargeLoss") || newColumn.Name.Equals("SuctionLoss") ||
                            newColumn.Name.Equals("LiquidLoss") || newColumn.Name.Equals("LineSizeData") || newColumn.Name.Equals("FLLeavingTemp") || newColumn.Name.Equals("WSE_Operation") ||
                            newColumn.Name.Equals("WSE_FLTemp") || newColumn.Name.Equals("DesireGasDB0") || newColumn.Name.Equals("MinVAVSP") || newColumn.Name.Equals("PreHeatLVTemp") ||
                            newColumn.Name.Equals("OptElectricPreheat") || newColumn.Name.Equals("SST") || newColumn.Name.Equals("CustomerTel") || newColumn.Name.Equals("CustomerFax") ||
                            newColumn.Name.Equals("ShipName") || newColumn.Name.Equals("ShipAddress1") || newColumn.Name.Equals("ShipAddress2") || newColumn.Name.Equals("ShipCity") ||
                            newColumn.Name.Equals("ShipState") || newColumn.Name.Equals("ShipCountry") || newColumn.Name.Equals("ShipZip") || newColumn.Name.Equals("RepMult") ||
                            newColumn.Name.Equals("MarkUp") || newColumn.Name.Equals("ShipZone") || newColumn.Name.Equals("SiteAltitude") || newColumn.Name.Equals("ActivityDate") ||
                            newColumn.Name.Equals("RepContact") || newColumn.Name.Equals("OrderedBy") || newColumn.Name.Equals("PriceVer") || newColumn.Name.Equals("TotalListPrice") ||
                            newColumn.Name.Equals("ShippingCharge") || newColumn.Name.Equals("SalesTax") || newColumn.Name.Equals("TaxID") || newColumn.Name.Equals("NetItem1_Desc") ||
                            newColumn.Name.Equals("NetItem1_Price") || newColumn.Name.Equals("NetItem2_Desc") || newColumn.Name.Equals("NetItem2_Price") || newColumn.Name.Equals("NetItem3_Desc") ||
                            newColumn.Name.Equals("NetItem3_Price") || newColumn.Name.Equals("NetItem4_Desc") || newColumn.Name.Equals("NetItem4_Price") || newColumn.Name.Equals("RepCommission") ||
                            newColumn.Name.Equals("RepTotalOrderPrice") || newColumn.Name.Equals("Rep3") || newColumn.Name.Equals("Rep4") || newColumn.Name.Equals("Rep1ComPer") ||
                            newColumn.Name.Equals("Rep2ComPer") || newColumn.Name.Equals("Rep3ComPer") || newColumn.Name.Equals("Rep4ComPer") || newColumn.Name.Equals("VersionCheck") ||
                            newColumn.Name.Equals("OrigSerial") || newColumn.Name.Equals("EngName") || newColumn.Name.Equals("EngAddress1") || newColumn.Name.Equals("EngAddress2") ||
                            newColumn.Name.Equals("EngCity") || newColumn.Name.Equals("EngState") || newColumn.Name.Equals("EngCountry") || newColumn.Name.Equals("EngZip") ||
                            newColumn.Name.Equals("MarketingCode") || newColumn.Name.Equals("PreHeatLVTemp") || newColumn.Name.Equals("OptElectricPreheat") || newColumn.Name.Equals("UnitID") ||
                            newColumn.Name.Equals("SupplyFanData") || newColumn.Name.Equals("ReturnFanData") || newColumn.Name.Equals("ModuleID") || newColumn.Name.Equals("ModuleTP") ||
                            newColumn.Name.Equals("Saved") || newColumn.Name.Equals("TitleType") || newColumn.Name.Equals("Model") || newColumn.Name.Equals("Status") ||
                            newColumn.Name.Equals("Site") || newColumn.Name.Equals("Disclaimer") || newColumn.Name.Equals("UnitType") || newColumn.Name.Equals("ControlString") ||
                            newColumn.Name.Equals("CreatedOn") || newColumn.Name.Equals("ExpiresOn") || newColumn.Name.Equals("CreatedBy") || newColumn.Name.Equals("WebEcatCode") ||
                            newColumn.Name.Equals("Features") || newColumn.Name.Equals("Keywords") || newColumn.Name.Equals("KeywordCodes") || newColumn.Name.Equals("Notes") ||
                            newColumn.Name.Equals("RepNumber") || newColumn.Name.Equals("SoiText") || newColumn.Name.Equals("SpaType") || newColumn.Name.Equals("Det3") ||
                            newColumn.Name.Equals("Clearance") || newColumn.Name.Equals("ConnSz")) || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Length") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Height") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Width") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("BTURH0") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("BTUPH1") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("LvgDBPH1") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("FLA") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("BHP") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("RPM") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("LvgWbPH1") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Duct") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Circuit0") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Circuit1") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("Weight") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("EntCFM") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("LvgCFM") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("LvgDbPc0") || table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("LvgWbPc0") ||
                            table.TableName.Equals("M3_ModuleDetail") && newColumn.Name.Equals("ConnSz"))
                        {
                            newColumn.Attributes = ColumnAttributesEnum.adColNullable;
                        }
                        // Numeric columns get precision 10 from the shared constant.
                        if (newColumn.Type == DataTypeEnum.adNumeric)
                        {
                            newColumn.Precision = _maxReTry;
                        }

                        newTable.Columns.Append(newColumn, DataTypeEnum.adVarWChar, 0);

                    }

                    Console.WriteLine(newTable.Name);

                    catalog.Tables.Append(newTable);
                }
                // Reached only when every table was appended.
                succeeded = true;
            }
            catch (System.Exception)
            {
                // Any exception ends the loop and yields false without detail, including the bare
                // Exception that GetAdoxDataType throws for unmapped types.
                succeeded = false;
            }
            // Closes the connection that Create opened, if the catalog has one, so the new file is
            // released.
            var cn = (catalog.ActiveConnection as ADODB.Connection);
            cn?.Close();
            catalog = null;

            return succeeded;
        }

        public static ADOX.DataTypeEnum GetAdoxDataType(DataColumn dc)
        {
            // Maps .NET column types to ADOX types: string becomes long text, decimal becomes
            // currency and byte[] becomes long binary. Any other type, such as long or TimeSpan,
            // throws a bare Exception.
            ADOX.DataTypeEnum dataType = ADOX.DataTypeEnum.adEmpty;

            if (dc.DataType == typeof(string))
            {
                dataType = ADOX.DataTypeEnum.adLongVarWChar;
            }
            else if (dc.DataType == typeof(byte))
            {
                dataType = ADOX.DataTypeEnum.adUnsignedTinyInt;
            }
            else if (dc.DataType == typeof(bool))
            {
                dataType = ADOX.DataTypeEnum.adBoolean;
            }
            else if (dc.DataType == typeof(DateTime))
            {
                dataType = ADOX.DataTypeEnum.adDate;
            }
            else if (dc.DataType == typeof(decimal))
            {
                dataType = ADOX.DataTypeEnum.adCurrency;

            }
            else if (dc.DataType == typeof(double))
            {
                dataType = ADOX.DataTypeEnum.adDouble;

            }
            else if (dc.DataType == typeof(Guid))
            {
                dataType = ADOX.DataTypeEnum.adGUID;

            }
            else if (dc.DataType == typeof(int))
            {
                dataType = ADOX.DataTypeEnum.adInteger;
            }
            else if (dc.DataType == typeof(Byte[]))
            {
                dataType = ADOX.DataTypeEnum.adLongVarBinary;
            }
            else if (dc.DataType == typeof(float))
            {
                dataType = ADOX.DataTypeEnum.adSingle;
            }
            else if (dc.DataType == typeof(short))
            {
                dataType = ADOX.DataTypeEnum.adSmallInt;
            }
            else
            {
                throw new Exception();
            }

            return dataType;
        }

        public static OleDbType GetOleDbDataType(DataColumn dc)
        {
            // Same mapping for OleDbType, except that decimal maps to Numeric rather than
            // currency. Unmapped types throw a bare Exception.
            OleDbType dataType = OleDbType.Empty;

            if (dc.DataType == typeof(string))
            {
                dataType = OleDbType.LongVarWChar;
            }
            else if (dc.DataType == typeof(byte))
            {
                dataType = OleDbType.UnsignedTinyInt;
            }
            else if (dc.DataType == typeof(bool))
            {
                dataType = OleDbType.Boolean;
            }
            else if (dc.DataType == typeof(DateTime))
            {
                dataType = OleDbType.Date;
            }
            else if (dc.DataType == typeof(decimal))
            {
                dataType = OleDbType.Numeric;

            }
            else if (dc.DataType == typeof(double))
            {
                dataType = OleDbType.Double;

            }
            else if (dc.DataType == typeof(Guid))
            {
                dataType = OleDbType.Guid;

            }
            else if (dc.DataType == typeof(int))
            {
                dataType = OleDbType.Integer;
            }
            else if (dc.DataType == typeof(Byte[]))
            {
                dataType = OleDbType.LongVarBinary;
            }
            else if (dc.DataType == typeof(float))
            {
                dataType = OleDbType.Single;
            }
            else if (dc.DataType == typeof(short))
            {
                dataType = OleDbType.SmallInt;
            }
            else
            {
                throw new Exception();
            }

            return dataType;
        }

        /// <summary>
        /// Convert nullable string type to decimal type
        /// Scenario: The database may introduce Null value into our content mirror, 
        /// while for the OLC object we will never expect it to be null.  
        /// </summary>
        /// <param name="stringValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static decimal GetDecimal(string stringValue, decimal defaultValue = 0)
        {
            // Parses with the current culture; null, empty or unparsable text gives defaultValue.
            // Example: "abc" with the default of 0 gives 0, and "12.5" gives 12.5 where the
            // decimal separator is a period.
            decimal result = defaultValue;
            result = decimal.TryParse(stringValue, out result) ? result : defaultValue;
            return result;
        }

        public static string AvoidEmptyOrNullString(string inputString)
        {
            // Null or empty becomes a single space; whitespace-only strings pass through
            // unchanged.
            inputString = string.IsNullOrEmpty(inputString) ? " " : inputString;
            return inputString;
        }

        public static IDbConnection MakeConnection(string dbName, string wgName, string user, string pass)
        {
            // Both files must exist before the provider is asked to open them. The plain Exception
            // carries the missing path after a newline.
            if (!File.Exists(dbName))
                throw new Exception("Database file does not exist.\n" + dbName);
            if (!File.Exists(wgName))
                throw new Exception("System file does not exist.\n" + wgName);

            IDbConnection cnn = CreateAccessConnection(dbName, wgName, user, pass);
            cnn.Open();
            return cnn;
        }

        public static IDbConnection MakeConnection(string OpenDatabaseName)
        {
            // Open the database            
            IDbConnection cnn = new OleDbConnection();
            // The name is given without extension. For example, "Sales" opens Sales.accdb in the
            // folder that |DataDirectory| resolves to, using the ACE provider rather than Jet.
            cnn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|\\" + OpenDatabaseName + ".accdb;";
            cnn.Open();
            return cnn;
        }

        public static OleDbConnection SetDBInfo(DataBaseInfo dbInfo)
        {
            // Same checks as MakeConnection. The cast holds because CreateAccessConnection builds
            // an OleDbConnection on this path.
            if (!File.Exists(dbInfo.DBNameLoc))
                throw new Exception("Database file does not exist.\n" + dbInfo.DBNameLoc);
            if (!File.Exists(dbInfo.WGNameLoc))
                throw new Exception("System file does not exist.\n" + dbInfo.WGNameLoc);

            var ConnTemp1 = CreateAccessConnection(dbInfo);
            ConnTemp1.Open();
            return (OleDbConnection)ConnTemp1;
        }

        public static OleDbConnection SetDBInfo(string dbName, string wgName, string userId, string pass)
        {
            // Path-based twin of the overload above, returning the opened connection.
            if (!File.Exists(dbName))
                throw new Exception("Database file does not exist.\n" + dbName);
            if (!File.Exists(wgName))
                throw new Exception("System file does not exist.\n" + wgName);

            var ConnTemp1 = CreateAccessConnection(dbName, wgName, userId, pass);
            ConnTemp1.Open();
            return (OleDbConnection)ConnTemp1;
        }

        public static int GetIntegerField(IDataRecord dr, String field)
        {
            // DBNull maps to 0. GetOrdinal throws when the field is absent, and GetInt32 expects
            // an integer column, so a different stored type can throw instead of converting.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return 0;
            }
            else
            {
                return dr.GetInt32(dr.GetOrdinal(field));
            }

        }

        public static decimal GetDecimalField(IDataRecord dr, String field)
        {
            // DBNull becomes 0m, so a NULL amount and a zero amount read the same.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return 0m;
            }
            else
            {
                return dr.GetDecimal(dr.GetOrdinal(field));
            }
        }

        public static string GetStringField(IDataRecord dr, String field)
        {
            // DBNull becomes an empty string, so NULL and empty text cannot be told apart.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return String.Empty;
            }
            else
            {
                return dr.GetString(dr.GetOrdinal(field));
            }
        }


        public static double GetDoubleField(IDataRecord dr, String field)
        {
            // DBNull becomes NaN. Test the result with double.IsNaN, because NaN never compares
            // equal, not even to itself.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return Double.NaN;
            }
            else
            {
                return dr.GetDouble(dr.GetOrdinal(field));
            }
        }


        public static Single GetSingleField(IDataRecord dr, String field)
        {
            // DBNull becomes float.NaN; check the result with float.IsNaN.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return float.NaN;
            }
            else
            {
                return dr.GetFloat(dr.GetOrdinal(field));
            }
        }

        public static bool GetBooleanField(IDataRecord dr, String field)
        {
            // DBNull reads as false.
            if (dr.IsDBNull(dr.GetOrdinal(field)))
            {
                return false;
            }
            else
            {
                return dr.GetBoolean(dr.GetOrdinal(field));
            }
        }

        public static object GetValueField(IDataRecord dr, String field)
        {
            // Returns null for DBNull and also for any error, such as a missing field, so a null
            // result alone does not tell the two apart.
            try
            {
                if (dr.IsDBNull(dr.GetOrdinal(field)))
                {
                    return null;
                }
                else
                {
                    return dr.GetValue(dr.GetOrdinal(field));
                }
            }
            catch
            {
                return null;
            }
        }

        public static IDataReader RemoveReader(IDataReader r)
        {
            // Closes the reader if it is still open, disposes it and returns null. Callers assign
            // the result back, as in r = RemoveReader(r), because clearing the parameter does not
            // touch their own variable.
            if (r != null)
            {
                if (!r.IsClosed)
                {
                    r.Close();
                }
                r.Dispose();
                r = null;
            }
            return r;
        }

        public static IDbCommand RemoveCommand(IDbCommand cm)
        {
            // Same pattern for commands: cm = RemoveCommand(cm).
            if (cm != null)
            {
                cm.Dispose();
                cm = null;
            }
            return cm;
        }

        public static string GetTableAsString(string tableName, IDbConnection cn)
        {

            StringBuilder sb = new StringBuilder();
            // The table name is bracket-quoted with any ] doubled, so A]B becomes [A]]B]; a null
            // name gives [].
            var dt = CreateDataTable(@"SELECT * FROM [" + (tableName ?? String.Empty).Replace("]", "]]") + "]", cn);

            // Header line: each column name followed by a comma, the last one included.
            foreach (DataColumn dc in dt.Columns)
            {
                sb.Append(dc.ColumnName + ",");
            }
            sb.Append("\r\n");

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each value is wrapped in double quotes and followed by a comma. Quotes
                    // inside values are written unchanged, and DBNull prints as "". Example:
                    // columns ID and Name with one row 1, A give the lines ID,Name, and "1","A",.
                    sb.Append("\"" + dr[i].ToString() + "\",");
                }
                sb.Append("\r\n");
            }

            return sb.ToString();

        }


        public static List<String> GetSqlTables(IDbConnection cn)
        {
            // information_schema.tables lists views as well as base tables, so both appear. The
            // names are sorted with the default culture-aware string comparer.
            DataTable dtSchema = CreateDataTable("SELECT * FROM information_schema.tables", cn);

            List<string> tables = dtSchema.Rows.Cast<DataRow>()
                        .Select(dr => dr["TABLE_NAME"].ToString()).ToList();
            tables.Sort();
            return tables;
        }


        public static bool CheckColumnExistence(DataTable dt, params string[] columns)
        {
            // True when at least one of the names is a column of dt, not all of them. Columns {A}
            // checked against A and B give true; an empty name list gives false.
            return columns.Where(column => dt.Columns.Contains(column)).Any();
        }


        public static string GetGeneratedQuery(IDbCommand dbCommand)
        {
            // Inlines the command's parameters with NaN kept as NaN, then replaces CRLF with
            // spaces. A collection that is not a SqlParameterCollection is cast to
            // OleDbParameterCollection.
            if (dbCommand.Parameters is SqlParameterCollection)
            {
                return SubstituteParameters(dbCommand.CommandText,
                    ((SqlParameterCollection)dbCommand.Parameters).Cast<SqlParameter>(), false).Replace("\r\n", " ");
            }
            else
            {
                return SubstituteParameters(dbCommand.CommandText,
                    ((OleDbParameterCollection)dbCommand.Parameters).Cast<OleDbParameter>(), false).Replace("\r\n", " ");
            }
        }

        private static string ConvertSingleToDoubleSingleQuote(string paraValueString)
        {
            // Wraps the text in single quotes and doubles any embedded ones: it's becomes 'it''s'.
            return "'" + paraValueString.Replace("'", "''") + "'";
        }

        public static string GetGeneratedQuery(string sql, List<OleDbParameter> oleDbParameters)
        {
            // The list overloads write NaN as 0 and leave line breaks as they are.
            return SubstituteParameters(sql, oleDbParameters, true);
        }


        public static string GetGeneratedQuery(string sql, List<SqlParameter> sqlParameters)
        {
            return SubstituteParameters(sql, sqlParameters, true);
            
        }

        private static string SubstituteParameters(string sql, IEnumerable<IDataParameter> parameters, bool zeroForNaN)
        {
            // Parameters without a name are ignored. With none left, the SQL is returned
            // unchanged, so positional ? placeholders are never filled in here.
            var list = parameters.Where(p => !String.IsNullOrEmpty(p.ParameterName)).ToList();
            if (list.Count == 0)
            {
                return sql;
            }

            // Builds one alternation of named groups p0, p1 and so on, in list order. A name
            // containing @ matches as @ plus the bare name with word boundaries, so @Id does not
            // match inside @IdType. A name without @ matches as a whole word anywhere, including
            // inside string literals and column names.
            var pattern = String.Join("|", list.Select((p, i) => String.Format("(?<p{0}>{1})", i,
                p.ParameterName.Contains("@") ?
                    String.Format(@"@\b{0}\b", Regex.Escape(p.ParameterName.Replace("@", String.Empty))) :
                    String.Format(@"\b{0}\b", Regex.Escape(p.ParameterName)))));

            // A single Regex.Replace pass means inserted values are never scanned again, so a
            // value holding the text @B stays literal. When two parameters share a name, the
            // earlier one in the list wins.
            return Regex.Replace(sql, pattern, match =>
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (match.Groups["p" + i].Success)
                    {
                        return ToSqlLiteral(list[i], zeroForNaN);
                    }
                }
                return match.Value;
            });
        }

        private static string ToSqlLiteral(IDataParameter parameter, bool zeroForNaN)
        {
            // Textual types (strings, dates, times and XML) are quoted using the value's ToString,
            // with DBNull written as null. For other types, DBNull is written as 0, and NaN as 0
            // when zeroForNaN is set. Numbers and booleans use the invariant culture, so 3.5 stays
            // 3.5 under a comma-decimal culture and true becomes True. Anything else, such as a
            // Guid, is quoted.
            var dbType = parameter.DbType;
            bool textual = dbType == DbType.AnsiString || dbType == DbType.String || dbType == DbType.Date || dbType == DbType.DateTime || dbType == DbType.DateTime2 || dbType == DbType.StringFixedLength || dbType == DbType.Time || dbType == DbType.Xml;
            if (!textual)
            {
                if (parameter.Value == DBNull.Value || (zeroForNaN && IsNaN(parameter.Value)))
                {
                    return "0";
                }
                return IsPlainNumber(parameter.Value) ? Convert.ToString(parameter.Value, CultureInfo.InvariantCulture) : ConvertSingleToDoubleSingleQuote(parameter.Value.ToString());
            }
            return parameter.Value != DBNull.Value ? ConvertSingleToDoubleSingleQuote(parameter.Value.ToString()) : "null";
        }

        private static bool IsPlainNumber(object value)
        {
            // The TypeCode values from SByte to Decimal cover every integer and floating type,
            // leaving out Char, DateTime and String; Boolean is added explicitly.
            var code = Convert.GetTypeCode(value);
            return code == TypeCode.Boolean || (code >= TypeCode.SByte && code <= TypeCode.Decimal);
        }

        private static bool IsNaN(object obj)
        {
            // Only a boxed float or double can be NaN; every other value, decimal included,
            // reports false.
            if (obj is float)
            {
                return Single.IsNaN((float)obj);
            }
            else if (obj is double)
            {
                return Double.IsNaN((double)obj);
            }
            return false;
        }

        private static string ReplaceAccurate(string value, String finding, string replacing, RegexOptions regexOptions = RegexOptions.None)
        {
            // Uses the same word-boundary rule as SubstituteParameters. Matches are first replaced
            // by a marker and the marker then by the replacement through a plain string replace,
            // so $ sequences in replacing are not read as regex substitutions.
            var pattern = finding.Contains("@") ?
                String.Format(@"@\b{0}\b", finding.Replace("@", String.Empty)) :
                String.Format(@"\b{0}\b", finding);

            value = Regex.Replace(value, pattern, "XXXXXX", regexOptions);

            value = value.Replace("XXXXXX", replacing);

            return value;
        }

        public static DataTable ReadSqliteData(string query, string connString = null)
        {
            // Creates a SqliteService for the connection string, null included, returns its
            // ReadData result and disposes the service afterwards.
            using (var service = new SqliteService(connString))
            {
                return service.ReadData(query);
            }
        }

        public static List<OleDbParameter> GetFailedUpdateParameters(string updatingQuery, List<OleDbParameter> paras, QuanotoDbConnection cnn)
        {
            // Finds which parameters of an UPDATE fail with a data type mismatch by running each
            // SET assignment alone inside a transaction that is rolled back at the end. The i-th
            // comma-separated assignment is paired with paras[i], so the parameter list must
            // follow the SET order, with the WHERE parameters after it.
            var badParas = new List<OleDbParameter>();
            // Splits on SET in three casings and at any occurrence, including inside a name such
            // as Offset, so such a name shifts the pieces.
            string[] pieces = updatingQuery.Split(new string[] { "set", "Set", "SET" }, StringSplitOptions.RemoveEmptyEntries);
            string updateStatement = pieces.ValueAt(0) + " set ";
            string[] criteria = pieces.ValueAt(1).Split(new string[] { "where", "Where", "WHERE" }, StringSplitOptions.RemoveEmptyEntries);
            var huddles = criteria.ValueAt(0);
            // The WHERE clause is rebuilt only when exactly one WHERE split point was found;
            // otherwise each assignment runs without a WHERE clause.
            var whereStatement = criteria.Count() == 2 ? " where " + criteria.ValueAt(1) : "";
            cnn.BeginTransaction();
            var huddleList = huddles.Split(',').Select((x, i) => new { x, i }).ToList();
            huddleList.ForEach(xi =>
            {
                try
                {
                    var paraList = new List<OleDbParameter> { paras[xi.i] };
                    // A parameter is added when its name occurs anywhere in the WHERE text. A null
                    // name becomes the empty string, which every string contains, so unnamed
                    // parameters are always added.
                    paraList.Add(paras.Where(p => whereStatement.Contains(p.ParameterName ?? "")).ToList());
                    var result = cnn.ExecuteNonQuery(updateStatement + " " + xi.x + " " + whereStatement, paraList);

                }
                catch (Exception ex)
                {
                    // Only data type mismatch errors mark the parameter. Other failures are
                    // ignored, including an assignment with no matching paras index.
                    if (ex.Message.Contains("Data type mismatch"))
                    {
                        badParas.Add(paras[xi.i]);
                    }
                }
            });
            // Rolling back undoes every test update, whether it succeeded or not.
            cnn.RollbackTransaction();
            return badParas;
        }
    }
}
