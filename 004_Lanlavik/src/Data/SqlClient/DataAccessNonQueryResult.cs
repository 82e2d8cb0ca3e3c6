using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The number of rows a command changed (-1 when it failed or counts none).
    /// </summary>
    public class DataAccessNonQueryResult : IDisposable
    {
        /// <summary>
        /// Initializes the result of a number of rows.
        /// </summary>
        public DataAccessNonQueryResult(int commandResult)
        {
            CommandResult = commandResult;
        }

        /// <summary>
        /// Gets the number of rows changed.
        /// </summary>
        public int CommandResult { get; private set; }

        /// <summary>
        /// Releases nothing; the result holds no reader.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
