namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter of two columns.
    /// </summary>
    public class DataAccessTableParameter<T1, T2> : DataAccessTableParameterBase
    {
        /// <summary>
        /// Initializes the parameter of a SQL table type of two columns (strings take <paramref name="maxLength"/>).
        /// </summary>
        public DataAccessTableParameter(string parameterName, string typeName, string column1Name, string column2Name, long maxLength = -1)
            : base(parameterName, typeName, Column<T1>(column1Name, maxLength), Column<T2>(column2Name, maxLength))
        {
        }

        /// <summary>
        /// Adds a row.
        /// </summary>
        public void AddLine(T1 value1, T2 value2)
        {
            AddRecord(value1, value2);
        }
    }
}
