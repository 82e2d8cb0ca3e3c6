using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Service métier de gestion de l'analyse du taux de fertilité des truies (synthèse et suivi des retours en chaleurs)
    /// </summary>
    public class FertilityAnalysisService : ServiceBase, IFertilityAnalysisService
    {
        /// <summary>
        /// Obtenir le calcul de la synthèse de l'analyse du taux de fertilité des truies
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="filter">Le filtre</param>
        /// <param name="today">Date du jour (pour gérer le fuseau horaire)</param>
        /// <returns>Données de la résultante</returns>
        public BusinessResult<SowFertilityAnalysisLoaded> LoadSowFertilityAnalysis(int specificationId, Guid farmId, FilterSowFertilityAnalysis filter, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            var businessResult = new BusinessResult<SowFertilityAnalysisLoaded>();
            businessResult.Value = new SowFertilityAnalysisLoaded();

            // This is synthesis only, with no page size, so pagination never applies and NextKey
            // stays null.
            var businessResultPaginated = LoadSowFertilityAnalysis(specificationId, farmId, filter, today, true, false);
            businessResult.Merge(businessResultPaginated);
            if (businessResult.IsSuccess)
            {
                // The paginated result is returned as a plain result, and its NextKey is
                // discarded.
                businessResult.Value = businessResultPaginated.Value;
            }

            return businessResult;
        }

        /// <summary>
        /// Obtenir le calcul de l'analye du taux de fertilité des truies par couvertures
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="filter">Le filtre</param>
        /// <param name="today">Date du jour (pour gérer le fuseau horaire)</param>
        /// <param name="nbMax">Nombre maximum d'éléments à retourner</param>
        /// <param name="lastSowId">Données pour la pagination ; identifiant de la dernière truie affichée</param>
        /// <returns>Données de la résultante</returns>
        public PaginatedBusinessResult<Guid?, SowFertilityAnalysisLoaded> LoadSowFertilityAnalysisCoverings(int specificationId, Guid farmId, FilterSowFertilityAnalysis filter, DateTime today, int nbMax, Guid? lastSowId)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // This is the detail list only. nbMax and lastSowId drive paging by sow.
            return LoadSowFertilityAnalysis(specificationId, farmId, filter, today, false, true, nbMax, lastSowId);
        }

        /// <summary>
        /// Obtenir le calcul de l'analyse du taux de fertilité des truies
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="filter">Le filtre</param>
        /// <param name="today">Date du jour (pour gérer le fuseau horaire)</param>
        /// <param name="synthesis">Ajouter le calcul de la synthèse</param>
        /// <param name="detailCovering">Ajouter le calcul de l'analyse par couvertures</param>
        /// <param name="nbMax">Nombre maximum d'éléments à retourner</param>
        /// <param name="lastSowId">Données pour la pagination ; identifiant de la dernière truie affichée</param>
        /// <returns>Données de la résultante</returns>
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "Acceptable")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        private static PaginatedBusinessResult<Guid?, SowFertilityAnalysisLoaded> LoadSowFertilityAnalysis(int specificationId, Guid farmId, FilterSowFertilityAnalysis filter, DateTime today, bool synthesis, bool detailCovering, int? nbMax = null, Guid? lastSowId = null)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (!synthesis && !detailCovering)
            {
                // At least one of the two outputs must be requested. Otherwise the method would
                // load everything and return nothing.
                throw new ArgumentNullException("synthesis");
            }

            var businessResult = new PaginatedBusinessResult<Guid?, SowFertilityAnalysisLoaded>();
            businessResult.Value = new SowFertilityAnalysisLoaded();
            // A null NextKey means there is no further page, unless pagination sets one below.
            businessResult.NextKey = null;

            // 0. Initaliser la période couverte si elle n'est pas renseignée
            if (synthesis && filter.IsPeriodSelected)
            {
                if (!filter.PeriodEndDate.HasValue)
                {
                    // This writes into the caller's filter object. The defaulted end date is
                    // therefore visible to the caller after the call.
                    filter.PeriodEndDate = today;
                    // Compléter dynamiquement la date max de la période si l'analyse porte sur une seule unité de production
                    if (filter.ProductionUnitIds.Count == IntegerHelper.One)
                    {
                        // The end date can be derived from the farm's latest activity only when a
                        // single production unit is analysed. With several units, it stays equal
                        // to today.
                        var businessResultBreedingLastInformation = new BreedingResultService().LoadBreedingLastInformation(specificationId, filter.ProductionUnitIds.First());
                        businessResult.Merge(businessResultBreedingLastInformation);
                        // If the last information fails to load, the merged failure stops every
                        // later step. If it loads but is empty, the end date simply stays today.
                        if (businessResult.IsSuccess
                            && EnumerableHelper.IsNotNullOrEmpty(businessResultBreedingLastInformation.Value))
                        {
                            // la date max de la période est déduite des derniers mouvements de l'élevage
                            filter.PeriodEndDate = FertilityAnalysisRule.InitPeriodDateEnd(businessResultBreedingLastInformation.Value, filter.PeriodDuration.GetValueOrDefault(), ServiceContext.Current.InstalledLicence.Country, today);
                        }
                    }
                }
            }

            // 1. Vérifier la plage de date sur un lot
            if (businessResult.IsSuccess)
            {
                var businessResultBatch = FertilityAnalysisRule.CheckSowFilter(filter);
                businessResult.Merge(businessResultBatch);
            }

            // 2. Obtenir la liste des identifiants des lots
            List<Guid> batchIds = null; // Obtenir l'ensemble des lots
            var businessResultBatches = new BusinessResult<List<Batch>>();
            if (businessResult.IsSuccess)
            {
                if (filter.IsBatchSelected || filter.IsLastBatchSelected)
                {
                    // Batches are loaded for the first production unit only. Batch and last-batch
                    // filters therefore assume a single unit.
                    businessResultBatches = BatchDal.LoadBatches(ServiceContext.Current.DomainId, filter.ProductionUnitIds.First(), BatchPart.Undefined);
                    businessResult.Merge(businessResultBatches);
                }

                // Here batchIds stays null for period or batch selection and is filled only for
                // the last-N-batches mode. The sow loading and the calculation receive this null
                // as "no batch restriction from last batches".
                if (businessResult.IsSuccess
                    && filter.IsLastBatchSelected)
                {
                    // Obtenir la liste des N derniers lots
                    batchIds = FertilityAnalysisRule.GetLastBatches(filter.BatchesNumber.Value, filter.BatchesEvent.Value, businessResultBatches.Value)
                     .Select(batch => batch.Id)
                     .ToList();
                }
            }

            // 3. Obtenir la liste des truies
            var sows = new Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>();
            if (businessResult.IsSuccess)
            {
                // lastSowId is passed to the sow loading. Each page is intended to start after the
                // sow that ended the previous page.
                var businessResultFertilityAnalysisSows = FertilityAnalysisDal.LoadSows(ServiceContext.Current.DomainId, filter, batchIds, lastSowId);
                businessResult.Merge(businessResultFertilityAnalysisSows);
                if (businessResult.IsSuccess)
                {
                    sows = businessResultFertilityAnalysisSows.Value;
                }
            }

            // 4. Obtenir la liste des évènements de reproduction
            var events = new List<FertilityAnalysisBreedingEvent>();
            if (businessResult.IsSuccess)
            {
                // The dictionary is keyed per production unit and sow, so one sow can appear more
                // than once. Distinct avoids asking for its events twice.
                var sowIds = sows.Values.Select(sow => sow.SowId).Distinct().ToList();

                // Covering details are loaded only when they are needed: for the detail list, or
                // for a synthesis filtered on a covering boar.
                var businessResultFertilityAnalysisBreedingEvents = FertilityAnalysisDal.LoadBreedingEvents(ServiceContext.Current.DomainId, filter.ProductionUnitIds, sowIds, (synthesis && !filter.CoveringBoarId.IsNullOrEmpty()) || detailCovering);
                businessResult.Merge(businessResultFertilityAnalysisBreedingEvents);
                if (businessResult.IsSuccess)
                {
                    events = businessResultFertilityAnalysisBreedingEvents.Value;
                }
            }

            // 5. Obtenir la liste des remarques
            List<Remark> remarks = null;
            // Remark definitions are loaded only when the filter asks for remarks. Otherwise
            // remarks stays null for the calculation.
            if (businessResult.IsSuccess
                && filter.Remarks.IsNotNullOrEmpty())
            {
                var businessResultRemarks = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.SowFertilityAnalysis, null, RemarkPart.Undefined);
                businessResult.Merge(businessResultRemarks);
                if (businessResult.IsSuccess)
                {
                    remarks = businessResultRemarks.Value;
                }
            }

            // 6. Obtenir la liste des valeurs pour les remarques
            var remarksValues = new Dictionary<Guid, RemarkValues>();
            // Remark values are needed by the detail list, which shows them per covering. The
            // synthesis needs them only when it filters on remarks.
            if (businessResult.IsSuccess
                && ((synthesis && filter.Remarks.IsNotNullOrEmpty()) || detailCovering))
            {
                // Events without a covering cannot carry a fertility-analysis remark, so they are
                // skipped.
                var coveringIds = events
                    .Where(item => !item.CoveringEventId.IsNullOrEmpty())
                    .Select(item => item.CoveringEventId.Value)
                    .ToList();

                var businessResultRemarkValues = RemarkDal.LoadRemarkValues(ServiceContext.Current.DomainId, RemarkConceptKind.SowFertilityAnalysis, RemarkSubConceptKind.SowFertilityAnalysisDetail, coveringIds);
                businessResult.Merge(businessResultRemarkValues);
                // An empty result keeps the empty dictionary already created. Later lookups
                // therefore never deal with null.
                if (businessResult.IsSuccess
                    && businessResultRemarkValues.Value.IsNotNullOrEmpty())
                {
                    remarksValues = businessResultRemarkValues.Value;
                }
            }

            // 7. Obtenir les préférences de limites
            PreferenceLimit preference = null;
            if (businessResult.IsSuccess)
            {
                var businessResultPreferences = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
                businessResult.Merge(businessResultPreferences);
                if (businessResult.IsSuccess
                    && businessResultPreferences.Value != null)
                {
                    // A missing preference leaves null for the calculation rather than failing the
                    // load.
                    preference = businessResultPreferences.Value;
                }
            }

            // 8. Calcul de l'analyse du taux de fertilité des truies
            if (businessResult.IsSuccess)
            {
                // Détailler par Finalité de fécondation + Calcul des compteurs dénombrements
                businessResult.Value = FertilityAnalysisRule.CalculationSowFertilityAnalysisCriteriaCounters(today, events, sows, remarksValues, remarks, filter, batchIds, preference, synthesis, detailCovering, false, businessResultBatches.Value);
                if (synthesis)
                {
                    // Non détaillés par Finalité de fécondation
                    var fertilityAnalysisSemiElaboratedCriteria = FertilityAnalysisRule.SumFertilityAnalysisCriteriaCounters(businessResult.Value.FertilityAnalysisSemiElaboratedCriteria, filter);
                    // The summed, non-detailed counters are appended to the same list as the
                    // per-purpose counters. Both kinds are therefore returned together.
                    businessResult.Value.FertilityAnalysisSemiElaboratedCriteria.AddRange(fertilityAnalysisSemiElaboratedCriteria);

                    // Ne conserver que les dénombrements sommés dans le cas d'un élevage comportant plusieurs unités de production
                    if (filter.ProductionUnitIds.Count > IntegerHelper.One)
                    {
                        // With several production units, only the rows of the grouping virtual
                        // unit remain, which hold the farm-wide sums.
                        businessResult.Value.FertilityAnalysisSemiElaboratedCriteria.RemoveAll(item => !item.ProductionUnitId.IsEqual(FertilityAnalysisRule.GroupingVirtualProductionUnitId));
                    }
                }
                else
                {
                    // In detail-only mode the filter and synthesis counters are dropped, so each
                    // page carries only coverings and boars.
                    businessResult.Value.Filter = null;
                    businessResult.Value.FertilityAnalysisSemiElaboratedCriteria.Clear();
                }

                // 9. Récupérer la liste des verrats
                if (detailCovering)
                {
                    // Dénombrement du nombre de couvertures et identifiants des verrats
                    int countCoverings = 0;
                    var coverings = new List<FertilityAnalysisCovering>();
                    var boarBaseIds = new HashSet<Guid>();
                    // Pagination counts coverings, not sows. Once the nbMax-th covering is
                    // reached, its sow becomes NextKey and the rest of that sow's coverings are
                    // still kept. The loop stops at the first covering of a different sow.
                    // Example: with nbMax = 3 and sows A, A, B, B, B, C, the coverings A, A, B, B,
                    // B are kept, NextKey is B, and the loop stops at C. A sow's coverings are
                    // therefore never split across pages. This relies on the calculated list being
                    // grouped by sow.
                    foreach (var item in businessResult.Value.Coverings)
                    {
                        if (nbMax.HasValue)
                        {
                            // Pagination sur la truie
                            countCoverings++;
                            // Setting NextKey on every match would move it forward. Only the exact
                            // nbMax-th covering fixes it, so later coverings are compared against
                            // that one sow.
                            if (countCoverings == nbMax.Value)
                            {
                                businessResult.NextKey = item.SowId;
                            }
                            else if (countCoverings > nbMax.Value
                                && !item.SowId.IsEqual(businessResult.NextKey))
                            {
                                // Ignorer les couvertures des truies suivantes
                                break;
                            }

                            // The page list is filled only when nbMax is given. Without nbMax, the
                            // full calculated list stays in place untouched.
                            coverings.Add(item);
                        }

                        // Remark values and boar ids are collected only for coverings the loop
                        // reaches. After the break, the coverings that follow get neither.
                        if (remarksValues.ContainsKey(item.CoveringId))
                        {
                            item.RemarkValues = remarksValues[item.CoveringId];
                        }

                        // Identifiant des verrats
                        if (!item.CoveringBoarId1.IsNullOrEmpty()
                            && !boarBaseIds.Contains(item.CoveringBoarId1.Value))
                        {
                            boarBaseIds.Add(item.CoveringBoarId1.Value);
                        }

                        if (!item.CoveringBoarId2.IsNullOrEmpty()
                            && !boarBaseIds.Contains(item.CoveringBoarId2.Value))
                        {
                            boarBaseIds.Add(item.CoveringBoarId2.Value);
                        }

                        if (!item.CoveringBoarId3.IsNullOrEmpty()
                            && !boarBaseIds.Contains(item.CoveringBoarId3.Value))
                        {
                            boarBaseIds.Add(item.CoveringBoarId3.Value);
                        }

                        if (!item.CoveringBoarId4.IsNullOrEmpty()
                            && !boarBaseIds.Contains(item.CoveringBoarId4.Value))
                        {
                            boarBaseIds.Add(item.CoveringBoarId4.Value);
                        }
                    }

                    if (nbMax.HasValue)
                    {
                        // If nothing was cut off, the last page has been reached. NextKey is reset
                        // so that a page ending exactly on nbMax does not ask for an empty next
                        // page.
                        if (businessResult.Value.Coverings.Count == coverings.Count)
                        {
                            // Pas de pagination
                            businessResult.NextKey = null;
                        }
                        else
                        {
                            // Ne garder que les couvertures liées à N truies affichées max + couvertures de la truie précédente en bas de page
                            businessResult.Value.Coverings = coverings;
                        }
                    }

                    // Ajouter l'identifiant du verrat pour l'affichage des filtres
                    if (!filter.CoveringBoarId.IsNullOrEmpty()
                        && !boarBaseIds.Contains(filter.CoveringBoarId.Value))
                    {
                        // The boar chosen in the filter is loaded even if no displayed covering
                        // uses it, so the filter can still show it.
                        boarBaseIds.Add(filter.CoveringBoarId.Value);
                    }

                    // Charger les informations des verrats
                    if (!boarBaseIds.IsEmpty())
                    {
                        var businessResultBoars = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, boarBaseIds);
                        businessResult.Merge(businessResultBoars);
                        // This tests the boar load itself. Its failure is still merged into the
                        // result above.
                        if (businessResultBoars.IsSuccess)
                        {
                            businessResult.Value.Boars.AddRange(businessResultBoars.Value);
                        }
                    }
                }
                else
                {
                    // In synthesis-only mode the coverings are cleared, so the summary result
                    // carries no detail list.
                    businessResult.Value.Coverings.Clear();
                    businessResult.Value.Boars.Clear();
                }
            }

            return businessResult;
        }
    }
}
