/*
 * Keeps one shared database connection per connection type in static fields. CreateConnection
 * builds each one from credentials and file locations, and properties hand it out, reopening,
 * waiting on or rebuilding it under a single lock. SetConnectionGroup sets credentials, disposes
 * the stored connections, builds new ones and tests them. The ResetUnderflyingConnections
 * extensions let commands and connections recover by disposing and recreating the group's
 * connection of their type. SetCredential fills the credentials and workgroup path lazily the
 * first time a blank user name or workgroup is read, and the remaining members turn connection and
 * file checks into status text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using QUANOTO.Setting;
using QUANOTO.Setting.Properties;
using Debug = System.Diagnostics.Debug;

namespace QUANOTO.Connection
{
    public static class ConnectionGroup
    {
        #region Fields
        /// <summary>
        /// Blank until SetCredential runs; the Workgroup getter treats a blank value as unset.
        /// </summary>
        private static string _workgroup;
        private static string _username;

        /// <summary>
        /// Not filled lazily: it stays null until SetCredential runs, directly or through a first
        /// read of a blank Workgroup or UserName, or until it is assigned.
        /// </summary>
        public static string Password;
        #endregion//Fields

        /// <summary>
        /// Each stored connection is reused by its property getter until it is null, Broken or has
        /// a blank connection string, and is then disposed and replaced.
        /// </summary>
        private static QuanotoDbConnection _orderConnection;

        private static QuanotoDbConnection _ecatConnection;

        private static QuanotoDbConnection _newfansConnection;

        private static QuanotoDbConnection _chillerConnection;

        private static QuanotoDbConnection _exportConnection;

        public static string Workgroup
        {
            get
            {
                // Reading a blank workgroup calls SetCredential with no arguments, which also
                // resets UserName and Password to built-in defaults and overwrites any credentials
                // assigned earlier.
                if(string.IsNullOrWhiteSpace(_workgroup))
                    SetCredential();
                return _workgroup;
            }

            set => _workgroup = value;
        }

        static string validStateMessage = "Connection Successful.";
        static string notFoundStateMessage = "File Not Found.";
        static string connectionFailedStateMessage = "Failed to connect to database.";
        /// <summary>
        /// Uses Lock to wait on already running currentConnection so that using statement doesn't defer while the
        /// command is still running
        /// </summary>
        private static readonly object ThisLock = new object();
        public static string UserName
        {
            get
            {
                // Same lazy fill as Workgroup: a blank user name triggers SetCredential(), which
                // replaces Password and Workgroup too.
                if (string.IsNullOrWhiteSpace(_username))
                    SetCredential();

                return _username;
            }
            set => _username = value;
        }
        #region Connections
        public static QuanotoDbConnection OrderConnection
        {
            // The getter passes the field's current value, and the setter stores a connection as
            // given; the next get opens it if Closed or rebuilds it if unusable.
            get => HandledGetConnection(_orderConnection, ConnectionType.Order);
            set => _orderConnection = value;
        }

        public static QuanotoDbConnection EcatConnection
        {
            get => HandledGetConnection(_ecatConnection, ConnectionType.Ecat);
            set => _ecatConnection = value;
        }

        public static QuanotoDbConnection NewfansConnection
        {
            get => HandledGetConnection(_newfansConnection, ConnectionType.NewFan);
            set => _newfansConnection = value;
        }

        public static QuanotoDbConnection Ecat5Connection
        {
            // Reads and replaces the chiller field and uses ConnectionType.Chiller.
            get => HandledGetConnection(_chillerConnection, ConnectionType.Chiller);
            set => _chillerConnection = value;
        }

        public static QuanotoDbConnection ExportConnection
        {
            get => HandledGetConnection(_exportConnection, ConnectionType.Export);
            set => _exportConnection = value;
        }

        /// <summary>
        /// Returns a usable connection for cnnType. A null, Broken or string-less connection is
        /// disposed and rebuilt from default locations, an Open one is returned, and a Closed one
        /// is opened first. Any other state, such as Connecting or Executing, sleeps 500 ms and
        /// rechecks the same instance. The sleep happens inside the lock, so threads asking for any
        /// connection wait too. The rebuild reads the property getter again while ThisLock is held;
        /// C# locks are reentrant on the same thread, so this nested lock does not deadlock.
        /// </summary>
        private static QuanotoDbConnection HandledGetConnection (QuanotoDbConnection cnn,ConnectionType cnnType)
        {
            lock (ThisLock)
            {
                if (cnn == null || cnn.State == ConnectionState.Broken || string.IsNullOrWhiteSpace(cnn.ConnectionString))
                {
                    return (QuanotoDbConnection)ResetUnderflyingConnections(cnnType);
                }

                switch (cnn?.State)
                {
                    case ConnectionState.Open:
                        return cnn;
                    case ConnectionState.Closed:
                        // Nothing here catches a failure from Open, so its exception reaches the
                        // caller.
                        cnn.Open();
                        return cnn;
                    default:
                        Thread.Sleep(500);
                        return HandledGetConnection(cnn,cnnType);
                }
            }
        }
        #endregion//Connections

        #region GUI Helpers

        /// <summary>
        /// Tests the stored field instead of the property, so reading the message never rebuilds
        /// the connection; TestConnection opens a Closed connection and closes it again.
        /// </summary>
        public static string EcatConnectionStateMessage => GetStateValue(_ecatConnection, ConnectionHelper.GetEcat4DataLocation());

        public static string NewFansConnectionStateMessage => GetStateValue(_newfansConnection,ConnectionHelper.GetNewfansDataLocation());

        /// <summary>
        /// Checks for the Ecat 4 executable rather than a database file, while Ecat5LocationValid
        /// checks the chiller database file itself.
        /// </summary>
        public static bool Ecat4LocationValid => File.Exists(ConnectionHelper.GetEcat4Exe());

        public static bool Ecat5LocationValid => File.Exists(ConnectionHelper.GetChillerDataLocation());

        /// <summary>
        /// GetWorkgroupLocation can reset and save the stored Ecat 4 folder when the workgroup file
        /// is missing, so this check may change settings.
        /// </summary>
        public static bool WorkgroupValid => File.Exists(ConnectionHelper.GetWorkgroupLocation());

        public static string WorkgroupStateMessage => WorkgroupValid ? "User Data Valid." : "Could not find user data at given directory.";

        public static string Ecat4StateMessage
        {
            get
            {
                if (Ecat4LocationValid)
                    return "Ecat 4 Location Valid.";
                // When the executable is missing, tells a folder that does not exist apart from an
                // existing folder without the executable.
                return !Directory.Exists(ConnectionHelper.GetEcat4Location()) ? "Given Ecat 4 directory does not exist." : "Ecat 4 .exe does not exist in given directory.";
            }
        }

        #endregion//GUI Helpers

        #region Misc Methods

        #region Initialization
        /// <summary>
        /// Sets all connection types
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="databasePath">The order (job) database; the other databases keep their default locations.</param>
        /// <returns>True if all base connections were successful</returns>
        public static bool SetConnectionGroup(string userName = null, string password = null
            , string databasePath = null)
        {
            // Credentials come first because CreateConnection reads Workgroup, UserName and
            // Password; the old stored connections are disposed before the fields are overwritten.
            SetCredential(userName, password);

            DisposeCurrent();

            // Builds every ConnectionType except NotFound, SqlDb and Export. Only the order
            // connection receives databasePath, and the rest use their default locations; a member
            // outside the listed cases throws.
            Enum.GetValues(typeof(ConnectionType))
                .Cast<ConnectionType>()
                .Where(c => c != ConnectionType.NotFound
                && c != ConnectionType.SqlDb
                && c != ConnectionType.Export).ToList()
                .ForEach(connectionType =>
            {
                switch (connectionType)
                {
                    case ConnectionType.Chiller:
                        _chillerConnection = CreateConnection(connectionType);
                        break;
                    case ConnectionType.Ecat:
                        _ecatConnection = CreateConnection(connectionType);
                        break;
                    case ConnectionType.NewFan:
                        _newfansConnection = CreateConnection(connectionType);
                        break;
                    case ConnectionType.Order:
                        _orderConnection = CreateConnection(connectionType, databasePath);
                        break;
                    case ConnectionType.Export:
                        _exportConnection = CreateConnection(connectionType, databasePath);
                        break;
                    default:
                        throw new Exception($"Connection Type {connectionType} Not Found!");
                }
            });

            // False as soon as one tested connection cannot open.
            return TestConnections();
        }

        /// <summary>
        /// Sets all connection types
        /// </summary>
        /// <returns>True if all base connections were successful</returns>
        public static bool SetConnectionGroup(string wg, string ecat, string order, string newFan,string chillerConnection, string UserName = null, string password = null)
        {
            SetCredential(UserName, password);

            DisposeCurrent();

            // Any path may be null, and CreateConnection then falls back to that type's default
            // location.
            _ecatConnection = CreateConnection(ConnectionType.Ecat, ecat);
            _orderConnection = CreateConnection(ConnectionType.Order, order);
            _newfansConnection = CreateConnection(ConnectionType.NewFan, newFan);
            _chillerConnection = CreateConnection(ConnectionType.Chiller, chillerConnection);
            return TestConnections();
        }
        #endregion//Initialization

        /// <summary>
        /// This attribute lets the catch below also receive corrupted-state exceptions such as
        /// access violations, which .NET Framework otherwise does not deliver to catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static IDbConnection ResetUnderflyingConnections(this IDbCommand command, bool forced = false)
        {
            IDbConnection cnn = command.Connection;
            try
            {
                // Unless forced, the command's own connection is kept when it has a connection
                // string: a Closed one is opened and any other state is returned unchanged.
                // Failures while opening are only written to debug output and fall through to the
                // rebuild below.
                if (!forced && cnn != null && !string.IsNullOrWhiteSpace(cnn.ConnectionString))
                {
                    if (cnn.State == ConnectionState.Closed)
                        cnn.Open();
                    return cnn;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            // Rebuilding disposes the group's stored connection of the command's type, creates a
            // new one from default locations and assigns it to the command. Any other command
            // still using the old instance then holds a disposed connection.
            if (command != null)
            {
                // Assumes every command is a QuanotoCommand; any other IDbCommand throws
                // InvalidCastException here.
                command.Connection = ResetUnderflyingConnections(((QuanotoCommand)command).AaaonConnectionType);
                return command.Connection;
            }

            throw new Exception("Connection not found!!");
        }

        /// <summary>
        /// Unlike the command overload, this calls Open for every state other than Open, not only
        /// Closed; an exception from Open is logged and leads to the rebuild below.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private static IDbConnection ResetUnderflyingConnections(this IDbConnection idbConnection)
        {
            try
            {
                if (idbConnection != null && !string.IsNullOrWhiteSpace(idbConnection.ConnectionString))
                {
                    if (idbConnection.State != ConnectionState.Open)
                        idbConnection.Open();

                    return idbConnection;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            // Only QuanotoDbConnection records its ConnectionType, so any other connection type
            // with no usable string ends in the exception below.
            if (idbConnection is QuanotoDbConnection connection)
            {
                idbConnection = ResetUnderflyingConnections(connection.AaaonConnectionType);
                return idbConnection;
            }

            throw new Exception("Connection not found!!");
        }

        /// <summary>
        /// Disposes the stored connection of this type, recreates it from the default location with
        /// no path override and returns it through the property getter, which opens it. An order
        /// database path passed earlier to SetConnectionGroup or TestConnection is therefore not
        /// kept across a reset. SqlDb and NotFound reach the default case and throw.
        /// </summary>
        private static IDbConnection ResetUnderflyingConnections(ConnectionType connectionType)
        {

            switch (connectionType)
            {
                case ConnectionType.Chiller:
                    DisposeConnection(_chillerConnection);
                    _chillerConnection = CreateConnection(ConnectionType.Chiller);
                    return Ecat5Connection;
                case ConnectionType.Ecat:
                    DisposeConnection(_ecatConnection);
                    _ecatConnection = CreateConnection(ConnectionType.Ecat);
                    return EcatConnection;
                case ConnectionType.NewFan:
                    DisposeConnection(_newfansConnection);
                    _newfansConnection = CreateConnection(ConnectionType.NewFan);
                    return NewfansConnection;
                case ConnectionType.Order:
                    DisposeConnection(_orderConnection);
                    _orderConnection = CreateConnection(ConnectionType.Order);
                    return OrderConnection;
                case ConnectionType.Export:
                    DisposeConnection(_exportConnection);
                    _exportConnection = CreateConnection(ConnectionType.Export);
                    return ExportConnection;
                default:
                    throw new Exception($"Connection Type {connectionType} Not Found!");
            }
        }

        #region Testing
        public static bool TestConnections()
        {
            // Any stops at the first failure, so later types are not tried. Export is left out, so
            // an unreachable export database never makes this false.
            var connectionNotValid = Enum.GetValues(typeof(ConnectionType))
                                         .Cast<ConnectionType>()
                                         .Where(c => c != ConnectionType.NotFound
                                                  && c != ConnectionType.SqlDb
                                                  && c != ConnectionType.Export)
                                         .ToList()
                                         .Any(connType => !TestConnection(connType));

            return !connectionNotValid;
        }

        /// <summary>
        /// Any state other than Closed counts as success without opening, Broken included. A Closed
        /// connection is opened and closed again, so success leaves it Closed, and any exception
        /// gives false.
        /// </summary>
        public static bool TestConnection(IDbConnection cn) 
        {
            if (cn == null)
                return false;

            if (cn.State != ConnectionState.Closed)
                return true;

            try
            {
                cn.Open();
                cn.Close();
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

        public static bool TestConnection(ConnectionType connType,string databasePath = null)
        {
            // Export, SqlDb and any other type give false. A non-blank databasePath replaces the
            // stored connection before the test, and the replacement stays even when the test
            // fails.
            switch (connType)
            {
                case ConnectionType.Order:
                    // A non-blank path disposes the stored connection and rebuilds it against
                    // that path.
                    if (!string.IsNullOrWhiteSpace(databasePath))
                    {
                        DisposeConnection(_orderConnection);
                        _orderConnection = CreateConnection(ConnectionType.Order, databasePath);
                    }

                    return TestConnection(_orderConnection);
                case ConnectionType.Ecat:
                    if (!string.IsNullOrWhiteSpace(databasePath))
                    {
                        DisposeConnection(_ecatConnection);
                        _ecatConnection = CreateConnection(ConnectionType.Ecat, databasePath);
                    }

                    return TestConnection(_ecatConnection);
                case ConnectionType.NewFan:
                    if (!string.IsNullOrWhiteSpace(databasePath))
                    {
                        DisposeConnection(_newfansConnection);
                        _newfansConnection = CreateConnection(ConnectionType.NewFan, databasePath);
                    }

                    return TestConnection(_newfansConnection);
                case ConnectionType.Chiller:
                    if (!string.IsNullOrWhiteSpace(databasePath))
                    {
                        DisposeConnection(_chillerConnection);
                        _chillerConnection = CreateConnection(ConnectionType.Chiller, databasePath);
                    }
                    return TestConnection(_chillerConnection);
                default:
                    return false;
            }
        }
        #endregion//Testing
        #region Dispose
        /// <summary>
        /// Covers the order, Ecat, NewFan and chiller fields, which keep pointing at the disposed
        /// objects until they are reassigned.
        /// </summary>
        private static void DisposeCurrent()
        {
            DisposeConnection(_orderConnection);
            DisposeConnection(_ecatConnection);
            DisposeConnection(_newfansConnection);
            DisposeConnection(_chillerConnection);
        }

        /// <summary>
        /// Close errors are written to the console and swallowed; the finally block disposes the
        /// connection whether or not Close succeeded.
        /// </summary>
        private static void DisposeConnection(IDbConnection cn)
        {
            if (cn == null)
                return;

            try
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                cn.Dispose();
            }
        }
        #endregion//Dispose
        private static string GetStateValue(IDbConnection cn, string dbLocation)
        {
            // Takes the first match: a passing test gives the valid text, a missing file at
            // dbLocation gives the not-found text, and an existing file that still fails gives the
            // failed text. For example, a Closed connection whose database file was deleted fails
            // to open, and the absent file then yields File Not Found.
            return TestConnection(cn) ? validStateMessage : !File.Exists(dbLocation) ? notFoundStateMessage : connectionFailedStateMessage;
        }

        public static void SetCredential(string username = null, string password = null)
        {
            // Null arguments fall back to built-in default credentials, so a call with none resets
            // both; the workgroup path is looked up again on each call.
            UserName = username ?? "aaonadmin";
            Password = password ?? "PASSWORD_PLACEHOLDER";

            Workgroup = ConnectionHelper.GetWorkgroupLocation();
        }


        /// <summary>
        /// A null databasePath means the type's default file. The five file-based types pass the
        /// current Workgroup, UserName and Password, whose getters may first call SetCredential,
        /// while SqlDb passes only the path, even when it is null.
        /// </summary>
        public static QuanotoDbConnection CreateConnection(ConnectionType connectionType, string databasePath = null)
        {
            switch (connectionType)
            {
                case ConnectionType.Chiller:
                    return DataServices.InitializeConnection(databasePath ?? ConnectionHelper.GetChillerDataLocation(),
                            Workgroup, UserName, Password, ConnectionType.Chiller);
                case ConnectionType.Ecat:
                    return DataServices.InitializeConnection(databasePath ?? ConnectionHelper.GetEcat4DataLocation()
                            , Workgroup, UserName, Password, ConnectionType.Ecat);
                case ConnectionType.NewFan:
                    return DataServices.InitializeConnection(databasePath ?? ConnectionHelper.GetNewfansDataLocation()
                            , Workgroup, UserName, Password, ConnectionType.NewFan);
                case ConnectionType.Order:
                    return DataServices.InitializeConnection(databasePath ?? SettingHelper.GetJobDataBase()
                            , Workgroup, UserName, Password, ConnectionType.Order);
                case ConnectionType.Export:
                    return DataServices.InitializeConnection(databasePath ?? ConnectionHelper.GetExportDataLocation()
                            , Workgroup, UserName, Password, ConnectionType.Export);
                case ConnectionType.SqlDb:
                    return DataServices.InitializeConnection(databasePath, ConnectionType.SqlDb);
                default:
                    throw new Exception($"Connection Type {connectionType} Not Found!");
            }
        }

        /// <summary>
        /// Unlike CreateConnection, this always uses default locations, has no Order or SqlDb case
        /// and stores nothing in a field, so disposing the returned connection is up to the caller.
        /// </summary>
        public static IDbConnection CreateNewConnection(ConnectionType connectionType)
        {
            switch (connectionType)
            {
                case ConnectionType.Chiller:
                    return DataServices.InitializeConnection(ConnectionHelper.GetChillerDataLocation(),
                        Workgroup, UserName, Password, ConnectionType.Chiller);
                case ConnectionType.Ecat:
                    return DataServices.InitializeConnection(ConnectionHelper.GetEcat4DataLocation()
                        , Workgroup, UserName, Password, ConnectionType.Ecat);
                case ConnectionType.NewFan:
                    return DataServices.InitializeConnection(ConnectionHelper.GetNewfansDataLocation()
                        , Workgroup, UserName, Password, ConnectionType.NewFan);
                case ConnectionType.Export:
                    return DataServices.InitializeConnection(ConnectionHelper.GetExportDataLocation()
                        , Workgroup, UserName, Password, ConnectionType.Export);
                default:
                    throw new Exception($"Connection Type {connectionType} Not Found!");
            }
        }
        #endregion//Misc Methods
    }
}
