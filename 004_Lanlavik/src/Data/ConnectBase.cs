using System;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data
{
    /// <summary>
    /// A database connection whose connection string comes from the current
    /// <see cref="ConnectionStringRuleBase"/> (by <see cref="ConnectionType"/>), optionally pointed at another
    /// server or database. The connection itself is created on first use and opened by <see cref="Open"/>.
    /// </summary>
    public class ConnectBase : IDisposable
    {
        private static ConnectionStringRuleBase _connectionStringRule;
        private readonly string _connectionString;
        private SqlConnection _connection;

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
            : this(connectionType, GetRuleConnectionString(connectionType))
        {
        }

        /// <summary>
        /// Initializes a connection of the given type on the given connection string.
        /// </summary>
        public ConnectBase(ConnectionType connectionType, string connectionString)
        {
            ConnectionType = connectionType;
            _connectionString = ApplyType(connectionType, connectionString);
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
            var builder = new SqlConnectionStringBuilder(GetRuleConnectionString(connectionType) ?? string.Empty);
            if (!string.IsNullOrEmpty(dataSource))
            {
                builder.DataSource = dataSource;
            }
            if (!string.IsNullOrEmpty(baseName))
            {
                builder.InitialCatalog = baseName;
            }
            if (!string.IsNullOrEmpty(loginName))
            {
                builder.IntegratedSecurity = false;
                builder.UserID = loginName;
                builder.Password = passWord ?? string.Empty;
            }
            _connectionString = ApplyType(connectionType, builder.ConnectionString);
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
        /// Gets the connection string.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        /// <summary>
        /// Gets the connection (created on first use, not opened).
        /// </summary>
        public SqlConnection CurrentConnection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = (SqlConnection)DataAccessProvider.Factory.CreateConnection();
                    _connection.ConnectionString = _connectionString;
                }
                return _connection;
            }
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
                    : new SqlConnectionStringBuilder(_connectionString).InitialCatalog;
            }
        }

        /// <summary>
        /// Gets the server the connection is on.
        /// </summary>
        public string DataSource
        {
            get { return new SqlConnectionStringBuilder(_connectionString).DataSource; }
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
        public SqlCommand CreateSqlCommand(string commandText)
        {
            Open();
            SqlCommand command = CurrentConnection.CreateCommand();
            command.CommandText = commandText;
            return command;
        }

        /// <summary>
        /// Empties the connection pool of this connection string.
        /// </summary>
        public void ClearPool()
        {
            SqlConnection.ClearPool(CurrentConnection);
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

        private static string GetRuleConnectionString(ConnectionType connectionType)
        {
            ConnectionStringRuleBase rule = ConnectionStringRule;
            if (rule == null)
            {
                throw new InvalidOperationException("No connection string rule is set (ConnectBase.ConnectionStringRule).");
            }
            return rule.GetConnectionString(connectionType);
        }

        private static string ApplyType(ConnectionType connectionType, string connectionString)
        {
            if (connectionType != ConnectionType.Unpooled || string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }
            return new SqlConnectionStringBuilder(connectionString) { Pooling = false }.ConnectionString;
        }
    }
}
