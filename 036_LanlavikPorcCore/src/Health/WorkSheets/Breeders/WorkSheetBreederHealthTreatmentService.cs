using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Health.Projections;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments;
using Lanlavik.Porc.Core.Health.Lists;
using static Lanlavik.Progiciel.ServiceModel.ServiceContext;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Service pour la feuille de travail des soins truies
    /// </summary>
    public class WorkSheetBreederHealthTreatmentService : Lanlavik.ServiceModel.ServiceBase, IWorkSheetBreederHealthTreatmentService
    {
        /// <summary>
        /// Retourne une page de la feuille de travail des soins truies
        /// </summary>
        /// <param name="farmGroupId">groupe auquel appartient l'unité de production</param>
        /// <param name="filter">DTO que l'on passe en argument qui regroupe notre filtre</param>
        /// <param name="firstTreatmentKey">Clé du premier soin à retourner dans la page</param>
        /// <param name="nbRecord">Nb de lignes que l'on charge</param>
        /// <param name="today">Date du jour sur le client</param>
        /// <returns>PaginatedBusinessResult contenant la page de soin truie chargée</returns>
        public PaginatedBusinessResult<string, WorkSheetBreederHealthTreatmentLoaded> LoadWorkSheetBreederHealthTreatmentPaginated(Guid farmGroupId, FilterWorkSheetBreederHealthTreatment filter, string firstTreatmentKey, int nbRecord, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            var paginatedResult = new PaginatedBusinessResult<string, WorkSheetBreederHealthTreatmentLoaded>();
            paginatedResult.Value = new WorkSheetBreederHealthTreatmentLoaded();
            var breederIds = new HashSet<Guid>();

            // recherche de nos soins à l'aide de la projection
            var projections = new List<ProjectionHealthTreatment>();
            // The projection both lists the treatments to page and supplies each breeder's
            // pregnancy duration used further down.
            var result = new HealthProtocolService().GetHealthProtocolProjection(farmGroupId, CreateBreederProjectionFilter(filter, today), today);
            paginatedResult.Merge(result);
            if (paginatedResult.IsSuccess)
            {
                projections = result.Value.Treatments;
            }

            // A partir des résultats de la projection, on va charger la liste des soins.
            if (paginatedResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(projections))
            {
                // With no key the page starts at the first treatment; otherwise treatments are
                // skipped until one matches the key, ignoring case.
                bool isPastKey = String.IsNullOrEmpty(firstTreatmentKey);
                int offset = 0;

                foreach (ProjectionHealthTreatment projection in projections)
                {
                    // The first treatment past a full page becomes NextKey; it stays null when the
                    // list ends first. With nbRecord 20 and 45 treatments, pages start at items 1,
                    // 21 and 41, and the third has no NextKey.
                    if (offset >= nbRecord)
                    {
                        paginatedResult.NextKey = projection.Key;
                        break;
                    }
                    if (!isPastKey)
                    {
                        // A key that matches no treatment returns an empty page with no NextKey.
                        if (!firstTreatmentKey.Equals(projection.Key, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }

                        isPastKey = true;
                    }

                    // Ajout du soin à la liste
                    paginatedResult.Value.HealthTreatments.Add(projection);
                    // Every paged treatment must carry a BreederId, since Value throws on null.
                    breederIds.Add(projection.BreederId.Value);
                    offset++;
                }

                // Breeders are loaded only for the treatments of this page, not for the whole
                // projection.
                var healthTreatmentBreeders = ScheduledHealthTreatmentDal.LoadHealthTreatmentBreeders(Current.DomainId, filter.ProductionUnitId, breederIds, today);

                paginatedResult.Merge(healthTreatmentBreeders);

                if (healthTreatmentBreeders.IsSuccess && 
                    EnumerableHelper.IsNotNullOrEmpty(healthTreatmentBreeders.Value))
                {
                    paginatedResult.Value.Breeders = healthTreatmentBreeders.Value;

                    foreach (var breeder in paginatedResult.Value.Breeders.Values)
                    {
                        // Pregnancy duration is copied from the projection only for breeders it
                        // knows; others keep the loaded value.
                        if (result.Value.Breeders.ContainsKey(breeder.Id))
                        {
                            breeder.PregnancyDuration = result.Value.Breeders[breeder.Id].PregnancyDuration;
                        }
                    }
                }
            }

            return paginatedResult;
        }

        /// <summary>
        /// Création d'un filtre à l'aide des paramètres passés en argument (filtre) / Spécifique à l'activité reproducteur
        /// </summary>
        /// <param name="filter">DTO du filtre passé en paramètre utilisé pour faire le mapping vers un filtre pour la projection</param>
        /// <param name="today">Date du jour sur le client</param>
        /// <returns>HealthProjectionFilter filtre d'entrée pour la méthode de chargement de la projection</returns>
        private static HealthProjectionFilter CreateBreederProjectionFilter(FilterWorkSheetBreederHealthTreatment filter, DateTime today)
        {
            HealthProjectionFilter projectionFilter = new HealthProjectionFilter();
            projectionFilter.BreederLocalizationIds = filter.LocalizationIds;
            // Missing entry dates become open bounds, so no entry-date limit applies.
            projectionFilter.EntryDateFrom = filter.EntryDateFrom.GetValueOrDefault(DateTime.MinValue);
            projectionFilter.EntryDateTo = filter.EntryDateTo.GetValueOrDefault(DateTime.MaxValue);
            projectionFilter.IsExcludedToCull = filter.IsExcludedToCull;
            projectionFilter.IsExcludedTreated = filter.IsExcludedTreated;
            projectionFilter.IsNotVaccine = filter.IsNotVaccine;
            projectionFilter.IsVaccine = filter.IsVaccine;

            // With no population chosen, the default covers the tarie, breeder and mating
            // populations.
            if (EnumerableHelper.IsNullOrEmpty(filter.Populations))
            {
                projectionFilter.Populations.Add(HealthProtocolPopulation.TARIE);
                projectionFilter.Populations.Add(HealthProtocolPopulation.BREEDER);
                projectionFilter.Populations.Add(HealthProtocolPopulation.MATING);
            }
            else
            {
                projectionFilter.Populations = filter.Populations;
            }

            projectionFilter.ProductionUnitId = filter.ProductionUnitId;
            projectionFilter.ProtocolIds = filter.ProtocolIds;
            // The In operator is set only when sow groups are given; otherwise the operator is
            // left unset.
            if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
            {
                projectionFilter.SowsGroupOperator = Porc.Core.Common.CompareOperator.In;
            }
            projectionFilter.SowsGroupIds = filter.SowsGroupIds;
            projectionFilter.TreatmentBatchIds = new List<Guid>();

            // A batch selection overrides the date filter: the range runs from today with no end,
            // and the filter's DateFrom and DateTo are ignored.
            if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
            {
                // when a batch is selected, no need to choose the dates : all treatments until today
                projectionFilter.TreatmentBatchIds = filter.BatchIds;
                projectionFilter.TreatmentDateFrom = today;
                projectionFilter.TreatmentDateTo = DateTime.MaxValue;
            }
            else
            {
                projectionFilter.TreatmentDateFrom = filter.DateFrom.GetValueOrDefault(DateTime.MinValue);
                projectionFilter.TreatmentDateTo = filter.DateTo.GetValueOrDefault(DateTime.MaxValue);
            }

            // filtre utilisé uniquement pour le performance loader
            projectionFilter.TreatmentLocalizationIds = null;

            projectionFilter.VeterinaryProductIds = filter.VeterinaryProductIds;

            return projectionFilter;
        }
    }
}
