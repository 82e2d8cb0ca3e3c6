namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter of int values (SQL type [IW].[TypeTable_Int], column Value).
    /// </summary>
    public sealed class DataAccessTableParameterInt : DataAccessTableParameter<int>
    {
        /// <summary>
        /// Initializes the parameter.
        /// </summary>
        public DataAccessTableParameterInt(string parameterName)
            : base(parameterName, "[IW].[TypeTable_Int]", "Value")
        {
        }
    }
}
