using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Fournisseur de données des reproducteurs de traitement sanitaire.
    /// </summary>
    public class HealthTreatmentBreederDataProvider : BusinessDataProviderBase
    {
        #region propriétés

        /// <summary>
        /// Description du fournisseur de données des reproducteurs de traitement sanitaire.
        /// </summary>
        public static readonly BusinessDataProviderDescription<HealthTreatmentBreederDataProvider> Description =
            new BusinessDataProviderDescription<HealthTreatmentBreederDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Description du cache des reproducteurs de traitement sanitaire.
        /// </summary>
        private static CacheDescription<Guid, HealthTreatmentBreeder> _healthTreatmentBreederCacheDescription =
            new CacheDescription<Guid, HealthTreatmentBreeder>(ObjectScope.Application);

        /// <summary>
        /// Cache contenant la liste des reproducteurs des traitements actifs.
        /// </summary>
        private Cache<Guid, HealthTreatmentBreeder> BreederCache
        {
            get
            {
                return InstanceFor(_healthTreatmentBreederCacheDescription);
            }
        }

        /// <summary>
        /// Unité de production traitée.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        #endregion

        #region méthodes

        /// <summary>
        /// Chargement des reproducteurs.
        /// </summary>
        /// <param name="productionUnitId"></param>
        /// <param name="text"></param>
        /// <param name="nb"></param>
        /// <param name="treatmentDate"></param>
        /// <param name="excludeCulled"></param>
        /// <returns></returns>
        public BusinessResult<List<HealthTreatmentBreeder>> LoadBreeders(
            Guid productionUnitId,
            string text,
            int nb,
            DateTime? treatmentDate,
            bool excludeCulled)
        {
            // The cache holds breeders of a single production unit, so switching unit empties it
            // before any new entry lands; the same guard in AddToCache keeps a direct caller from
            // mixing units.
            if (!GuidHelper.IsEqual(_productionUnit, productionUnitId))
            {
                BreederCache.Clear();
                _productionUnit = productionUnitId;
            }

            var result = new BusinessResult<List<HealthTreatmentBreeder>>();
            result.Value =
                new List<HealthTreatmentBreeder>();
            // An empty or null search text makes no service call and returns success with an empty
            // list, not a null value.
            if (!string.IsNullOrEmpty(text))
            {
                var resultLoadBreeders =
                    ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.LoadBreederHealthTreatmentBreeders(
                        productionUnitId, text, nb, treatmentDate, DateTime.Today);

                // Merging first means a failed call still carries its messages back, while the
                // list stays empty because the loop below is skipped.
                result.Merge(resultLoadBreeders);

                if (resultLoadBreeders.IsSuccess &&
                    !EnumerableHelper.IsNullOrEmpty(resultLoadBreeders.Value))
                {
                    foreach (var healthTreatmentBreeder in resultLoadBreeders.Value)
                    {
                        // Every loaded breeder is cached, culled ones included, so LoadBreeder can
                        // still resolve a breeder that this search filtered out.
                        AddToCache(
                            healthTreatmentBreeder,
                            productionUnitId);

                        // On exclut les reproducteurs réformés
                        if (excludeCulled)
                        {
                            // A breeder with no output date is kept. One whose output date falls
                            // strictly before the treatment day (or today when no date is given)
                            // is dropped; leaving on the treatment day itself still counts as
                            // present. Example: output on the 3rd with treatment on the 5th is
                            // excluded, output on the 5th is kept.
                            if (healthTreatmentBreeder.OutputDate != null &&
                                !DateHelper.IsGreaterThanOrEqualTo(
                                    healthTreatmentBreeder.OutputDate,
                                    treatmentDate ?? DateTime.Today,
                                    DateComparisonType.DateOnly))
                            {
                                continue;
                            }
                        }

                        result.Value.Add(healthTreatmentBreeder);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des reproducteurs.
        /// </summary>
        /// <param name="specificationId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="treatmentDate"></param>
        /// <param name="text"></param>
        /// <param name="nb"></param>
        /// <returns></returns>
        public BusinessResult<List<HealthTreatmentBreeder>> LoadBreeders(
            int specificationId,
            Guid productionUnitId,
            DateTime? treatmentDate,
            string text,
            int nb)
        {
            if (!GuidHelper.IsEqual(_productionUnit, productionUnitId))
            {
                BreederCache.Clear();
                _productionUnit = productionUnitId;
            }

            var result = new BusinessResult<List<HealthTreatmentBreeder>>();
            result.Value =
                new List<HealthTreatmentBreeder>();
            if (!string.IsNullOrEmpty(text))
            {
                // Here the service result replaces the prepared one, so on a non-empty text the
                // returned value is whatever the service gave, possibly null, and no culled
                // filtering is applied.
                result =
                    ServiceProviderHelper<Inputs.PigletHealthTreatments.IPigletHealthTreatmentService>.Instance.LoadPigletHealthTreatmentBreeders(
                        specificationId,
                        productionUnitId,
                        treatmentDate,
                        text,
                        nb,
                        DateTime.Today);

                if (result.IsSuccess &&
                    !EnumerableHelper.IsNullOrEmpty(result.Value))
                {
                    foreach (var healthTreatmentBreeder in result.Value)
                    {
                        AddToCache(
                            healthTreatmentBreeder,
                            productionUnitId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode d'ajout d'un reproducteur au cache des reproducteurs.
        /// </summary>
        /// <param name="breeder"></param>
        /// <param name="productionUnitId"></param>
        public void AddToCache(
            HealthTreatmentBreeder breeder,
            Guid productionUnitId)
        {
            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }

            if (!GuidHelper.IsEqual(_productionUnit, productionUnitId))
            {
                BreederCache.Clear();
                _productionUnit = productionUnitId;
            }

            // Removing before adding lets a reloaded breeder overwrite the cached copy instead of
            // colliding on the same identifier.
            if (BreederCache.ContainsByTechnicalKey(breeder.Id))
            {
                BreederCache.RemoveByTechnicalKey(breeder.Id);
            }
            BreederCache.Add(breeder.Id, breeder);
        }

        /// <summary>
        /// Méthode utilitaire de récupération d'un reproducteur dans le cache des reproducteurs.
        /// </summary>
        /// <param name="breederId">Identifiant du reproducteur à récupérer dans le cache.</param>
        /// <returns>Reproducteur issu du cache des reproducteurs ou null si le reproducteur en question n'est pas présent dans le cache.</returns>
        public HealthTreatmentBreeder LoadBreeder(Guid breederId)
        {
            HealthTreatmentBreeder breederResult = null;
            // Only looks in the cache; a breeder not loaded for the current production unit gives
            // null, never a service call.
            if (BreederCache.ContainsByTechnicalKey(breederId))
            {
                breederResult = BreederCache.GetByTechnicalKey(breederId);
            }
            return breederResult;
        }

        #endregion
    }
}
