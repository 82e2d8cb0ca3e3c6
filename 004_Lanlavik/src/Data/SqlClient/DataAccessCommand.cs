using System.Data.Common;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A SQL command of a data access session; its connection is opened when it first runs. An SQL
    /// Server error met while it opens or runs does not throw: it goes into the business result (through
    /// the session's exception handler) and the command gives an empty result.
    /// </summary>
    public class DataAccessCommand : DataAccessCommandBase
    {
        private readonly BusinessResult _businessResult;
        private readonly DataAccessExceptionHandlerBase _exceptionHandler;

        /// <summary>
        /// Raised after any command of any session ran without error.
        /// </summary>
        public static event EventHandler<SqlCommandExecutedEventArgs> SqlCommandExecuted;

        /// <summary>
        /// Initializes a command over a SQL command; errors go into <paramref name="businessResult"/>.
        /// </summary>
        protected internal DataAccessCommand(DbCommand command, BusinessResult businessResult, DataAccessExceptionHandlerBase exceptionHandler)
            : base(command)
        {
            _businessResult = businessResult;
            _exceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// Runs the command and reads its rows (none when it failed).
        /// </summary>
        public DataAccessReaderResult ExecuteReader()
        {
            return new DataAccessReaderResult(Execute(c => c.ExecuteReader(), _businessResult));
        }

        /// <summary>
        /// Runs the command and gives the number of rows changed (-1 when it failed).
        /// </summary>
        public DataAccessNonQueryResult ExecuteNonQuery()
        {
            return ExecuteNonQuery(_businessResult);
        }

        /// <summary>
        /// Runs the command, its errors going into <paramref name="br"/>, and gives the number of rows changed.
        /// </summary>
        public DataAccessNonQueryResult ExecuteNonQuery(BusinessResult br)
        {
            int? count = Execute(c => (int?)c.ExecuteNonQuery(), br);
            return new DataAccessNonQueryResult(count ?? -1);
        }

        /// <summary>
        /// Runs the command and gives the first column of its first row (null when none or failed).
        /// </summary>
        public DataAccessScalarResult ExecuteScalar()
        {
            return new DataAccessScalarResult(Execute(c => c.ExecuteScalar(), _businessResult));
        }

        private T Execute<T>(Func<DbCommand, T> execute, BusinessResult br)
        {
            try
            {
                OpenConnection();
                T result = execute(Command);
                EventHandler<SqlCommandExecutedEventArgs> executed = SqlCommandExecuted;
                if (executed != null)
                {
                    executed(this, new SqlCommandExecutedEventArgs(new SqlQuery { CommandText = CommandText }));
                }
                return result;
            }
            catch (SqlException exception)
            {
                if (br == null)
                {
                    throw;
                }
                DataAccessExceptionHandlerBase.Handle(_exceptionHandler, exception, br);
                return default(T);
            }
        }
    }
}
