using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data
{
    /// <summary>
    /// A database connection whose connection string comes from the current (by default the setup
    /// parameters')
    /// <see cref="ConnectionStringRuleBase"/> (by <see cref="ConnectionType"/>), optionally pointed at another
    /// server or database. The connection itself is created on first use and opened by <see cref="Open"/>.
    /// </summary>
    public class ConnectBase : IDisposable
    {
        private static readonly Regex GoSeparator = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static ConnectionStringRuleBase _connectionStringRule = new SetupParametersConnectionStringRule();
        private static readonly List<IConnectBaseListener> SqlConnectionTracers = new List<IConnectBaseListener>();
        private static int _lastTraceId;
        private IConnectBaseListener[] _startedTraces;
        private readonly string _dataSource;
        private readonly string _baseName;
        private readonly string _loginName;
        private readonly string _passWord;
        private readonly string _connectionString;

        /// <summary>
        /// The connection, created on first use by <see cref="CreateNewConnection"/>.
        /// </summary>
        protected DbConnection _connection;

        /// <summary>
        /// Initializes a connection to the application database.
        /// </summary>
        public ConnectBase()
            : this(ConnectionType.Default)
        {
        }

        /// <summary>
        /// Initializes a connection of the given type.
        /// </summary>
        public ConnectBase(ConnectionType connectionType)
            : this(null, null, null, null, connectionType)
        {
        }

        /// <summary>
        /// Initializes a connection of the given type on the given connection string.
        /// </summary>
        public ConnectBase(ConnectionType connectionType, string connectionString)
        {
            ConnectionType = connectionType;
            _connectionString = connectionString;
        }

        /// <summary>
        /// Initializes a connection to another database of the default server.
        /// </summary>
        public ConnectBase(string baseName)
            : this(baseName, ConnectionType.Default)
        {
        }

        /// <summary>
        /// Initializes a connection of the given type to another database of its server.
        /// </summary>
        public ConnectBase(string baseName, ConnectionType connectionType)
            : this(null, baseName, connectionType)
        {
        }

        /// <summary>
        /// Initializes a connection of the given type to a database of a server (null keeps the rule's).
        /// </summary>
        public ConnectBase(string dataSource, string baseName, ConnectionType connectionType)
            : this(dataSource, baseName, null, null, connectionType)
        {
        }

        /// <summary>
        /// Initializes a connection of the given type to a database of a server, with a SQL login when one
        /// is given (empty values keep the rule's).
        /// </summary>
        public ConnectBase(string dataSource, string baseName, string loginName, string passWord, ConnectionType connectionType)
        {
            ConnectionType = connectionType;
            _dataSource = dataSource;
            _baseName = baseName;
            _loginName = loginName;
            _passWord = passWord;
        }

        /// <summary>
        /// Initializes a connection on a full connection string (the second argument only tells this
        /// constructor from the one taking a base name).
        /// </summary>
        public ConnectBase(string connectionString, object dummy)
            : this(ConnectionType.Default, connectionString)
        {
        }

        /// <summary>
        /// Gets or sets the rule giving the connection strings: the one of the innermost
        /// <see cref="ConnectionStringRuleContext"/> of this thread, else the one set for the application.
        /// </summary>
        public static ConnectionStringRuleBase ConnectionStringRule
        {
            get { return ConnectionStringRuleContext.Current ?? _connectionStringRule; }
            set { _connectionStringRule = value; }
        }

        /// <summary>
        /// Replaces the rule set for the application.
        /// </summary>
        public static void ChangeConnectionStringRule(ConnectionStringRuleBase rule)
        {
            _connectionStringRule = rule;
        }

        /// <summary>
        /// Sets one connection string for every connection of the application.
        /// </summary>
        public static string DBConnectionString
        {
            set { _connectionStringRule = new SettableConnectionStringRule(value); }
        }

        /// <summary>
        /// Creates a connection to the application database.
        /// </summary>
        public static ConnectBase Create()
        {
            return new ConnectBase();
        }

        /// <summary>
        /// Gets the type of the connection.
        /// </summary>
        public ConnectionType ConnectionType { get; private set; }

        /// <summary>
        /// Gets or sets the rule of this connection only, used instead of <see cref="ConnectionStringRule"/>.
        /// </summary>
        protected ConnectionStringRuleBase LocalConnectionStringRule { get; set; }

        /// <summary>
        /// Gets the connection string: the one given, else the rule's for the type, pointed at the server,
        /// database and login given.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                string connectionString = _connectionString;
                if (connectionString == null)
                {
                    ConnectionStringRuleBase rule = LocalConnectionStringRule ?? ConnectionStringRule;
                    if (rule == null)
                    {
                        throw new InvalidOperationException("No connection string rule is set (ConnectBase.ConnectionStringRule).");
                    }
                    var builder = new SqlConnectionStringBuilder(rule.GetConnectionString(ConnectionType) ?? string.Empty);
                    if (!string.IsNullOrEmpty(_dataSource))
                    {
                        builder.DataSource = _dataSource;
                    }
                    if (!string.IsNullOrEmpty(_baseName))
                    {
                        builder.InitialCatalog = _baseName;
                    }
                    if (!string.IsNullOrEmpty(_loginName))
                    {
                        builder.IntegratedSecurity = false;
                        builder.UserID = _loginName;
                        builder.Password = _passWord ?? string.Empty;
                    }
                    connectionString = builder.ConnectionString;
                }
                if (ConnectionType == ConnectionType.Unpooled && !string.IsNullOrEmpty(connectionString))
                {
                    connectionString = new SqlConnectionStringBuilder(connectionString) { Pooling = false }.ConnectionString;
                }
                return connectionString;
            }
        }

        /// <summary>
        /// Gets the connection (created on first use, not opened).
        /// </summary>
        public DbConnection CurrentConnection
        {
            get { return _connection ?? (_connection = CreateNewConnection()); }
        }

        /// <summary>
        /// Gets the name of the database the connection is on.
        /// </summary>
        public string CurrentDatabase
        {
            get
            {
                return _connection != null && _connection.State == ConnectionState.Open
                    ? _connection.Database
                    : new SqlConnectionStringBuilder(ConnectionString).InitialCatalog;
            }
        }

        /// <summary>
        /// Gets the server the connection is on.
        /// </summary>
        public string DataSource
        {
            get { return new SqlConnectionStringBuilder(ConnectionString).DataSource; }
        }

        /// <summary>
        /// Gets whether the connection is open.
        /// </summary>
        public bool IsOpen
        {
            get { return _connection != null && _connection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// Opens the connection when it is not open yet.
        /// </summary>
        public void Open()
        {
            if (!IsOpen)
            {
                CurrentConnection.Open();
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Close()
        {
            if (_connection != null)
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// Creates a command on the connection, opening it if needed.
        /// </summary>
        public DbCommand CreateSqlCommand(string commandText)
        {
            DbCommand command = CreateCommand();
            command.CommandText = commandText;
            return command;
        }

        /// <summary>
        /// Creates a command on the connection, opening it if needed.
        /// </summary>
        public DbCommand CreateCommand()
        {
            Open();
            return CurrentConnection.CreateCommand();
        }

        /// <summary>
        /// Runs a SQL script read from <paramref name="script"/>, batch by batch (batches are separated by
        /// GO lines), each with a copy of the parameters.
        /// </summary>
        public void ExecuteScriptStream(TextReader script, params SqlParameter[] parameters)
        {
            ExecuteScriptStream(script, null, parameters);
        }

        /// <summary>
        /// Runs a SQL script as <see cref="ExecuteScriptStream(TextReader, SqlParameter[])"/>, each batch given
        /// <paramref name="timeout"/> seconds when it is set (0: no limit).
        /// </summary>
        public void ExecuteScriptStream(TextReader script, int? timeout, SqlParameter[] parameters)
        {
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }
            foreach (string batch in GoSeparator.Split(script.ReadToEnd()))
            {
                if (string.IsNullOrWhiteSpace(batch))
                {
                    continue;
                }
                using (DbCommand command = CreateSqlCommand(batch))
                {
                    if (timeout.HasValue)
                    {
                        command.CommandTimeout = timeout.Value;
                    }
                    if (parameters != null)
                    {
                        foreach (SqlParameter parameter in parameters)
                        {
                            command.Parameters.Add(((ICloneable)parameter).Clone());
                        }
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Empties the connection pool of this connection string.
        /// </summary>
        public void ClearPool()
        {
            var sqlConnection = CurrentConnection as SqlConnection;
            if (sqlConnection != null)
            {
                SqlConnection.ClearPool(sqlConnection);
            }
        }

        /// <summary>
        /// Closes and releases the connection.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates a new connection on <see cref="ConnectionString"/> through the data access provider;
        /// the registered tracers are told when it opens and closes.
        /// </summary>
        protected DbConnection CreateNewConnection()
        {
            var connection = (DbConnection)DataAccessProvider.Factory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            connection.StateChange += OnConnectionStateChange;
            return connection;
        }

        /// <summary>
        /// Registers a tracer of the connections opened from now on (once).
        /// </summary>
        public static void RegisterSqlConnectionTracer(IConnectBaseListener tracer)
        {
            if (tracer == null)
            {
                throw new ArgumentNullException("tracer");
            }
            lock (SqlConnectionTracers)
            {
                if (!SqlConnectionTracers.Contains(tracer))
                {
                    SqlConnectionTracers.Add(tracer);
                }
            }
        }

        private void OnConnectionStateChange(object sender, StateChangeEventArgs e)
        {
            if (e.CurrentState == ConnectionState.Open)
            {
                StartTraces((DbConnection)sender);
            }
            else if (e.CurrentState == ConnectionState.Closed)
            {
                StopTraces();
            }
        }

        private void StartTraces(DbConnection connection)
        {
            IConnectBaseListener[] tracers;
            lock (SqlConnectionTracers)
            {
                tracers = SqlConnectionTracers.Where(t => t.HasToTraceConnection(connection)).ToArray();
            }
            if (tracers.Length == 0)
            {
                return;
            }
            int sid;
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT @@SPID";
                sid = Convert.ToInt32(command.ExecuteScalar());
            }
            int traceId = Interlocked.Increment(ref _lastTraceId);
            var connectBase = new WeakReference<ConnectBase>(this);
            foreach (IConnectBaseListener tracer in tracers)
            {
                tracer.OnStartTrace(sid, traceId, connectBase);
            }
            _startedTraces = tracers;
        }

        private void StopTraces()
        {
            IConnectBaseListener[] tracers = _startedTraces;
            _startedTraces = null;
            if (tracers == null)
            {
                return;
            }
            var trace = new SqlTrace();
            foreach (IConnectBaseListener tracer in tracers)
            {
                tracer.OnStopTrace(trace);
            }
        }

        /// <summary>
        /// Releases the connection.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
