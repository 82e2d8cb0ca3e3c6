using System.Data.Common;
using System;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using System.Transactions;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A unit of data access: a transaction scope and a connection, and the business result its
    /// commands put their SQL errors in. <see cref="Complete"/> commits when the result holds no error;
    /// disposing without it (or with an error) rolls back.
    /// </summary>
    public abstract class DataAccessSessionBase : IDisposable
    {
        private readonly BusinessResult _businessResult;
        private readonly ConnectionAccess _access;
        private readonly bool _ownsConnection;
        private TransactionScope _scope;
        private ConnectBase _connection;
        private DataAccessExceptionHandlerBase _exceptionHandler;
        private bool _disposed;

        /// <summary>
        /// Opens a session with read-committed isolation and default access.
        /// </summary>
        protected DataAccessSessionBase(ConnectBase connection, TransactionScopeOption scopeOption, BusinessResult br)
            : this(connection, scopeOption, br, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }, ConnectionAccess.Sole)
        {
        }

        /// <summary>
        /// Opens a session; a null connection means a connection of the access asked for, owned by the session.
        /// </summary>
        protected DataAccessSessionBase(ConnectBase connection, TransactionScopeOption scopeOption, BusinessResult br, TransactionOptions transactionOptions, ConnectionAccess access)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            _businessResult = br;
            _access = access;
            _connection = connection;
            _ownsConnection = connection == null;
            if (transactionOptions.Timeout == TimeSpan.Zero)
            {
                transactionOptions.Timeout = TransactionManager.DefaultTimeout;
            }
            _scope = new TransactionScope(scopeOption, transactionOptions);
        }

        /// <summary>
        /// Gets the business result of the session.
        /// </summary>
        public BusinessResult BusinessResult
        {
            get { return _businessResult; }
        }

        /// <summary>
        /// Gets the connection of the session (created on first use).
        /// </summary>
        public ConnectBase Connection
        {
            get
            {
                ThrowIfDisposed();
                if (_connection == null)
                {
                    _connection = CreateConnection(_access);
                }
                return _connection;
            }
        }

        /// <summary>
        /// Creates a text command on the session's connection (opened, in the session's transaction,
        /// when a command first runs).
        /// </summary>
        public DataAccessCommand CreateSqlCommand(string commandText)
        {
            DbCommand command = Connection.CurrentConnection.CreateCommand();
            command.CommandText = commandText;
            return new DataAccessCommand(command, _businessResult, ExceptionHandler);
        }

        /// <summary>
        /// Creates a text command from a format and its arguments (names of described elements).
        /// </summary>
        public DataAccessCommand CreateSqlCommand(string commandTextFormat, params object[] args)
        {
            return CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, commandTextFormat, args));
        }

        /// <summary>
        /// Creates a stored procedure command.
        /// </summary>
        public DataAccessCommand CreateStoredProcCommand(string storedProcedureName)
        {
            DataAccessCommand command = CreateSqlCommand(storedProcedureName);
            command.CommandType = CommandType.StoredProcedure;
            return command;
        }

        /// <summary>
        /// Marks the session to commit when disposed, if its business result holds no error.
        /// </summary>
        public void Complete()
        {
            ThrowIfDisposed();
            if (_businessResult.IsSuccess)
            {
                _scope.Complete();
            }
        }

        /// <summary>
        /// Ends the session: closes its own connection, then commits or rolls back.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            try
            {
                if (_ownsConnection && _connection != null)
                {
                    _connection.Dispose();
                }
            }
            finally
            {
                _scope.Dispose();
            }
        }

        /// <summary>
        /// Creates the handler turning SQL errors into the application's violations; null keeps the
        /// default violations.
        /// </summary>
        protected virtual DataAccessExceptionHandlerBase CreateExceptionHandler()
        {
            return null;
        }

        /// <summary>
        /// Creates the connection of a session given none: the admin connection for admin access, else
        /// the application's.
        /// </summary>
        protected virtual ConnectBase CreateConnection(ConnectionAccess access)
        {
            return new ConnectBase(access == ConnectionAccess.Admin ? ConnectionType.Admin : ConnectionType.Default);
        }

        private DataAccessExceptionHandlerBase ExceptionHandler
        {
            get { return _exceptionHandler ?? (_exceptionHandler = CreateExceptionHandler()); }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}
