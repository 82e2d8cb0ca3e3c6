/*
 * Checks that TransferBreederDataProvider keeps the sows it loaded for a unit when LoadBreeder
 * then fetches another breeder of that unit. The TransferService defined here is hosted by
 * PorcServices and released in Dispose. It answers LoadTransferSows with two new females and
 * LoadTransferBreeders with one male per requested id, so a breeder's sex shows which call
 * produced it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Transfers;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The sows of the transfer input, loaded for a unit and kept while the screen looks up other breeders of it.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class TransferBreederDataProviderTests : IDisposable
    {
        public class TransferService : IBreedingTransferService
        {
            public BusinessResult<List<TransferBreeder>> LoadTransferSows(Guid farmId, Guid productionUnitId, SowFilter filter, DateTime today)
            {
                // Returns two sows, each with a new Guid, whatever farm, unit, filter or date is
                // asked for. The count of 2 asserted at the end comes from here.
                return new BusinessResult<List<TransferBreeder>> { Value = Enumerable.Range(0, 2).Select(i => new TransferBreeder { Id = Guid.NewGuid(), Sex = Sex.Female }).ToList() };
            }

            public BusinessResult<List<TransferBreeder>> LoadTransferBreeders(Guid productionUnitId, List<Guid> breederIds)
            {
                // Each requested id is returned as a male, so the boar that LoadBreeder returns
                // can be told from the sows by its sex.
                return new BusinessResult<List<TransferBreeder>> { Value = breederIds.Select(id => new TransferBreeder { Id = id, Sex = Sex.Male }).ToList() };
            }

            /// <summary>
            /// These members are unused by the test and throw NotSupportedException, so an
            /// unexpected call shows up as an error.
            /// </summary>
            public BusinessResult<DefaultValueBreedingTransfer> LoadDefaultValues(Guid productionUnitId, Guid userId) { throw new NotSupportedException(); }

            public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingTransfer defaultValue) { throw new NotSupportedException(); }

            public BusinessResult<BreedingTransferLoaded> LoadBreedingTransfers(Guid productionUnitId, FilterPeriod filter) { throw new NotSupportedException(); }

            public BusinessResult<List<TransferBreeder>> LoadTransferBreeders(int specificationId, Guid productionUnitId, string text, int nb) { throw new NotSupportedException(); }

            public BusinessResult<BreedingTransferSaved> SaveBreedingTransfers(int specificationId, Guid productionUnitId, List<BreedingTransfer> addedEntities, List<BreedingTransfer> updatedEntities, List<BreedingTransfer> deletedEntities) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(TransferService));

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void TheSowsOfAUnitStayWhenABoarOfTheSameUnitIsLoaded()
        {
            TransferBreederDataProvider provider = new Screen().InstanceFor(TransferBreederDataProvider.Description);
            Guid productionUnitId = Guid.NewGuid();

            // The farm id is a fresh Guid that is never reused. Only the unit id links this call
            // to the LoadBreeder call below.
            provider.LoadSows(Guid.NewGuid(), productionUnitId, new SowFilter());
            TransferBreeder boar = provider.LoadBreeder(productionUnitId, Guid.NewGuid());

            Assert.Equal(Sex.Male, boar.Sex);
            // Expects the two sows from LoadTransferSows to be still there, neither replaced by
            // nor mixed with the male loaded afterwards for the same unit.
            Assert.Equal(2, provider.LoadSowsFromCache().Count());
        }
    }
}
