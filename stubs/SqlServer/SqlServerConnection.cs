// Stand-in for a SQL Server connection (SqlConnection): a connection string in SQL Server's form (Data Source =
// host[,port][\instance], Initial Catalog, User ID, Password) opens a PostgreSQL connection on the same host, to the
// database of the same name ("master" is PostgreSQL's "postgres").
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Npgsql;

namespace Lanlavik.SqlServer.PostgreSql
{
    public sealed class SqlServerConnection : DbConnection
    {
        private string _connectionString = string.Empty;
        private string _database = string.Empty;

        public SqlServerConnection()
        {
        }

        public SqlServerConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>Gets the PostgreSQL connection (open while this one is).</summary>
        internal NpgsqlConnection Inner { get; private set; }

        /// <summary>Gets or sets whether the database keeps procedures (table lanlavik_procedure); null until asked.</summary>
        internal bool? HasProcedures { get; set; }

        public override string ConnectionString
        {
            get { return _connectionString; }
            // Can be set while open, unlike SqlConnection, which throws InvalidOperationException;
            // the open PostgreSQL connection is left as it is.
            set
            {
                _connectionString = value ?? string.Empty;
                _database = new SqlConnectionStringBuilder(_connectionString).InitialCatalog;
            }
        }

        public override string Database
        {
            get { return _database; }
        }

        public override string DataSource
        {
            get { return new SqlConnectionStringBuilder(_connectionString).DataSource; }
        }

        public override string ServerVersion
        {
            // Gives an empty string when closed, where SqlConnection throws
            // InvalidOperationException.
            get { return Inner == null ? string.Empty : Inner.ServerVersion; }
        }

        public override int ConnectionTimeout
        {
            get { return new SqlConnectionStringBuilder(_connectionString).ConnectTimeout; }
        }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>The Npgsql connection string of a SQL Server one, on the database given.</summary>
        internal static string ToNpgsql(string connectionString, string database)
        {
            var sql = new SqlConnectionStringBuilder(connectionString);
            string host = sql.DataSource.Split('\\')[0];
            if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
            {
                host = host.Substring(4);
            }
            var pg = new NpgsqlConnectionStringBuilder
            {
                Host = host.Split(',')[0] == "." || host.Split(',')[0].Length == 0 ? "localhost" : host.Split(',')[0],
                Database = MapDatabase(database),
                Username = sql.UserID,
                Password = sql.Password,
                Pooling = sql.Pooling,
                Timeout = Math.Max(1, Math.Min(sql.ConnectTimeout, 1024)),
                Enlist = sql.Enlist,
            };
            if (host.Contains(","))
            {
                pg.Port = int.Parse(host.Split(',')[1]);
            }
            return pg.ConnectionString;
        }

        internal static string MapDatabase(string database)
        {
            return string.IsNullOrEmpty(database) || string.Equals(database, "master", StringComparison.OrdinalIgnoreCase) ? "postgres" : database;
        }

        public override void Open()
        {
            // A second Open returns quietly, unlike SqlConnection, which throws
            // InvalidOperationException.
            if (State == ConnectionState.Open)
            {
                return;
            }
            Inner = new NpgsqlConnection(ToNpgsql(_connectionString, _database));
            HasProcedures = null;
            try
            {
                Inner.Open();
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is System.Net.Sockets.SocketException)
            {
                // an unknown or unreachable server is SQL Server's network error (53), as for a refused connection
                Inner.Dispose();
                Inner = null;
                throw SqlErrors.ToSqlException(ex);
            }
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (Inner == null)
            {
                return;
            }
            Inner.Dispose();
            Inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName)
        {
            // On a closed connection only the name is stored, where SqlConnection.ChangeDatabase
            // throws; an open one is reopened on the new database.
            _database = databaseName;
            if (Inner != null)
            {
                Close();
                Open();
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // A closed connection is opened here, where SqlConnection.BeginTransaction throws
            // InvalidOperationException.
            Open();
            return new SqlServerTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerTransaction : DbTransaction
    {
        private readonly SqlServerConnection _connection;

        internal SqlServerTransaction(SqlServerConnection connection, NpgsqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        internal NpgsqlTransaction Inner { get; private set; }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return Inner.IsolationLevel; }
        }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
