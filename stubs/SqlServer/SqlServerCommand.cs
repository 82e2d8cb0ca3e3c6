// Stand-in for a SQL Server command (SqlCommand and its SqlParameterCollection): the command's T-SQL batch runs on
// the PostgreSQL connection through TSqlBatch, the parameters that the code adds (SqlParameter) going as its values
// (the output ones read back from it).
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace Lanlavik.SqlServer.PostgreSql
{
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly SqlServerParameterCollection _parameters = new SqlServerParameterCollection();

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Does nothing, unlike SqlCommand.Cancel, which asks the server to stop the running
        /// command.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing, unlike SqlCommand.Prepare, which prepares the command on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new System.Data.SqlClient.SqlParameter();
        }

        private TSqlBatch CreateBatch()
        {
            var connection = (SqlServerConnection)Connection;
            // A closed connection is opened here, unlike SqlCommand, which throws
            // InvalidOperationException. A null Connection fails here with NullReferenceException,
            // not SqlCommand's InvalidOperationException.
            connection.Open();
            var transaction = (SqlServerTransaction)Transaction;
            return new TSqlBatch(connection, transaction == null ? null : transaction.Inner, CommandTimeout, _parameters.Cast<DbParameter>());
        }

        private string Text
        {
            get { return CommandType == CommandType.StoredProcedure ? "EXEC " + CommandText + " " + string.Join(", ", _parameters.Cast<DbParameter>().Select(p => "@" + p.ParameterName.TrimStart('@') + " = @" + p.ParameterName.TrimStart('@'))) : CommandText; }
        }

        /// <summary>The values of the output parameters, from the batch's variables.</summary>
        private void ReadOutputs(TSqlBatch batch)
        {
            foreach (DbParameter parameter in _parameters.Cast<DbParameter>().Where(p => p.Direction != ParameterDirection.Input))
            {
                parameter.Value = batch.GetVariable(parameter.ParameterName).Value;
            }
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                TSqlBatch batch = CreateBatch();
                int affected = batch.ExecuteNonQuery(Text);
                ReadOutputs(batch);
                return affected;
            }
            catch (NpgsqlException ex)
            {
                throw SqlErrors.ToSqlException(ex);
            }
        }

        public override object ExecuteScalar()
        {
            try
            {
                using (DbDataReader reader = CreateBatch().ExecuteReader(Text, CommandBehavior.Default))
                {
                    return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
                }
            }
            catch (NpgsqlException ex)
            {
                throw SqlErrors.ToSqlException(ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try
            {
                TSqlBatch batch = CreateBatch();
                DbDataReader reader = batch.ExecuteReader(Text, behavior);
                // Output parameters get their values as soon as the reader is made, whereas
                // SqlClient fills them only after the reader is closed.
                ReadOutputs(batch);
                return reader;
            }
            catch (NpgsqlException ex)
            {
                throw SqlErrors.ToSqlException(ex);
            }
        }
    }

    public sealed class SqlServerParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> _items = new List<DbParameter>();

        public override int Count
        {
            get { return _items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)_items).SyncRoot; }
        }

        public override int Add(object value)
        {
            _items.Add((DbParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(System.Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            _items.Clear();
        }

        public override bool Contains(object value)
        {
            return _items.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(System.Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return _items.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            string name = parameterName.TrimStart('@');
            return _items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, System.StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            _items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            _items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return _items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return _items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            _items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            _items[IndexOf(parameterName)] = value;
        }
    }
}
