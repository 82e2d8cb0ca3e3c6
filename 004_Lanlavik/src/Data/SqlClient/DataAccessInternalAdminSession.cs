using System.Transactions;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A data access session on the administration connection.
    /// </summary>
    public class DataAccessInternalAdminSession : DataAccessSessionBase
    {
        /// <summary>
        /// Opens a session on the administration connection.
        /// </summary>
        public DataAccessInternalAdminSession(TransactionScopeOption scopeOption, BusinessResult br, ConnectionAccess access)
            : this(null, scopeOption, br, access)
        {
        }

        /// <summary>
        /// Opens a session on a connection (null for the administration connection).
        /// </summary>
        public DataAccessInternalAdminSession(ConnectBase connection, TransactionScopeOption scopeOption, BusinessResult br, ConnectionAccess access)
            : base(connection, scopeOption, br, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }, access)
        {
        }

        /// <summary>
        /// Creates the administration connection.
        /// </summary>
        protected override ConnectBase CreateConnection(ConnectionAccess access)
        {
            return new ConnectBase(ConnectionType.Admin);
        }
    }
}
