namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// BodyConditionPerformance data provider
    /// </summary>
    public class BodyConditionPerformanceDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Provides an instance of the <see cref="BodyConditionPerformanceDataProvider"/> class.
        /// </summary>
        public static readonly BusinessDataProviderDescription<BodyConditionPerformanceDataProvider> Description = new BusinessDataProviderDescription<BodyConditionPerformanceDataProvider>();

        /// <summary>
        /// Description de la source de données pour le cache.
        /// </summary>
        private static readonly CacheDescription<BodyConditionKey, BodyConditionPerformance> _performanceCacheDescription = new CacheDescription<BodyConditionKey, BodyConditionPerformance>();

        /// <summary>
        /// Gets the cache.
        /// </summary>
        private Cache<BodyConditionKey, BodyConditionPerformance> PerformanceCache
        {
            get
            {
                return InstanceFor(_performanceCacheDescription);
            }
        }

        /// <summary>
        /// reconstruit la liste des Performance
        /// </summary>
        /// <param name="preferenceRemarks">liste des critères des remarques à traiter</param>
        /// <param name="remarks">liste des remarques en fonction du language</param>
        public void Refresh(List<PreferenceBodyConditionRemark> preferenceRemarks, List<Remark> remarks)
        {
            // Refresh clears the cache and UpdateCache clears it again, so calling UpdateCache
            // alone gives the same result.
            Lanlavik.Requires.NotNull(preferenceRemarks, "preferenceRemarks");
            Lanlavik.Requires.NotNull(remarks, "remarks");

            this.PerformanceCache.Clear();
            this.UpdateCache(preferenceRemarks, remarks);
        }

        /// <summary>
        /// Retourne la liste des Entity chargées dans le cache
        /// </summary>
        /// <returns>Liste des Entity.</returns>
        public List<BodyConditionPerformance> LoadBodyConditionPerformances()
        {
            IEnumerable<BodyConditionPerformance> entities;
            IEnumerable<BodyConditionKey> notFound;
            // Copied to a list so the key enumeration does not run against the cache while it is
            // read.
            IEnumerable<BodyConditionKey> keys = this.PerformanceCache.TechnicalKeys.ToList();

            this.PerformanceCache.GetByTechnicalKeys(keys, out entities, out notFound);
            // Keys listed in notFound are dropped and only the entries found are returned.
            return entities.ToList();
        }

        /// <summary>
        /// Initialise le cache des performances selon les remarques de la préférence courante
        /// </summary>
        /// <param name="preferenceRemarks">Remarque de la prefence courrante.</param>
        /// <param name="remarks">Remarques de la spécification.</param>
        public void UpdateCache(List<PreferenceBodyConditionRemark> preferenceRemarks, List<Remark> remarks)
        {
            Requires.NotNull(preferenceRemarks, "preferenceRemarks");
            Requires.NotNull(remarks, "remarks");

            // recuperer les cles utilisées pour le chargement des criteres
            List<BodyConditionPerformance> listPerformanceKey = BodyConditionRule.GetListPerformanceKey();

            this.PerformanceCache.Clear();
            foreach (BodyConditionPerformance performance in listPerformanceKey)
            {
                // Criterion.Value throws if a key carries no criterion.
                BodyConditionEvent? bodyConditionEvent = BodyConditionRule.GetBodyConditionEvent(performance.Key.BodyConditionCriterion.Value);

                #region Remarque présente dans la liste des remaques de la perférence du lot
                // A criterion tied to one event needs that event in the preference for its kind; a
                // criterion with no event needs both the NoBirthEvent and the BirthEvent remark
                // for the kind.
                if ((bodyConditionEvent.HasValue && preferenceRemarks.Exists(item => item.BodyConditionKind == performance.Key.BodyConditionKind && item.BodyConditionEvent == bodyConditionEvent.Value))
                    || (!bodyConditionEvent.HasValue && preferenceRemarks.Exists(item => item.BodyConditionKind == performance.Key.BodyConditionKind && item.BodyConditionEvent == BodyConditionEvent.NoBirthEvent) && preferenceRemarks.Exists(item => item.BodyConditionKind == performance.Key.BodyConditionKind && item.BodyConditionEvent == BodyConditionEvent.BirthEvent)))
                {
                    // If GetCriterionHeader assigns no values, these starting values are the ones
                    // stored on the performance.
                    string remarkName = " ";
                    string criterionName = string.Empty;
                    performance.Name = BodyConditionRule.GetCriterionHeader(preferenceRemarks, remarks, performance.Key.BodyConditionKind, performance.Key.BodyConditionCriterion, out criterionName, out remarkName);

                    performance.CriterionName = criterionName;
                    performance.RemarkName = remarkName;
                    // The performance objects come from GetListPerformanceKey and are changed in
                    // place before being cached.
                    this.PerformanceCache.Add(performance.Key, performance);
                }
                #endregion
            }
        }

        /// <summary>
        /// Load fully specified Performance
        /// </summary>
        /// <param name="key">key.</param>
        /// <returns>Entity</returns>
        public BodyConditionPerformance GetEntity(BodyConditionKey key)
        {
            // An unknown key returns a new empty performance, never null.
            BodyConditionPerformance entity = new BodyConditionPerformance();
            if (this.PerformanceCache.ContainsByTechnicalKey(key))
            {
                entity = this.PerformanceCache.GetByTechnicalKey(key);
            }

            return entity;
        }
    }
}
