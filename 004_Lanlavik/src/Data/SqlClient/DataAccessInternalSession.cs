using System.Transactions;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The data access session of the framework's own tables.
    /// </summary>
    public class DataAccessInternalSession : DataAccessSessionBase
    {
        /// <summary>
        /// Opens a session on the application database, in the ambient transaction or a new one.
        /// </summary>
        public DataAccessInternalSession(BusinessResult br)
            : this(null, TransactionScopeOption.Required, br, ConnectionAccess.Sole)
        {
        }

        /// <summary>
        /// Opens a session on a connection (null for the application database) with the access asked for.
        /// </summary>
        public DataAccessInternalSession(ConnectBase connection, TransactionScopeOption scopeOption, BusinessResult br, ConnectionAccess access)
            : base(connection, scopeOption, br, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }, access)
        {
        }
    }
}
