/*
 * Tests the three boar lookup providers of the covering screens against a fake service. The fake's
 * static fields hold the boars and the failure switches, and record every call. The AI provider is
 * filled by PreloadAsync for one farm and then read by key. The farm provider loads a unit's boars
 * on its first lookup. The combined provider reads both and merges a boar known to each. The
 * constructor resets the fake's statics and the application context before creating the providers,
 * so each test starts with empty caches and an empty call log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The boar lookup of the covering screens: the AI boars of the farm (preloaded once, served by key), the farm boars
    /// of the production unit (loaded while the cache is empty), and the boar built from both.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class BoarLookupDataProviderTests : IDisposable
    {
        /// <summary>The server's boars: the AI boars of one farm and the farm boars of one production unit.</summary>
        public class BoarService : IBoarService
        {
            /// <summary>
            /// Only this farm and this unit get boars back; any other id receives an empty list
            /// that is still a success.
            /// </summary>
            public static Guid Farm;
            public static Guid Unit;
            public static List<BoarAILookup> AIBoars = new List<BoarAILookup>();
            public static List<BoarFarmLookup> FarmBoars = new List<BoarFarmLookup>();
            /// <summary>
            /// Failure switches: when set, the matching load returns an error violation and no
            /// Value.
            /// </summary>
            public static bool AIFails;
            public static bool FarmFails;
            /// <summary>
            /// Holds one entry per service call, "ai " plus the farm id or "farm " plus the unit
            /// id. The tests compare it to prove how many loads happened and in what order.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();

            public BusinessResult<List<BoarAILookup>> LoadBoarsAILookup(Guid farmId)
            {
                return Answer("ai " + farmId, AIFails, farmId == Farm ? AIBoars : new List<BoarAILookup>());
            }

            public BusinessResult<List<BoarFarmLookup>> LoadBoarsFarmLookup(Guid productionUnitId)
            {
                return Answer("farm " + productionUnitId, FarmFails, productionUnitId == Unit ? FarmBoars : new List<BoarFarmLookup>());
            }

            /// <summary>
            /// The call is logged before failure is checked, so failed loads are counted too. The
            /// lock keeps additions from calls on different threads apart.
            /// </summary>
            private static BusinessResult<List<T>> Answer<T>(string call, bool fails, List<T> boars)
            {
                lock (Calls)
                {
                    Calls.Add(call);
                }
                var result = new BusinessResult<List<T>>();
                if (fails)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                // The value is a new list over the same boar objects, so the provider never holds
                // the fake's static list itself.
                result.Value = boars.ToList();
                return result;
            }

            public BusinessResult<BoarAILoaded> LoadBoarsAI(Guid userId, Guid farmId, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult<List<BoarAI>> LoadBoarsAI(Guid userId, Guid farmId, BoarAIFilter filter, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult AddBoarAI(int specificationId, Guid farmId, BoarAI boar, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult UpdateBoarAI(int specificationId, Guid farmId, BoarAI boar, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteBoarsAI(Guid farmId, List<Guid> breederIds) { throw new NotSupportedException(); }

            public BusinessResult<List<BoarSearch>> SearchBoar(Guid farmId, string additionalNo) { throw new NotSupportedException(); }

            public BusinessResult<List<BoarLookup>> LoadBoars(int specificationId, Guid farmId, Guid productionUnitId, CoveringTypeBoarOrigin? boarOrigin, DateTime coveringDate, string text, int nb, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult<ImportBoarAIReport> ImportBoarsAI(int specificationId, Guid? farmGroupId, Guid farmId, ImportBoarAISetting setting, List<ImportBoarAIData> boars, DateTime today) { throw new NotSupportedException(); }

            public BusinessResult<List<BoarResult>> LoadBoars(Guid farmId, List<Guid> productionUnitIds, string text, int nb) { throw new NotSupportedException(); }

            public BusinessResult<bool> AnyBoarAI(Guid farmId) { throw new NotSupportedException(); }

            public BusinessResult<bool> ExistBoarAI(Guid farmId, string text) { throw new NotSupportedException(); }

            public BusinessResult<bool> ExistBoarFarm(Guid farmId, Guid productionUnitId, string text) { throw new NotSupportedException(); }

            public void SaveImportDefaultValue(Guid farmId, ImportBoarAIDefaultValue defaultValue) { throw new NotSupportedException(); }

            public BusinessResult<ImportBoarAIDefaultValue> LoadImportDefaultValue(Guid farmId) { throw new NotSupportedException(); }

            public BusinessResult<BoarResources> CreateResources(int specificationId, Guid? farmGroupId, Guid farmId, BoarSearch searchboar) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// These ids are static and shared by every test of the class. The instance ids below are
        /// new for each test.
        /// </summary>
        private static readonly Guid Farm = Guid.NewGuid();
        private static readonly Guid UnitA = Guid.NewGuid();
        private static readonly Guid UnitB = Guid.NewGuid();
        private static readonly DateTime Start = new DateTime(2026, 1, 5);

        // F1 is a farm boar also kept as an AI boar, F2 a farm boar only, IA3 an AI boar only.
        private readonly Guid _f1 = Guid.NewGuid();
        private readonly Guid _f2 = Guid.NewGuid();
        private readonly Guid _ia3 = Guid.NewGuid();
        /// <summary>
        /// Given only to IA3, to show that a boar known only as an AI boar keeps its centre.
        /// </summary>
        private readonly Guid _center = Guid.NewGuid();
        private readonly PorcServices _services = new PorcServices(typeof(BoarService));
        private readonly BoarAILookupDataProvider _ai;
        private readonly BoarFarmLookupDataProvider _farm;
        private readonly BoarLookupDataProvider _lookup;

        public BoarLookupDataProviderTests()
        {
            BoarService.Farm = Farm;
            BoarService.Unit = UnitA;
            BoarService.AIBoars = new List<BoarAILookup>
            {
                new BoarAILookup { Id = _f1, AdditionalNo = "F1", StartProductionDate = Start },
                new BoarAILookup { Id = _ia3, AdditionalNo = "IA3", CenterAIThirdId = _center },
            };
            BoarService.FarmBoars = new List<BoarFarmLookup>
            {
                new BoarFarmLookup { Id = _f1, AdditionalNo = "F1", RegisterNo = "LG1" },
                new BoarFarmLookup { Id = _f2, AdditionalNo = "F2", RegisterNo = "LG2" },
            };
            BoarService.AIFails = false;
            BoarService.FarmFails = false;
            // The log is cleared here because it is static and would otherwise carry the calls of
            // earlier tests.
            BoarService.Calls.Clear();

            // The three providers and their caches are application-wide: each test starts from a new application context.
            ObjectContext.Reset();
            // The providers must be created after the reset so that they come from the new
            // context.
            _ai = new Screen().InstanceFor(BoarAILookupDataProvider.Description);
            _farm = new Screen().InstanceFor(BoarFarmLookupDataProvider.Description);
            _lookup = new Screen().InstanceFor(BoarLookupDataProvider.Description);
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void TheAIBoarsOfThePreloadedFarmAreAskedForOnceAndServedByKey()
        {
            // The reads below must be served by this one preload: the call log ends with a single
            // ai entry.
            _ai.PreloadAsync(Farm);

            BusinessResult<IEnumerable<BoarAILookup>> all = _ai.LoadBoars();
            BusinessResult<BoarAILookup> ia3 = _ai.LoadBoar(_ia3);
            // An unknown id gives a success with a null Value, not an error.
            BusinessResult<BoarAILookup> unknown = _ai.LoadBoar(Guid.NewGuid());

            Assert.True(all.IsSuccess);
            Assert.Equal(new[] { "F1", "IA3" }, all.Value.Select(b => b.AdditionalNo).OrderBy(n => n));
            // Assert.Same proves that the keyed read returns the very object held in the list, not
            // a copy.
            Assert.Same(all.Value.Single(b => b.Id == _ia3), ia3.Value);
            Assert.True(unknown.IsSuccess);
            Assert.Null(unknown.Value);
            Assert.Equal(new[] { "ai " + Farm }, BoarService.Calls);
        }

        [Fact]
        public void AnAIBoarAddedToTheCacheReplacesTheOneOfTheSameId()
        {
            _ai.PreloadAsync(Farm);
            var renamed = new BoarAILookup { Id = _ia3, AdditionalNo = "IA3", Name = "Renamed" };

            // The cache replaces by id: the count stays 2, and the keyed read returns the new
            // object.
            _ai.AddToCache(renamed);

            Assert.Same(renamed, _ai.LoadBoar(_ia3).Value);
            Assert.Equal(2, _ai.LoadBoars().Value.Count());
        }

        [Fact]
        public void TheFarmBoarsOfTheUnitAreLoadedOnceWhileTheCacheIsEmpty()
        {
            // There is no preload for farm boars. The first LoadBoar triggers the unit load and
            // the next two read the cache, giving one farm call in all.
            BusinessResult<BoarFarmLookup> f1 = _farm.LoadBoar(UnitA, _f1);
            BusinessResult<BoarFarmLookup> f2 = _farm.LoadBoar(UnitA, _f2);
            BusinessResult<BoarFarmLookup> unknown = _farm.LoadBoar(UnitA, Guid.NewGuid());

            Assert.Equal("LG1", f1.Value.RegisterNo);
            Assert.Equal("LG2", f2.Value.RegisterNo);
            Assert.True(unknown.IsSuccess);
            Assert.Null(unknown.Value);
            Assert.Equal(new[] { "farm " + UnitA }, BoarService.Calls);
        }

        [Fact]
        public void AFailedFarmLoadLeavesTheCacheAsItWas()
        {
            // A failed load caches nothing, so the retry calls again and succeeds. The failed
            // LoadBoars for UnitB then leaves UnitA's boars in place. A LoadBoar for UnitB still
            // finds F2 in that cache without a fourth call, because the farm cache is loaded only
            // while it is empty.
            BoarService.FarmFails = true;
            BusinessResult<BoarFarmLookup> failed = _farm.LoadBoar(UnitA, _f2);
            BoarService.FarmFails = false;
            BusinessResult<BoarFarmLookup> retried = _farm.LoadBoar(UnitA, _f2);

            BoarService.FarmFails = true;
            BusinessResult<List<BoarFarmLookup>> otherUnit = _farm.LoadBoars(UnitB);

            Assert.False(failed.IsSuccess);
            Assert.Null(failed.Value);
            Assert.Equal("LG2", retried.Value.RegisterNo);
            Assert.False(otherUnit.IsSuccess);
            Assert.Same(retried.Value, _farm.LoadBoar(UnitB, _f2).Value);
            Assert.Equal(new[] { "farm " + UnitA, "farm " + UnitA, "farm " + UnitB }, BoarService.Calls);
        }

        [Fact]
        public void AFarmBoarIsCompletedByItsAIDataAndAnAIBoarAloneIsBuiltFromIt()
        {
            _ai.PreloadAsync(Farm);

            // F1 is merged: its register number comes from the farm list, its start production
            // date from the AI list, and IsBoarAI is true. F2 is a farm boar only, so IsBoarAI is
            // false. IA3 is an AI boar only and is built from the AI data, keeping its centre.
            BoarLookup f1 = _lookup.LoadBoar(UnitA, _f1).Value;
            BoarLookup f2 = _lookup.LoadBoar(UnitA, _f2).Value;
            BoarLookup ia3 = _lookup.LoadBoar(UnitA, _ia3).Value;
            BusinessResult<BoarLookup> unknown = _lookup.LoadBoar(UnitA, Guid.NewGuid());

            Assert.Equal("LG1", f1.RegisterNo);
            Assert.Equal(Start, f1.StartProductionDate);
            Assert.True(f1.IsBoarAI);
            Assert.Equal("LG2", f2.RegisterNo);
            Assert.False(f2.IsBoarAI);
            Assert.Equal("IA3", ia3.AdditionalNo);
            Assert.Equal(_center, ia3.CenterAIThirdId);
            Assert.True(ia3.IsBoarAI);
            Assert.True(unknown.IsSuccess);
            Assert.Null(unknown.Value);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AFailedListGivesItsErrorAndNoBoarAndAFarmErrorLeavesTheAIBoarsUnasked(bool farmListFails)
        {
            // Exactly one list fails in each case. When the farm list fails, only the farm call is
            // made, so the AI service is never asked. When the AI list fails, the preload's ai
            // call plus the farm call make 2.
            BoarService.FarmFails = farmListFails;
            BoarService.AIFails = !farmListFails;
            if (!farmListFails)
            {
                _ai.PreloadAsync(Farm);
            }

            BusinessResult<BoarLookup> result = _lookup.LoadBoar(UnitA, _f1);

            Assert.False(result.IsSuccess);
            Assert.Null(result.Value);
            Assert.Equal(farmListFails ? 1 : 2, BoarService.Calls.Count);
        }

        [Fact]
        public void TheInUseFlagIsSetOnTheCachedBoarsOfBothLists()
        {
            _ai.PreloadAsync(Farm);
            _farm.LoadBoars(UnitA);

            // The random id is in neither cache and is ignored. Only the listed boars get IsUse
            // set, so F1 stays false.
            _lookup.UpdateIsUseStatistics(new List<Guid> { _f2, _ia3, Guid.NewGuid() }, true);

            Assert.True(_lookup.LoadBoar(UnitA, _f2).Value.IsUse);
            Assert.True(_lookup.LoadBoar(UnitA, _ia3).Value.IsUse);
            Assert.False(_lookup.LoadBoar(UnitA, _f1).Value.IsUse);
        }
    }
}
