/*
 * Checks that the farm provider, whose caches hold the farms of the user's farm group, doesn't
 * keep a failed load. A stub farm service that fails on demand is called twice, and the second
 * call must reach the service again and return the one farm. The provider is cleared both before
 * and after each test, since its cached farms would otherwise leak into other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The farms of the user's farm group, read once into the farm provider's application-wide caches.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class FarmDataProviderTests : IDisposable
    {
        public class FarmService : IFarmService
        {
            /// <summary>
            /// Set by the test to make LoadFarms fail; nothing here resets it.
            /// </summary>
            public static bool Fails;
            /// <summary>
            /// One id for the whole run, so the test can recognise the farm the stub returns.
            /// </summary>
            public static readonly Guid FarmId = Guid.NewGuid();

            public BusinessResult<List<Farm>> LoadFarms(POContext poContext)
            {
                // On failure the value is an empty list with an error violation, not null.
                var result = new BusinessResult<List<Farm>> { Value = new List<Farm>() };
                if (Fails)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                result.Value.Add(new Farm { Id = FarmId, Name = "Ferme", ProductionUnits = new List<ProductionUnit>() });
                return result;
            }

            public BusinessResult<bool> ExistOtherFarmWithThirds(Guid? farmGroupId, Guid farmId) { throw new NotSupportedException(); }

            public BusinessResult<List<Farm>> LoadFarmsWithThirds(POContext poContext) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> LoadFarmsSiteNumbers(List<string> siteNumbers) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteFarms(List<Guid> ids, bool deleteFarmGroup) { throw new NotSupportedException(); }

            public BusinessResult AddFarm(Farm farm) { throw new NotSupportedException(); }

            public BusinessResult UpdateFarm(Farm farm) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(FarmService));
        /// <summary>
        /// Built with the test instance, before the constructor body clears it.
        /// </summary>
        private readonly FarmDataProvider _provider = new Screen().InstanceFor(FarmDataProvider.Description);

        public FarmDataProviderTests()
        {
            _provider.Clear();
        }

        public void Dispose()
        {
            // Cleared again on dispose so the farm loaded here doesn't stay in the shared caches
            // for later tests.
            _provider.Clear();
            _services.Dispose();
        }

        [Fact]
        public void AFailedFirstLoadIsTriedAgainOnTheNextCall()
        {
            FarmService.Fails = true;
            BusinessResult<IList<Farm>> failed = _provider.LoadFarms(new POContext());
            FarmService.Fails = false;
            // Only a load that reaches the service returns the farm, so this success shows the
            // failed result wasn't cached.
            BusinessResult<IList<Farm>> again = _provider.LoadFarms(new POContext());

            Assert.False(failed.IsSuccess);
            Assert.True(again.IsSuccess);
            Assert.Equal(new[] { FarmService.FarmId }, again.Value.Select(farm => farm.Id));
        }
    }
}
