using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    [Collection(PorcServicesCollection.Name)]
    public class PostalAddressServiceTests : System.IDisposable
    {
        // The server's own postal address service, registered as the application server does and called in-process.
        private readonly PorcServices _services = new PorcServices(typeof(PostalAddressService));

        public void Dispose()
        {
            _services.Dispose();
        }

        // A missing code or id is answered with its business error before any database access.
        [Theory]
        [InlineData("country")]
        [InlineData("region")]
        [InlineData("city")]
        public void MissingKeysAreRefusedBeforeTheDatabase(string lookup)
        {
            IPostalAddressService service = ServiceProviderHelper<IPostalAddressService>.Instance;

            BusinessResult result = lookup == "country" ? service.LoadCountry(null)
                : lookup == "region" ? (BusinessResult)service.LoadRegionLevel2("FR", "")
                : service.LoadCity(string.Empty);

            BusinessViolation error = Assert.Single(result.AllErrors());
            int expected = lookup == "country" ? BusinessErrorKindsCore.CountryCodeIsoNull
                : lookup == "region" ? BusinessErrorKindsCore.RegionLevel2CodeNull
                : BusinessErrorKindsCore.CityIdNull;
            Assert.Equal(expected, error.ErrorKind);
        }
    }
}
