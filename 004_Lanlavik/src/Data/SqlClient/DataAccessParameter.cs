using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A named SQL parameter of a typed value.
    /// </summary>
    /// <typeparam name="TValue">Type of the value.</typeparam>
    public class DataAccessParameter<TValue>
    {
        /// <summary>
        /// Initializes the parameter.
        /// </summary>
        public DataAccessParameter(string parameterName, TValue value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>Gets the parameter name.</summary>
        public string ParameterName { get; private set; }

        /// <summary>Gets the value.</summary>
        public TValue Value { get; private set; }

        /// <summary>
        /// Creates the SQL parameter (null is sent as DBNull).
        /// </summary>
        public SqlParameter CreateSqlParameter()
        {
            return SqlParameterHelper.GetParameter(ParameterName, (object)Value);
        }
    }
}
