/*
 * Replaces the test service provider with an in-process one while each test runs. One test checks
 * that a client proxy reaches the real SQL management service and returns its result; the other
 * checks that a contract with no in-process implementation is refused. Sharing the collection
 * keeps these tests from running in parallel with others that also change this static provider.
 */
using Lanlavik.Data;
using Lanlavik.Messaging;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration.Internal;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    [Collection(Lanlavik.Tests.PorcClient.PorcServicesCollection.Name)]
    public class InProcessServiceTests : System.IDisposable
    {
        public InProcessServiceTests()
        {
            ServiceProviderHelperBase.TestServiceProvider = new InProcessServiceProvider();
        }

        public void Dispose()
        {
            // Cleared after every test so that later tests do not pick up the in-process provider.
            ServiceProviderHelperBase.TestServiceProvider = null;
        }

        [Fact]
        public void ClientCallReachesTheSqlManagementServiceAndComesBack()
        {
            ISqlManagementService service = SqlManagementServiceProxy.Instance;
            Assert.IsType<SqlManagementService>(service);

            BusinessResult br;
            string value = service.GetParameter("NoSuchParameter", out br);

            // An unknown parameter name gives an empty string and a success whose single violation
            // is a warning.
            Assert.Equal(string.Empty, value);
            Assert.True(br.IsSuccess);
            BusinessViolation warning = Assert.Single(br.Violations);
            Assert.Equal(BusinessViolationLevel.Warning, warning.Level);
            Assert.Equal(BusinessErrorKinds.Rule.UnknownParameterName, warning.ErrorKind);
        }

        [Fact]
        public void ContractServedOnlyByAWcfClientHasNoInProcessImplementation()
        {
            // GetService throws ImplementationNotExistException for this contract rather than
            // returning null.
            Assert.Throws<ImplementationNotExistException>(() => ServiceProvider.Instance.GetService<IsafilNet_V2Soap>());
        }
    }
}
