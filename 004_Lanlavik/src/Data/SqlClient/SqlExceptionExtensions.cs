using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Reading of a SQL Server exception, called on the exception.
    /// </summary>
    public static class SqlExceptionExtensions
    {
        /// <summary>
        /// Adds one error violation per error of the exception to <paramref name="br"/> (<see cref="SqlExceptionHandler.Analyze"/>).
        /// </summary>
        public static SqlExceptionHandler Analyze(this SqlException exception, BusinessResult br)
        {
            return SqlExceptionHandler.Analyze(exception, br);
        }
    }
}
