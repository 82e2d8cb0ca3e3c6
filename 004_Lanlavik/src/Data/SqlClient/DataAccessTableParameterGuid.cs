namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter of Guid values (SQL type [IW].[TypeTable_Guid], column Value).
    /// </summary>
    public sealed class DataAccessTableParameterGuid : DataAccessTableParameter<System.Guid>
    {
        /// <summary>
        /// Initializes the parameter.
        /// </summary>
        public DataAccessTableParameterGuid(string parameterName)
            : base(parameterName, "[IW].[TypeTable_Guid]", "Value")
        {
        }
    }
}
