using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Fournisseur de données des traitements sanitaires planifiés.
    /// </summary>
    public class ScheduledHealthTreatmentDataProvider : BusinessDataProviderBase
    {
        #region propriétés

        /// <summary>
        /// Description du cache des traitements sanitaires planifiés.
        /// </summary>
        private static CacheDescription<ScheduledHealthTreatmentKey, ScheduledHealthTreatment> _scheduledHealthTreatmentCacheDescription =
            new CacheDescription<ScheduledHealthTreatmentKey, ScheduledHealthTreatment>(ObjectScope.Application);

        /// <summary>
        /// Cache de données des traitements sanitaires planifiés.
        /// </summary>
        private Cache<ScheduledHealthTreatmentKey, ScheduledHealthTreatment> ScheduledTreatmentCache
        {
            get
            {
                return InstanceFor(_scheduledHealthTreatmentCacheDescription);
            }
        }

        /// <summary>
        /// Description du fournisseur de données des traitements sanitaires planifiés.
        /// </summary>
        public static readonly BusinessDataProviderDescription<ScheduledHealthTreatmentDataProvider> Description =
            new BusinessDataProviderDescription<ScheduledHealthTreatmentDataProvider>(ObjectScope.Application);

        #endregion

        #region méthodes

        /// <summary>
        /// Vide le cache des traitements sanitaires planifiés.
        /// </summary>
        public void Clear()
        {
            // Unlike the breeder cache, this one is never keyed by production unit, so callers
            // decide when to empty it.
            ScheduledTreatmentCache.Clear();
        }

        /// <summary>
        /// Méthode d'ajout d'un traitements sanitaires planifiés au cache des traitements sanitaires planifiés.
        /// </summary>
        /// <param name="scheduledTreatments">Traitements sanitaires planifiés à ajouter au cache des traitements sanitaires planifiés.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "scheduledTreatments est bien testé")]
        public void AddToCache(
            IEnumerable<ScheduledHealthTreatment> scheduledTreatments)
        {
            // A null or empty sequence is ignored rather than rejected.
            if (!EnumerableHelper.IsNullOrEmpty(scheduledTreatments))
            {
                foreach (var scheduledTreatment in scheduledTreatments)
                {
                    // No removal first, unlike UpdateToCache; adding a key that is already cached
                    // goes straight to Cache.Add, so use UpdateToCache to replace entries.
                    ScheduledTreatmentCache.Add(scheduledTreatment.Key, scheduledTreatment);
                }
            }
        }

        /// <summary>
        /// Méthode de mise à jour d'un traitement sanitaire planifié dans le cache des traitements sanitaires planifiés.
        /// </summary>
        /// <param name="scheduledTreatment">Traitement sanitaire planifié à mettre à jour dans le cache des traitements planifiés.</param>
        public void UpdateToCache(ScheduledHealthTreatment scheduledTreatment)
        {
            if (scheduledTreatment == null)
            {
                throw new ArgumentNullException("scheduledTreatment");
            }

            // Remove then add gives replace-or-insert behaviour for a single treatment.
            if (ScheduledTreatmentCache.ContainsByTechnicalKey(scheduledTreatment.Key))
            {
                ScheduledTreatmentCache.RemoveByTechnicalKey(scheduledTreatment.Key);
            }
            ScheduledTreatmentCache.Add(scheduledTreatment.Key, scheduledTreatment);
        }

        /// <summary>
        ///  Méthode utilitaire de récupération d'un traitement sanitaire planifié dans le cache des traitements sanitaires planifiés.
        /// </summary>
        /// <param name="scheduledTreatmentKey">Clé du traitement sanitaire planifié à récupérer dans le cache des traitements sanitaires planifiés.</param>
        /// <returns>Traitement sanitaire planifié issu du cache des traitements sanitaires planifiés ou null si le traitement sanitaire planifié n'est pas présent dans le cache.</returns>
        public ScheduledHealthTreatment LoadScheduledTreatment(ScheduledHealthTreatmentKey scheduledTreatmentKey)
        {
            ScheduledHealthTreatment scheduledTreatmentResult = null;
            // Cache-only lookup; an absent key yields null.
            if (ScheduledTreatmentCache.ContainsByTechnicalKey(scheduledTreatmentKey))
            {
                scheduledTreatmentResult = ScheduledTreatmentCache.GetByTechnicalKey(scheduledTreatmentKey);
            }
            return scheduledTreatmentResult;
        }

        #endregion
    }
}
