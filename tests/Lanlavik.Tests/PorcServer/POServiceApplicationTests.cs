/*
 * Checks POServiceApplication.IsApplicationDomainInitialized against a PostgreSqlDatabase that
 * holds one PO user of domain 7. The services parameters folder is pointed at the temp path for
 * the test and restored in the finally block. For the duration of the using block, the connection
 * string rule context sends connections to that database. Domain 7 must answer true, domain 8
 * false, and neither call may leave a failure in br.
 */
using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Tests.PorcClient;
using Lanlavik.Tests.SqlServer;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    [Collection(PorcServicesCollection.Name)]
    public class POServiceApplicationTests
    {
        // The server asks the application after a login whether the user's domain is initialised: it is once the
        // licence initialisation has given it its PO users, on this machine's PostgreSQL.
        [Fact]
        public void ADomainIsInitialisedOnceItHasPOUsers()
        {
            ServiceSection service = SetupParameters.Default.Service;
            string paramsFolder = service.ServicesParamsDirectoryPath;
            // The setup parameters object is shared, so the finally block puts its original folder
            // back for the tests that follow.
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            try
            {
                using (var database = new PostgreSqlDatabase())
                using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
                {
                    database.Scalar("CREATE SCHEMA PO");
                    database.Scalar("CREATE TABLE PO.UserProject (Id uniqueidentifier, DomainId int)");
                    database.Scalar("INSERT INTO PO.UserProject (Id, DomainId) VALUES (NEWID(), 7)");
                    var application = new POServiceApplication();
                    var br = new BusinessResult();

                    // br is passed by reference to both calls, so the success checked below covers
                    // both of them.
                    Assert.True(application.IsApplicationDomainInitialized(7, ref br));
                    Assert.False(application.IsApplicationDomainInitialized(8, ref br));
                    Assert.True(br.IsSuccess);
                }
            }
            finally
            {
                service.ServicesParamsDirectoryPath = paramsFolder;
            }
        }
    }
}
