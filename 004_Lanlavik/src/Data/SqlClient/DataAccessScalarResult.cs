using System;
using System.Globalization;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The value of the first column of the first row a command gave.
    /// </summary>
    public class DataAccessScalarResult : DataAccessResult
    {
        /// <summary>
        /// Initializes the result of a value (null or DBNull for none).
        /// </summary>
        public DataAccessScalarResult(object commandResult)
            : base(commandResult)
        {
        }

        /// <summary>
        /// Gets the value as a date, or null.
        /// </summary>
        public DateTime? CommandResultAsDateTime
        {
            get { return CommandResult == null ? (DateTime?)null : Convert.ToDateTime(CommandResult, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Gets the value as an integer, or null.
        /// </summary>
        public int? CommandResultAsInt
        {
            get { return CommandResult == null ? (int?)null : Convert.ToInt32(CommandResult, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Gets the value as a string, or null.
        /// </summary>
        public string CommandResultAsString
        {
            get { return CommandResult == null ? null : Convert.ToString(CommandResult, CultureInfo.InvariantCulture); }
        }
    }
}
