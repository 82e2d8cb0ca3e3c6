// Stand-in for SQL Server (System.Data.SqlClient's provider factory): an ADO.NET provider whose connections run the
// code's T-SQL on PostgreSQL through Npgsql, translated by TSqlTranslator. It is chosen by configuration: the
// DbProviderFactories registration "Lanlavik.SqlServer.PostgreSql" (see the README), read by DataAccessProvider.
using System.Data.Common;
using System.Data.SqlClient;

namespace Lanlavik.SqlServer.PostgreSql
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new SqlConnectionStringBuilder();
        }
    }
}
