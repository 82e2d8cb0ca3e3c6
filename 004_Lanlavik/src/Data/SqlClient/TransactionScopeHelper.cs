using System.Transactions;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Creates the transaction scopes of the data access (read committed, default time out).
    /// </summary>
    public static class TransactionScopeHelper
    {
        /// <summary>
        /// Creates a scope joining the ambient transaction or starting one.
        /// </summary>
        public static TransactionScope GetNewTransactionScope()
        {
            return GetNewTransactionScope(TransactionScopeOption.Required);
        }

        /// <summary>
        /// Creates a scope with the option given.
        /// </summary>
        public static TransactionScope GetNewTransactionScope(TransactionScopeOption scopeOption)
        {
            return new TransactionScope(scopeOption, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TransactionManager.DefaultTimeout,
            });
        }
    }
}
