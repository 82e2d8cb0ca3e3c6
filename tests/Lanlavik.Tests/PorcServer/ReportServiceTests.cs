using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    [Collection(PorcServicesCollection.Name)]
    public class ReportServiceTests : IDisposable
    {
        // The server's report service, registered as the application server does and called in-process.
        private readonly PorcServices _services = new PorcServices(typeof(ReportService));

        public void Dispose()
        {
            _services.Dispose();
        }

        // A screen's reports are looked up at the context's level (farm, else farm group, else the company); a screen
        // saved per production unit is reached from a farm only with a unit in the context. Without it the service
        // answers before any database access.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AScreenWithoutSettingsAtTheContextLevelIsRefused(bool withFarm)
        {
            var context = new POContext { UserId = Guid.NewGuid(), FarmId = withFarm ? Guid.NewGuid() : (Guid?)null };

            BusinessResult result = ServiceProviderHelper<IReportService>.Instance.LoadReports(context, ReportFunctionalityId.xFormParamLogBreedingOutputs);

            BusinessViolation error = Assert.Single(result.AllErrors());
            Assert.Equal(BusinessErrorKindsCore.ReportFunctionalityNotFound, error.ErrorKind);
        }
    }
}
