namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Lets an application turn the SQL Server errors met by a data access session into its own
    /// violations. An error no handler takes becomes a <see cref="SqlBusinessViolation"/>.
    /// </summary>
    public abstract class DataAccessExceptionHandlerBase
    {
        /// <summary>
        /// Handles the whole exception; returns true when it is handled (nothing more is added).
        /// </summary>
        public virtual bool OnAnalyzes(SqlExceptionHandler exceptionHandler, BusinessResult br)
        {
            return false;
        }

        /// <summary>
        /// Handles one error; returns true when it is handled (its default violation is not added).
        /// </summary>
        public virtual bool OnAnalyze(DataAccessViolation violation, BusinessResult br)
        {
            return false;
        }

        /// <summary>
        /// Puts the errors of a SQL Server exception into the result: through the handler when given,
        /// else (or for what it leaves) as <see cref="SqlBusinessViolation"/>s.
        /// </summary>
        internal static void Handle(DataAccessExceptionHandlerBase handler, System.Data.SqlClient.SqlException exception, BusinessResult br)
        {
            SqlExceptionHandler sqlHandler = SqlExceptionHandler.Read(exception);
            if (handler != null && handler.OnAnalyzes(sqlHandler, br))
            {
                return;
            }
            foreach (DataAccessViolation violation in sqlHandler.Violations)
            {
                if (handler == null || !handler.OnAnalyze(violation, br))
                {
                    sqlHandler.AddToResult(violation, br);
                }
            }
        }
    }
}
