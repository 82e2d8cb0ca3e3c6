namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter of string values (SQL type [IW].[TypeTable_String], column Value).
    /// </summary>
    public sealed class DataAccessTableParameterString : DataAccessTableParameter<string>
    {
        /// <summary>
        /// Initializes the parameter.
        /// </summary>
        public DataAccessTableParameterString(string parameterName)
            : base(parameterName, "[IW].[TypeTable_String]", "Value", 200)
        {
        }
    }
}
