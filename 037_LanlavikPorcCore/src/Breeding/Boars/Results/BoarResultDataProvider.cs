/*
 * Turns boar records from the boar service into lookup identities and keeps a cache of those
 * records keyed by boar id. LoadBoars queries the service and either adds each returned boar to
 * the cache or adds new register numbers to the cached copy. LoadBoar and UpdateCache only read or
 * fill that cache. Both load paths build identities through CreateBoarResultIdentity.
 */
namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    using System;
    using System.Collections.Generic;
    using ComponentModel;
    using Data;
    using Porc.Core.Breeding.Boars;
    using ServiceModel;
    using System.Linq;

    public class BoarResultDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Resolved again from _boarCacheDescription on every access rather than held in a field.
        /// </summary>
        private Cache<Guid, BoarResult> BoarCache
        {
            get
            {
                return InstanceFor<Cache<Guid, BoarResult>>(_boarCacheDescription);
            }
        }

        public void ClearCache()
        {
            BoarCache.Clear();
        }

        /// <summary>
        /// Adds only boars whose id is not cached yet; a boar already cached is left as it is, so
        /// its register numbers are not refreshed here.
        /// </summary>
        public void UpdateCache(List<BoarResult> boars)
        {
            if (boars == null)
            {
                throw new ArgumentNullException("boars");
            }

            foreach (var boar in boars)
            {
                if (!BoarCache.ContainsByTechnicalKey(boar.Id))
                {
                    BoarCache.Add(boar.Id, boar);
                }
            }
        }

        private static BoarResultIdentity CreateBoarResultIdentity(BoarResult boarResult, List<Guid> productionUnitIds)
        {
            BoarResultIdentity identity = new BoarResultIdentity();
            identity.Id = boarResult.Id;
            identity.AdditionalNo = boarResult.AdditionalNo;
            identity.SpecificNo = boarResult.SpecificNo;
            identity.Name = boarResult.Name;
            identity.Kind = boarResult.Kind;
            identity.IsBoarAI = boarResult.IsBoarAI;

            // Register number, entry date and output date are filled only for park boars that have
            // register entries; other kinds keep them null.
            if (identity.Kind == BoarKind.ParkBoar && !boarResult.RegisterNos.IsEmpty())
            {
                BoarRegisterNo lastRegisterNo = null;

                // With exactly one production unit, the entry for that unit is taken. With none or
                // several, the entry with the latest entry date is used, compared by calendar day.
                // So of two entries entered on different days the later one wins, and of two on
                // the same day the first listed wins.
                if (!productionUnitIds.IsNullOrEmpty() && productionUnitIds.Count == 1)
                {
                    lastRegisterNo = boarResult.RegisterNos.FirstOrDefault(rn => GuidHelper.IsEqual(rn.ProductionUnitId, productionUnitIds[0]));
                }
                else
                {
                    // Max skips null dates and yields null when every entry lacks one; in that
                    // case no entry is chosen.
                    DateTime? lastEntryDate = boarResult.RegisterNos.Max(rn => rn.EntryDate);

                    if (lastEntryDate.HasValue)
                    {
                        lastRegisterNo = boarResult.RegisterNos.FirstOrDefault(rn => DateHelper.IsEqualTo(rn.EntryDate, lastEntryDate.Value, DateComparisonType.Date));
                    }
                }

                // When no entry matches, register number, entry date and output date all stay
                // null.
                identity.RegisterNo = lastRegisterNo == null ? null : lastRegisterNo.RegisterNo;
                identity.EntryDate = lastRegisterNo == null ? (DateTime?)null : lastRegisterNo.EntryDate;
                identity.OutputDate = lastRegisterNo == null ? (DateTime?)null : lastRegisterNo.OutputDate;
            }

            return identity;
        }

        /// <summary>
        /// Reads only the cache and never calls the service, so it returns null for a null id or
        /// for a boar not placed in the cache before by LoadBoars or UpdateCache.
        /// </summary>
        public BoarResultIdentity LoadBoar(Guid? boarId, List<Guid> productionUnitIds)
        {
            BoarResultIdentity boar = null;

            if (boarId.HasValue && BoarCache.ContainsByTechnicalKey(boarId.Value))
            {
                boar = CreateBoarResultIdentity(BoarCache.GetByTechnicalKey(boarId.Value), productionUnitIds);
            }

            return boar;
        }

        public BusinessResult<List<BoarResultIdentity>> LoadBoars(Guid farmId, List<Guid> productionUnitIds, string text, int nb)
        {
            var results = new BusinessResult<List<BoarResultIdentity>>();

            results.Value = new List<BoarResultIdentity>();

            var serviceResult = ServiceProviderHelper<IBoarService>.Instance.LoadBoars(farmId, productionUnitIds, text, nb);

            results.Merge(serviceResult);

            // On failure no identity is added, so Value stays the empty list created above.
            if (serviceResult.IsSuccess)
            {
                foreach (var boarResult in serviceResult.Value)
                {
                    // The identity is built from the freshly loaded record, not from the cached
                    // copy.
                    results.Value.Add(CreateBoarResultIdentity(boarResult, productionUnitIds));

                    if (BoarCache.ContainsByTechnicalKey(boarResult.Id))
                    {
                        var boarInCache = BoarCache.GetByTechnicalKey(boarResult.Id);

                        // A cached boar keeps its own register numbers and gains only those for
                        // production units it has none for, so searches with different unit
                        // filters accumulate in one cached record.
                        foreach (var registerNo in boarResult.RegisterNos)
                        {
                            if (!boarInCache.RegisterNos.Any(rn => GuidHelper.IsEqual(rn.ProductionUnitId, registerNo.ProductionUnitId)))
                            {
                                boarInCache.RegisterNos.Add(registerNo);
                            }
                        }
                    }
                    else
                    {
                        BoarCache.Add(boarResult.Id, boarResult);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Contient la description de <see cref="BoarResultDataProvider"/>.
        /// </summary>
        public static readonly BusinessDataProviderDescription<BoarResultDataProvider> Description = new BusinessDataProviderDescription<BoarResultDataProvider>(ObjectScope.Composer);

        /// <summary>
        /// Contient la description du cache contenant l'ensemble des verrats.
        /// </summary>
        private static readonly CacheDescription<Guid, BoarResult> _boarCacheDescription = new CacheDescription<Guid, BoarResult>(ObjectScope.Composer);
    }
}
