/*
 * SQL data-access session that fills in defaults for DataAccessSessionBase: a null connection when
 * none is given, a Required transaction scope and, on the internal path, ReadCommitted isolation
 * with a caller-chosen access mode defaulting to ReadOnly. All overloads funnel into two chains.
 * The public three-argument constructor passes no transaction options; the internal four-argument
 * one does. The only override supplies the exception handler used by the base.
 */
namespace Lanlavik.Progiciel.Data.SqlClient
{
    public class DataAccessSession : Lanlavik.Data.SqlClient.DataAccessSessionBase
    {
        public DataAccessSession(System.Transactions.TransactionScopeOption scopeOption, Lanlavik.Data.BusinessResult br)
            : this((Lanlavik.Data.ConnectBase)null, scopeOption, br)
        {
        }

        /// <summary>
        /// The internal overloads differ from the public ones only by the optional access argument.
        /// A call in this assembly with exactly the public argument list therefore binds to the
        /// public overload, which passes no TransactionOptions.
        /// </summary>
        internal DataAccessSession(System.Transactions.TransactionScopeOption scopeOption, Lanlavik.Data.BusinessResult br, Lanlavik.Data.ConnectionAccess access = Lanlavik.Data.ConnectionAccess.ReadOnly)
            : this((Lanlavik.Data.ConnectBase)null, scopeOption, br, access)
        {
        }

        public DataAccessSession(Lanlavik.Data.BusinessResult br)
            : this((Lanlavik.Data.ConnectBase)null, System.Transactions.TransactionScopeOption.Required, br)
        {
        }

        internal DataAccessSession(Lanlavik.Data.BusinessResult br, Lanlavik.Data.ConnectionAccess access = Lanlavik.Data.ConnectionAccess.ReadOnly)
            : this((Lanlavik.Data.ConnectBase)null, System.Transactions.TransactionScopeOption.Required, br, access)
        {
        }

        public DataAccessSession(Lanlavik.Data.ConnectBase connection, Lanlavik.Data.BusinessResult br)
            : this(connection, System.Transactions.TransactionScopeOption.Required, br)
        {
        }

        internal DataAccessSession(Lanlavik.Data.ConnectBase connection, Lanlavik.Data.BusinessResult br, Lanlavik.Data.ConnectionAccess access = Lanlavik.Data.ConnectionAccess.ReadOnly)
            : this(connection, System.Transactions.TransactionScopeOption.Required, br, access)
        {
        }

        public DataAccessSession(
            Lanlavik.Data.ConnectBase connection, System.Transactions.TransactionScopeOption scopeOption,
            Lanlavik.Data.BusinessResult br)
            : base(connection, scopeOption, br)
        {
        }

        /// <summary>
        /// Only this chain fixes ReadCommitted isolation and forwards the access mode; the public
        /// three-argument path leaves transaction options to the base.
        /// </summary>
        internal DataAccessSession(
            Lanlavik.Data.ConnectBase connection, System.Transactions.TransactionScopeOption scopeOption,
            Lanlavik.Data.BusinessResult br, Lanlavik.Data.ConnectionAccess access = Lanlavik.Data.ConnectionAccess.ReadOnly)
            : base(connection, scopeOption, br, new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }, access)
        {
        }

        /// <summary>
        /// transactionTimeout is in seconds: 30 gives TimeSpan(0, 0, 0, 30), that is 30 s. Access
        /// is fixed to ReadOnly.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataAccessSession(
            Lanlavik.Data.ConnectBase connection, System.Transactions.TransactionScopeOption scopeOption,
            Lanlavik.Data.BusinessResult br, int transactionTimeout)
            : base(connection, scopeOption, br, 
                    new System.Transactions.TransactionOptions 
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = new System.TimeSpan(0, 0, 0, transactionTimeout)
                    },
                    Lanlavik.Data.ConnectionAccess.ReadOnly)
        {
        }

        /// <summary>
        /// Caller-supplied options are passed on as they are, with access fixed to ReadOnly.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataAccessSession(
            Lanlavik.Data.ConnectBase connection, System.Transactions.TransactionScopeOption scopeOption,
            Lanlavik.Data.BusinessResult br,
            System.Transactions.TransactionOptions transactionOptions)
            : base(connection, scopeOption, br, transactionOptions, Lanlavik.Data.ConnectionAccess.ReadOnly)
        {
        }

        /// <summary>
        /// Called by the base to get its data-access exception handler; each call returns a new
        /// instance.
        /// </summary>
        protected override Lanlavik.Data.SqlClient.DataAccessExceptionHandlerBase CreateExceptionHandler()
        {
            return new DataAccessExceptionHandler();
        }
    }
}
