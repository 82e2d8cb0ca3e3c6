namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A command on a connection outside any session. With a business result, SQL errors go into it;
    /// without one, they are thrown.
    /// </summary>
    public class ExtendedSqlCommand : DataAccessCommand
    {
        /// <summary>
        /// Creates a command on the connection (opened when it runs); SQL errors are thrown.
        /// </summary>
        public ExtendedSqlCommand(ConnectBase connection)
            : this(connection, null)
        {
        }

        /// <summary>
        /// Creates a command on the connection (opened when it runs); SQL errors go into <paramref name="br"/>.
        /// </summary>
        public ExtendedSqlCommand(ConnectBase connection, BusinessResult br)
            : base(connection.CurrentConnection.CreateCommand(), br, null)
        {
        }
    }
}
