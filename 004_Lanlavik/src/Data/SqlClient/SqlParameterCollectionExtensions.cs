using System.Data;
using System.Data.Common;

namespace System.Data.SqlClient
{
    /// <summary>
    /// The members of SqlParameterCollection (and SqlCommand's constructor on a connection) that the code calls, on
    /// any provider's commands (the connections come from <see cref="Lanlavik.Data.SqlClient.DataAccessProvider.Factory"/>).
    /// </summary>
    public static class SqlParameterCollectionExtensions
    {
        /// <summary>Creates a command of the text given on the connection.</summary>
        public static DbCommand CreateCommand(this DbConnection connection, string commandText)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = commandText;
            return command;
        }

        /// <summary>Adds a parameter of the value given.</summary>
        public static SqlParameter AddWithValue(this DbParameterCollection parameters, string parameterName, object value)
        {
            var parameter = new SqlParameter(parameterName, value);
            parameters.Add(parameter);
            return parameter;
        }

        /// <summary>Adds a parameter of the type given.</summary>
        public static SqlParameter Add(this DbParameterCollection parameters, string parameterName, SqlDbType sqlDbType)
        {
            var parameter = new SqlParameter(parameterName, sqlDbType);
            parameters.Add(parameter);
            return parameter;
        }

        /// <summary>Adds a parameter of the type and size given.</summary>
        public static SqlParameter Add(this DbParameterCollection parameters, string parameterName, SqlDbType sqlDbType, int size)
        {
            var parameter = new SqlParameter(parameterName, sqlDbType, size);
            parameters.Add(parameter);
            return parameter;
        }
    }
}
