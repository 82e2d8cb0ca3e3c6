using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Reads the errors of a SQL Server exception into violations.
    /// </summary>
    public class SqlExceptionHandler
    {
        private readonly List<DataAccessViolation> _violations = new List<DataAccessViolation>();
        private readonly List<SqlBusinessViolation> _sqlBusinessViolations = new List<SqlBusinessViolation>();

        private SqlExceptionHandler(IEnumerable<DataAccessViolation> violations)
        {
            _violations.AddRange(violations);
        }

        /// <summary>
        /// Gets the errors of the exception.
        /// </summary>
        public ReadOnlyCollection<DataAccessViolation> Violations
        {
            get { return _violations.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the business violations added to the result for the errors.
        /// </summary>
        public ReadOnlyCollection<SqlBusinessViolation> SqlBusinessViolations
        {
            get { return _sqlBusinessViolations.AsReadOnly(); }
        }

        /// <summary>
        /// Reads the errors of the exception and adds one error violation per error to <paramref name="br"/>.
        /// A null exception adds nothing.
        /// </summary>
        public static SqlExceptionHandler Analyze(SqlException exception, BusinessResult br)
        {
            SqlExceptionHandler handler = Read(exception);
            foreach (DataAccessViolation violation in handler._violations)
            {
                handler.AddToResult(violation, br);
            }
            return handler;
        }

        /// <summary>
        /// Reads the errors of the exception, without touching any result.
        /// </summary>
        internal static SqlExceptionHandler Read(SqlException exception)
        {
            var violations = new List<DataAccessViolation>();
            if (exception != null)
            {
                if (exception.Errors.Count == 0)
                {
                    violations.Add(new DataAccessViolation(exception.Number, exception.Message));
                }
                foreach (SqlError error in exception.Errors)
                {
                    violations.Add(new DataAccessViolation(error.Number, error.Message));
                }
            }
            return new SqlExceptionHandler(violations);
        }

        /// <summary>
        /// Adds the business violation of one error to the result.
        /// </summary>
        internal void AddToResult(DataAccessViolation violation, BusinessResult br)
        {
            var businessViolation = new SqlBusinessViolation(violation);
            _sqlBusinessViolations.Add(businessViolation);
            if (br != null)
            {
                br.Add(businessViolation);
            }
        }
    }
}
