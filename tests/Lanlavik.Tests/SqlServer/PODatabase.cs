using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.DatabaseUtils;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// A new database on this machine's PostgreSQL with the IW, IP and PO schemas and the reference data, as the
    /// database upgrade makes them (the framework schemas and the IW post script, then the PO schema and the data
    /// scripts from their embedded resources, as DatabaseService upgrades it), dropped at the end.
    /// </summary>
    internal sealed class PODatabase : IDisposable
    {
        /// <summary>The reference-data scripts that DatabaseService runs after the PO schema, in its order.</summary>
        private static readonly string[] DataScripts =
        {
            "AdministrationRoute", "TherapeuticClass", "HealthUnit", "UnitFactor", "RepositoryEditor", "RepositoryBreed", "RepositoryCoveringType",
            "RepositoryCullingCause", "RepositoryPigletMortality", "RepositoryRemark", "RepositoryHealthReason", "RepositoryVeterinaryProduct",
            "RepositoryExportData", "Partnership", "Specification", "HealthUnitSpecification", "UnitFactorSpecification", "ResultCriterion",
            "ResultModel", "DataExchangeFormat", "MobileBreedingEventRule", "Task", "HealthReasonFamily", "Preference", "PreferenceCategory",
            "PreferenceDefinition", "PreferenceValue", "View", "Reports", "ReportExclusions", "ReportFactoryParameters",
        };

        private readonly PostgreSqlDatabase _database = new PostgreSqlDatabase();

        public PODatabase()
        {
            try
            {
                Upgrade(Name);
            }
            catch (Exception)
            {
                _database.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The database upgrade's schema and script steps on the database, as DatabaseService runs them (the same
        /// resources, timeouts and encoding; the report scripts in update mode).
        /// </summary>
        internal static void Upgrade(string database)
        {
            var sqlHelper = new SqlHelper(PostgreSqlDatabase.DataSource);
            Check(DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database));
            sqlHelper.ExecuteScriptResource(database, "IW.Data.dll", "Lanlavik.Data.SqlClient.Ressources.IW_DataBase_Post.sql", 1200, Encoding.UTF8);
            Check(SqlHelper.UpgradeOrCreateSchemas(PostgreSqlDatabase.DataSource, database, new Collection<string> { "PO" }, "PO.Res.Unlocalized.Service"));
            foreach (string script in DataScripts)
            {
                var parameters = script == "Reports" || script == "ReportExclusions" ? new Dictionary<string, string> { { "@SqlUpdate", "1" } } : null;
                sqlHelper.ExecuteScriptResource(database, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data." + script + ".sql", parameters, 600, Encoding.UTF8);
            }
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

        private static void Check(BusinessResult result)
        {
            if (!result.IsSuccess)
            {
                throw new InvalidOperationException(result.GetAllViolationMessages());
            }
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
