using System;
using System.Text.RegularExpressions;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// One error of a SQL Server exception, with what its message tells: kind, constraint, table, column.
    /// </summary>
    public class DataAccessViolation
    {
        private static readonly Regex ConstraintRegex = new Regex("constraint \"(?<c>[^\"]+)\"|constraint '(?<c>[^']+)'|unique index '(?<c>[^']+)'", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex TableRegex = new Regex("table \"(?<t>[^\"]+)\"|object '(?<t>[^']+)'", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static readonly Regex ColumnRegex = new Regex("column '(?<c>[^']+)'", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Initializes the violation of an error number and message.
        /// </summary>
        public DataAccessViolation(int number, string message)
        {
            Number = number;
            Message = message ?? string.Empty;
            Kind = GetKind(number, Message);
            ConstraintName = Match(ConstraintRegex, "c");
            TableName = Match(TableRegex, "t");
            ColumnName = Match(ColumnRegex, "c");
        }

        /// <summary>Gets the SQL Server error number.</summary>
        public int Number { get; private set; }

        /// <summary>Gets the SQL Server message.</summary>
        public string Message { get; private set; }

        /// <summary>Gets the kind of the error.</summary>
        public SqlExceptionKind Kind { get; private set; }

        /// <summary>Gets the name of the constraint broken, or null.</summary>
        public string ConstraintName { get; private set; }

        /// <summary>Gets the name of the table concerned, or null.</summary>
        public string TableName { get; private set; }

        /// <summary>Gets the name of the column concerned, or null.</summary>
        public string ColumnName { get; private set; }

        private static SqlExceptionKind GetKind(int number, string message)
        {
            switch (number)
            {
                case 547:
                    return SqlExceptionKind.ReferentialIntegrity;
                case 2601:
                    return SqlExceptionKind.UniquenessConstraint;
                case 2627:
                    return message.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) >= 0 ? SqlExceptionKind.DuplicateKey : SqlExceptionKind.UniquenessConstraint;
                default:
                    return SqlExceptionKind.Unknown;
            }
        }

        private string Match(Regex regex, string group)
        {
            System.Text.RegularExpressions.Match match = regex.Match(Message);
            return match.Success ? match.Groups[group].Value : null;
        }
    }
}
