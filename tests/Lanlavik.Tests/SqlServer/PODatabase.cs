using System;
using System.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.DatabaseUtils;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// A new database on this machine's PostgreSQL with the IW, IP and PO schemas, as the database upgrade makes them
    /// (the framework schemas, then the PO schema from its embedded script, as DatabaseService upgrades it), dropped at
    /// the end.
    /// </summary>
    internal sealed class PODatabase : IDisposable
    {
        private readonly PostgreSqlDatabase _database = new PostgreSqlDatabase();

        public PODatabase()
        {
            Check(DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, Name));
            Check(SqlHelper.UpgradeOrCreateSchemas(PostgreSqlDatabase.DataSource, Name, new Collection<string> { "PO" }, "PO.Res.Unlocalized.Service"));
        }

        public string Name
        {
            get { return _database.Name; }
        }

        /// <summary>Gets the connection string of the database (the administration one pointed at it).</summary>
        public string ConnectionString
        {
            get { return _database.ConnectionString; }
        }

        public object Scalar(string sql)
        {
            return _database.Scalar(sql);
        }

        private void Check(BusinessResult result)
        {
            if (!result.IsSuccess)
            {
                _database.Dispose();
                throw new InvalidOperationException(result.GetAllViolationMessages());
            }
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
