namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A described element of a database (schema, table, column).
    /// </summary>
    public abstract class DataAccessElementDescriptionBase
    {
        /// <summary>
        /// Gets the name of the element in the database.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the name to write in SQL, bracketed and qualified.
        /// </summary>
        public abstract string SqlName { get; }
    }
}
