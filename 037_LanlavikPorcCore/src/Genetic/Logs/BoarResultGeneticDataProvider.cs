/*
 * Keeps a workspace-scoped cache of boar genetic results keyed by id and builds identity objects
 * from the cached entries. UpdateCache fills the cache, and LoadBoar only reads from it, so a boar
 * is found only after an UpdateCache call has added it. ClearCache empties the cache.
 * CreateBoarResultIdentity copies the boar's fields and, for a fixed boar, takes its register
 * number and dates from one chosen register entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars.Results;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
    public class BoarResultGeneticDataProvider : BusinessDataProviderBase
    {
		#region List
		public static readonly BusinessDataProviderDescription<BoarResultGeneticDataProvider> Description = new BusinessDataProviderDescription<BoarResultGeneticDataProvider>(Lanlavik.ComponentModel.ObjectScope.Workspace);
        #endregion

        #region Data access
        private static readonly CacheDescription<Guid, BoarResultGenetic> _boarCacheDescription = new CacheDescription<Guid, BoarResultGenetic>(Lanlavik.ComponentModel.ObjectScope.Workspace);

        /// <summary>
        /// Each access resolves the cache instance through the static description, so all members
        /// of this provider work on the same cache.
        /// </summary>
        private Cache<Guid, BoarResultGenetic> BoarCache
        {
            get { return InstanceFor(_boarCacheDescription); }
        }
        #endregion

        #region Static
        /// <summary>
        /// Clears.
        /// </summary>
        public void ClearCache()
        {
            BoarCache.Clear();
        }

        /// <summary>
        /// Updates the cache.
        /// </summary>
        /// <param name="boars">The boars.</param>
        /// <exception cref="System.ArgumentNullException">
        /// boars
        /// </exception>
        public void UpdateCache(List<BoarResultGenetic> boars)
        {
            if (boars == null)
            {
                throw new ArgumentNullException("boars");
            }
            foreach (BoarResultGenetic boar in boars)
            {
                // An id that is already cached keeps its first object, so a later boar with the
                // same id, even in the same list, does not replace it.
                if (!BoarCache.ContainsByTechnicalKey(boar.Id))
                {
                    BoarCache.Add(boar.Id, boar);
                }
            }
        }

        /// <summary>
        /// Loads the boar.
        /// </summary>
        /// <param name="boarId">The boar id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>The Boar.</returns>
        public BoarResultGeneticIdentity LoadBoar(Guid? boarId, Guid productionUnitId)
        {
            BoarResultGeneticIdentity boar = null;
            // A null id or a boar that is not cached both return null rather than throwing.
            if (boarId.HasValue && BoarCache.ContainsByTechnicalKey(boarId.Value))
            {
                // A one-element list is passed, so the register number is always looked up for
                // that production unit.
                boar = CreateBoarResultIdentity(BoarCache.GetByTechnicalKey(boarId.Value), new List<Guid> { productionUnitId });
            }
            return boar;
        }

        /// <summary>
        /// Creates the boar result identity.
        /// </summary>
        /// <param name="boarResult">The boar result.</param>
        /// <param name="productionUnitIds">The production unit ids.</param>
        /// <returns>The Boar Result Identity. </returns>
        private static BoarResultGeneticIdentity CreateBoarResultIdentity(BoarResultGenetic boarResult, List<Guid> productionUnitIds)
        {
            BoarResultGeneticIdentity boarResultIdentity = new BoarResultGeneticIdentity();
            boarResultIdentity.Id = boarResult.Id;
            boarResultIdentity.AdditionalNo = boarResult.AdditionalNo;
            boarResultIdentity.Name = boarResult.Name;
            boarResultIdentity.BreedId = boarResult.BreedId;
            boarResultIdentity.SpecificNo = boarResult.SpecificNo;
            boarResultIdentity.Kind = boarResult.Kind;
            boarResultIdentity.IsBoarAI = boarResult.IsBoarAI;
            // Boars of any other kind, or fixed boars with no register entries, leave the register
            // number and dates unset.
            if (boarResultIdentity.Kind == BoarKind.Fixed && !boarResult.RegisterNos.IsEmpty())
            {
                // With exactly one unit, the entry for that unit is used. Otherwise the latest
                // entry date is found, and the first entry on that day is used. For example, with
                // entries on day 3 and day 7, the day-7 entry is chosen.
                var boarRegisterNo = (!productionUnitIds.IsNullOrEmpty() && productionUnitIds.Count == 1) ?
                                        boarResult.RegisterNos.FirstOrDefault(rn => rn.ProductionUnitId.IsEqual(productionUnitIds[0])) :
                                        boarResult.RegisterNos.Max(rn => rn.EntryDate).With(lastEntryDate => boarResult.RegisterNos.FirstOrDefault(rn => rn.EntryDate.IsEqualTo(lastEntryDate, Lanlavik.DateComparisonType.TillTheDay)));
                // When no entry matches the unit, the register number and both dates stay null.
                boarResultIdentity.RegisterNo = boarRegisterNo == null ? null : boarRegisterNo.RegisterNo;
                boarResultIdentity.EntryDate = boarRegisterNo == null ? (Nullable<DateTime>)null : boarRegisterNo.EntryDate;
                boarResultIdentity.OutputDate = boarRegisterNo == null ? (Nullable<DateTime>)null : boarRegisterNo.OutputDate;
            }
            return boarResultIdentity;
        }
        #endregion
    }
}
