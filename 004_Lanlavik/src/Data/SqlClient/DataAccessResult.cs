using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The single value a command gave.
    /// </summary>
    public abstract class DataAccessResult : IDisposable
    {
        /// <summary>
        /// Initializes the result of a value (null for none).
        /// </summary>
        protected DataAccessResult(object commandResult)
        {
            CommandResult = commandResult is DBNull ? null : commandResult;
        }

        /// <summary>
        /// Gets the value, or null when there was none (no row, a null, or a failed command).
        /// </summary>
        public object CommandResult { get; private set; }

        /// <summary>
        /// Releases nothing; the result holds no reader.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
