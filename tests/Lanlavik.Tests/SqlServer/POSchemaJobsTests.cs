using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The PO schema and the Porc data jobs of the common lists, users and views, run through the services in-process
    /// on this machine's PostgreSQL through the SQL Server stand-in.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class POSchemaJobsTests
    {
        [Fact]
        public void TheDatabaseUpgradeCreatesThePOSchemaOnAnEmptyDatabase()
        {
            ServiceSection service = SetupParameters.Default.Service;
            string paramsFolder = service.ServicesParamsDirectoryPath;
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            try
            {
                using (var database = new PostgreSqlDatabase())
                {
                    BusinessResult result = new POServiceApplication().GetDataBaseInitializationByCode(null, PostgreSqlDatabase.DataSource, database.Name);

                    Assert.True(result.IsSuccess, result.GetAllViolationMessages());
                    Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM PO.UserDirectory"));
                    Assert.NotNull(database.Scalar("SELECT TYPE_ID('PO.TypeTableId')"));
                }
            }
            finally
            {
                service.ServicesParamsDirectoryPath = paramsFolder;
            }
        }
    }
}
