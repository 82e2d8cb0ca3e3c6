using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Data of <see cref="DataAccessCommand.SqlCommandExecuted"/>: the query that ran.
    /// </summary>
    public class SqlCommandExecutedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes the data with the query that ran.
        /// </summary>
        public SqlCommandExecutedEventArgs(SqlQuery sqlQuery)
        {
            SqlQuery = sqlQuery;
        }

        /// <summary>
        /// Gets the query that ran.
        /// </summary>
        public SqlQuery SqlQuery { get; private set; }
    }
}
