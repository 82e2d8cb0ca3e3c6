using System.Data.Common;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A SQL command on a connection outside any session; its connection is opened when it runs and SQL
    /// errors are thrown (callers analyse them into their business result).
    /// </summary>
    public class ExtendedSqlCommand : DataAccessCommandBase
    {
        /// <summary>
        /// Creates a command on the connection.
        /// </summary>
        public ExtendedSqlCommand(ConnectBase connection)
            : base(connection.CurrentConnection.CreateCommand())
        {
        }

        /// <summary>
        /// Creates a command on the connection for an operation reporting into <paramref name="br"/>.
        /// </summary>
        public ExtendedSqlCommand(ConnectBase connection, BusinessResult br)
            : this(connection)
        {
        }

        /// <summary>
        /// Runs the command and gives its reader.
        /// </summary>
        public DbDataReader ExecuteReader()
        {
            OpenConnection();
            return Command.ExecuteReader();
        }

        /// <summary>
        /// Runs the command and gives the number of rows changed.
        /// </summary>
        public int ExecuteNonQuery()
        {
            OpenConnection();
            return Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the command and gives the first column of its first row.
        /// </summary>
        public object ExecuteScalar()
        {
            OpenConnection();
            return Command.ExecuteScalar();
        }
    }
}
