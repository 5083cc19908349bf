/*
 * Wraps a provider command and forwards every IDbCommand member to it, while carrying the
 * connection kind it was built for. Only the Connection setter changes what passes through: a
 * wrapped connection is unwrapped before it reaches the provider. The rest hands values and calls
 * straight to the wrapped command, so null, failure and range handling are the provider's own.
 */
using System.Data;

namespace QUANOTO.Connection
{
    /// <summary>
    /// A provider command that remembers which kind of connection made it, so a failed command can
    /// be rebuilt on a fresh connection of the same kind and its parameters read with the matching
    /// provider type.
    /// </summary>
    public class QuanotoCommand : IDbCommand
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so the wrapper stays bound to this one
        /// provider command.
        /// </summary>
        private readonly IDbCommand _idbCommand;

        public QuanotoCommand(IDbCommand idbCommand, ConnectionType cnType)
        {
            // Not checked for null, so a null command throws on the first member used.
            _idbCommand = idbCommand;
            AaaonConnectionType = cnType;
        }

        /// <summary>
        /// Settable after construction, so the kind can change without the wrapped command
        /// changing.
        /// </summary>
        public ConnectionType AaaonConnectionType { get; set; }

        public IDbCommand UnderflyingDbCommand
        {
            get { return _idbCommand; }
        }

        /// <summary>
        /// A QuanotoDbConnection is unwrapped, since the provider command only takes its own
        /// connection type.
        /// </summary>
        public IDbConnection Connection
        {
            // Returns the provider's own connection. After a QuanotoDbConnection is set, reading
            // this back gives the unwrapped connection, not the wrapper.
            get { return _idbCommand.Connection; }
            set { _idbCommand.Connection = value is QuanotoDbConnection cnn ? cnn.UnderflyingDbConnection : value; }
        }

        public string CommandText
        {
            get { return _idbCommand.CommandText; }
            set { _idbCommand.CommandText = value; }
        }

        public int CommandTimeout
        {
            get { return _idbCommand.CommandTimeout; }
            set { _idbCommand.CommandTimeout = value; }
        }

        public CommandType CommandType
        {
            get { return _idbCommand.CommandType; }
            set { _idbCommand.CommandType = value; }
        }

        public IDataParameterCollection Parameters
        {
            get { return _idbCommand.Parameters; }
        }

        public IDbTransaction Transaction
        {
            get { return _idbCommand.Transaction; }
            // No unwrapping happens here, unlike Connection, so the value must already be one the
            // provider command accepts.
            set { _idbCommand.Transaction = value; }
        }

        public UpdateRowSource UpdatedRowSource
        {
            get { return _idbCommand.UpdatedRowSource; }
            set { _idbCommand.UpdatedRowSource = value; }
        }

        public void Cancel()
        {
            _idbCommand.Cancel();
        }

        public IDbDataParameter CreateParameter()
        {
            return _idbCommand.CreateParameter();
        }

        public int ExecuteNonQuery()
        {
            return _idbCommand.ExecuteNonQuery();
        }

        public IDataReader ExecuteReader()
        {
            return _idbCommand.ExecuteReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return _idbCommand.ExecuteReader(behavior);
        }

        public object ExecuteScalar()
        {
            return _idbCommand.ExecuteScalar();
        }

        public void Prepare()
        {
            _idbCommand.Prepare();
        }

        /// <summary>
        /// Disposes only the wrapped command. The connection it uses is not disposed here.
        /// </summary>
        public void Dispose()
        {
            _idbCommand.Dispose();
        }
    }
}
