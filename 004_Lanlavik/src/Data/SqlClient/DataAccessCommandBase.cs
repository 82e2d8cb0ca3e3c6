using System.Data.Common;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A SQL command and the ways its parameters are set.
    /// </summary>
    public abstract class DataAccessCommandBase : IDisposable
    {
        private DbCommand _command;

        /// <summary>
        /// Initializes the command over a SQL command.
        /// </summary>
        protected DataAccessCommandBase(DbCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _command = command;
        }

        /// <summary>Gets the SQL command.</summary>
        public DbCommand Command
        {
            get { return _command; }
        }

        /// <summary>Gets or sets the SQL text (or the stored procedure name).</summary>
        public string CommandText
        {
            get { return _command.CommandText; }
            set { _command.CommandText = value; }
        }

        /// <summary>Gets or sets how the text is read.</summary>
        public CommandType CommandType
        {
            get { return _command.CommandType; }
            set { _command.CommandType = value; }
        }

        /// <summary>Gets or sets the time out of the command, in seconds.</summary>
        public int TimeOut
        {
            get { return _command.CommandTimeout; }
            set { _command.CommandTimeout = value; }
        }

        /// <summary>Gets the parameters of the command.</summary>
        public DbParameterCollection Parameters
        {
            get { return _command.Parameters; }
        }

        /// <summary>Adds a parameter built by the caller.</summary>
        public void SetParam(SqlParameter parameter) { Parameters.Add(parameter); }

        /// <summary>Sets a parameter of any value (null is sent as DBNull).</summary>
        public void SetParam(string name, object value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a string parameter.</summary>
        public void SetParam(string name, string value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a boolean parameter.</summary>
        public void SetParam(string name, bool? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets an integer parameter.</summary>
        public void SetParam(string name, int? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a short integer parameter.</summary>
        public void SetParam(string name, short? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a long integer parameter.</summary>
        public void SetParam(string name, long? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a byte parameter.</summary>
        public void SetParam(string name, byte? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a floating parameter.</summary>
        public void SetParam(string name, double? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a decimal parameter.</summary>
        public void SetParam(string name, decimal? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a guid parameter.</summary>
        public void SetParam(string name, Guid? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a date parameter.</summary>
        public void SetParam(string name, DateTime? value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a date parameter, as datetime2 when <paramref name="isDateTime2"/>.</summary>
        public void SetParam(string name, DateTime? value, bool isDateTime2) { Parameters.Add(SqlParameterHelper.GetParameter(name, value, isDateTime2)); }

        /// <summary>Sets a binary parameter.</summary>
        public void SetParam(string name, byte[] value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a binary parameter read from a stream.</summary>
        public void SetParam(string name, Stream value) { Parameters.Add(SqlParameterHelper.GetParameter(name, value)); }

        /// <summary>Sets a table-valued parameter of a SQL table type.</summary>
        public void SetParam(string name, DataTable value, string sqlDataTableTypeName) { Parameters.Add(SqlParameterHelper.GetParameter(name, value, sqlDataTableTypeName)); }

        /// <summary>Sets the parameter of a described field (null is sent as DBNull).</summary>
        public void SetParam(IDataAccessDBParameterDescription field, object value)
        {
            if (field == null)
            {
                throw new ArgumentNullException("field");
            }
            Parameters.Add(SqlParameterHelper.GetParameter(field.ParameterName, value));
        }

        /// <summary>Sets a table-valued parameter.</summary>
        public void SetParam(DataAccessTableParameterBase param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }
            Parameters.Add(param.CreateSqlParameter());
        }

        /// <summary>Sets a parameter to the data value of an enum value (null is sent as DBNull).</summary>
        public void SetParamEnum<T>(string name, T value)
        {
            Parameters.Add(SqlParameterHelper.GetParameter(name, EnumHelper.GetDataValue(value)));
        }

        /// <summary>
        /// Sets one parameter per value, named <paramref name="name"/>0, <paramref name="name"/>1, …, for an IN list.
        /// </summary>
        public void SetParamIn(string name, IEnumerable values)
        {
            int index = 0;
            foreach (object value in values)
            {
                Parameters.Add(SqlParameterHelper.GetParameter(name + index.ToString(CultureInfo.InvariantCulture), value));
                index++;
            }
        }

        /// <summary>Removes all the parameters.</summary>
        public void ClearParams()
        {
            Parameters.Clear();
        }

        /// <summary>
        /// Releases the SQL command.
        /// </summary>
        public void Dispose()
        {
            if (_command != null)
            {
                _command.Dispose();
                _command = null;
            }
        }

        /// <summary>
        /// Opens the connection of the command when it is closed.
        /// </summary>
        protected void OpenConnection()
        {
            if (_command.Connection != null && _command.Connection.State == ConnectionState.Closed)
            {
                _command.Connection.Open();
            }
        }
    }
}
