namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter of one column.
    /// </summary>
    public class DataAccessTableParameter<T> : DataAccessTableParameterBase
    {
        /// <summary>
        /// Initializes the parameter of a SQL table type of one column.
        /// </summary>
        public DataAccessTableParameter(string parameterName, string typeName, string columnName, long maxLength = -1)
            : base(parameterName, typeName, Column<T>(columnName, maxLength))
        {
        }

        /// <summary>
        /// Adds a row.
        /// </summary>
        public void AddLine(T value)
        {
            AddRecord(value);
        }
    }
}
