using System;
using System.Data.Common;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// A new empty database on this machine's PostgreSQL (the SQL Server stand-in that the test configuration
    /// names), dropped at the end.
    /// </summary>
    internal sealed class PostgreSqlDatabase : IDisposable
    {
        public const string DataSource = "localhost";

        public PostgreSqlDatabase()
        {
            Name = "Test-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Execute("master", "CREATE DATABASE [" + Name + "]");
        }

        public string Name { get; private set; }

        /// <summary>Gets the connection string of the database (the administration one pointed at it).</summary>
        public string ConnectionString
        {
            get { return SqlHelper.GetConnectionStringWithAdminIP(DataSource, Name, 15); }
        }

        public static object Execute(string database, string sql)
        {
            using (DbConnection connection = SqlHelper.GetSqlConnectionWithAdminIP(DataSource, database))
            using (DbCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        public object Scalar(string sql)
        {
            return Execute(Name, sql);
        }

        public void Dispose()
        {
            Execute("master", "DROP DATABASE IF EXISTS [" + Name + "]");
        }
    }
}
