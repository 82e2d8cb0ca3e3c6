/*
 * Checks that the batch data provider passes on a failed schedule load. The fake service answers
 * LoadBatchSchedule with an error violation and throws NotSupportedException from every other
 * member, so any other call would throw instead of answering. The provider is obtained through an
 * empty Screen subclass. The services wrapper, built with the fake's type, is disposed after each
 * test.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The batches a breeding event input offers, read from the unit's batch schedule.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class BatchDataProviderTests : IDisposable
    {
        public class BatchService : IBatchService
        {
            public BusinessResult<BatchSchedule> LoadBatchSchedule(int specificationId, Guid productionUnitId, BatchPart batchPart)
            {
                var result = new BusinessResult<BatchSchedule>();
                // The error violation is what makes the result unsuccessful; Value is never set.
                result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                return result;
            }

            public BusinessResult DeleteBatchSchedule(Guid productionUnitId) { throw new NotSupportedException(); }

            public BusinessResult SaveBatchSchedule(Guid productionUnitId, BatchSchedule batchSchedule, BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning) { throw new NotSupportedException(); }

            public BusinessResult<bool> IsUsedBatchSchedule(Guid productionUnitId) { throw new NotSupportedException(); }

            public BusinessResult<List<BatchSow>> LoadBatchSow(Guid productionUnitId, Guid batchId) { throw new NotSupportedException(); }

            public BusinessResult<List<BatchBreeder>> LoadBatchBreeders(Guid productionUnitId, Guid batchId) { throw new NotSupportedException(); }

            public BusinessResult UpdateBatchBreedingEvent(Guid productionUnitId, Guid batchIdSource, Guid batchIdTarget, List<Guid> breedingEventIds) { throw new NotSupportedException(); }

            public BusinessResult ReallocateAllEvents(int specificationId, Guid productionUnitId) { throw new NotSupportedException(); }

            public BusinessResult<DateTime?> GetFirstDateOfEventKind(Guid productionUnitId, BreedingEventKind kind) { throw new NotSupportedException(); }

            public BusinessResult<bool> CheckEventDateChanged(Guid productionUnitId, byte? regularInterval, byte? irregularInterval, Guid batchId, DateTime newEventDate) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> LoadLastBatchesUsed(Guid productionUnitId) { throw new NotSupportedException(); }

            public BusinessResult<Dictionary<Guid, BatchStatistics>> LoadBatchStatistics(Guid productionUnitId) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Empty subclass that exists only to give the test a BusinessDataProviderBase instance to
        /// call InstanceFor on.
        /// </summary>
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(BatchService));

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void AScheduleThatCannotBeLoadedGivesTheErrorToACoveringInput()
        {
            BatchDataProvider provider = new Screen().InstanceFor(BatchDataProvider.Description);

            // Arguments are specification 1, a new unit id, and params carrying only a covering
            // date.
            BusinessResult<List<Batch>> batches = provider.LoadBatchesBreedingEvent(1, Guid.NewGuid(), new BatchBreedingEventParams { CoveringDate = new DateTime(2026, 3, 2) });

            // Unsuccessful with a null Value: no partial batch list is returned when the schedule
            // cannot be loaded.
            Assert.False(batches.IsSuccess);
            Assert.Null(batches.Value);
        }
    }
}
