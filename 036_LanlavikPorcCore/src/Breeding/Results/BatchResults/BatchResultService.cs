/*
 * Builds sow batch results, either for one selected batch or for a covering period. Both public
 * entry points load the preference averages and limits, read the breeding follow-up rows, reduce
 * them to one row per sow and hand over to LoadBatchResultDetails. That method loads the sows'
 * breeding events plus artificial weanings, computes career and batch criteria from them, builds
 * one SowBatchResult per sow or weaning, then attaches the boars used at each covering. Each step
 * runs only while the BusinessResult still reports success, so the first failure skips the
 * remaining loads.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{    
    [Service(typeof(IBatchResultService))]
    [ExceptionLogPolicy]
    public class BatchResultService : ServiceBase, IBatchResultService
    {
        #region BatchResult        

        /// <summary>
        /// Chargement des résultats de lots par lot sélectionné.
        /// </summary>
        public BusinessResult<SowBatchResultLoaded> LoadBatchResultBatch(int specificationId, Guid productionUnitId, Guid farmId, Guid batchId, DateTime today)
        {
            var result = new BusinessResult<SowBatchResultLoaded>();
            result.Value = new SowBatchResultLoaded();

            #region Paramètres qui permettent d'établir les critères

            // Average values are loaded first and the limits only if that succeeded; both are
            // merged into result, so a failure in either blocks the follow-up read.
            var preferenceService = new PreferenceService();
            var resultPreferenceAverage = new BusinessResult<PreferenceAverageValue>();
            var resultPreferenceLimits = new BusinessResult<PreferenceLimit>();
            // PO.PreferenceAverageValue
            resultPreferenceAverage = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
            result.Merge(resultPreferenceAverage);
            if (result.IsSuccess)
            {
                // PO.PreferenceLimit
                resultPreferenceLimits = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(resultPreferenceLimits);
            }
            #endregion
            
            #region Journal de suivis d'élevage selon le lot

            var resultBatchesFollowerUp = new BusinessResult<List<BatchesFollowUpSowParity>>();
            // The follow-up is read for this batch alone, passed as a one-item list.
            if (result.IsSuccess)
            {
                // PO.Pregnant / PO.Farrowing / PO.Abortion / PO.ArtificialWeaning
                resultBatchesFollowerUp = BatchesFollowUpDal.LoadBatchesFollowUpBatch(ServiceContext.Current.DomainId, productionUnitId, new List<Guid>() { batchId });
                result.Merge(resultBatchesFollowerUp);

                // la liste des truies concernées en mise bas sur la période vise à rester le plus précis possible, aussi la truie est prise en compte une seule fois
                // une fois calculçé, pour le critère en cours, celui-ci est complété pour ce critère, par le contenu du critère provenant des autres résultats de truie
                // celui-ci n'est pas le plus avancé dans le temps
                // de cette manière on a le résultat le plus avancé pour la truie sur ce critère
                if (result.IsSuccess)
                {
                    // Distinct with BatchesFollowUpSowParityComparer keeps the first row of each
                    // SowId in list order, so a sow that appears with several parities is passed
                    // on only once.
                    var sows = resultBatchesFollowerUp.Value.Distinct(new BatchesFollowUpSowParityComparer()).ToList();

                    // result is replaced by the details result, and the preferences loaded above
                    // only decide whether this call is made, as the details step loads its own.
                    // With null dates, the weaning read applies no date filter and covers this
                    // batch only.
                    result = LoadBatchResultDetails(specificationId, farmId, productionUnitId, batchId, null, null, sows, today);
                }
            }
            #endregion

            return result;
        }
        /// <summary>
        /// Chargement des résultats de lots par période sélectionnée.
        /// </summary>
        public BusinessResult<SowBatchResultLoaded> LoadBatchResultPeriod(int specificationId, Guid productionUnitId, Guid farmId,
            DateTime startDate, DateTime endDate, DateTime today)
        {
            var result = new BusinessResult<SowBatchResultLoaded>();
            result.Value = new SowBatchResultLoaded();

            #region Paramètres qui permettent d'établir les critères

            var preferenceService = new PreferenceService();
            var resultPreferenceAverage = new BusinessResult<PreferenceAverageValue>();
            var resultPreferenceLimits = new BusinessResult<PreferenceLimit>();
            // PO.PreferenceAverageValue
            resultPreferenceAverage = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
            result.Merge(resultPreferenceAverage);
            if (result.IsSuccess)
            {
                // PO.PreferenceLimit
                resultPreferenceLimits = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(resultPreferenceLimits);
            }
            #endregion

            #region Journal de suivis d'élevage selon la période

            var resultBatchesFollowerUp = new BusinessResult<List<BatchesFollowUpSowParity>>();
            // The period read needs the covering-to-farrowing average and the ultrasound interval
            // bounds; any unset preference is passed as 0 through GetValueOrDefault.
            if (result.IsSuccess)
            {
                // PO.Pregnant / PO.Farrowing / PO.Abortion / PO.ArtificialWeaning
                resultBatchesFollowerUp = BatchesFollowUpDal.LoadBatchesFollowUpPeriod(ServiceContext.Current.DomainId, productionUnitId, 
                    startDate, endDate, resultPreferenceAverage.Value.CoveringFarrowingAverageValue.GetValueOrDefault(),
                    resultPreferenceLimits.Value.CoveringUltrasonIntervalMin.GetValueOrDefault(), resultPreferenceLimits.Value.CoveringUltrasonIntervalMax.GetValueOrDefault());
                result.Merge(resultBatchesFollowerUp);

                // la liste des truies concernées en mise bas sur la période vise à rester le plus précis possible, aussi la truie est prise en compte une seule fois
                // une fois calculçé, pour le critère en cours, celui-ci est complété pour ce critère, par le contenu du critère provenant des autres résultats de truie
                // celui-ci n'est pas le plus avancé dans le temps
                // de cette manière on a le résultat le plus avancé pour la truie sur ce critère
                if (result.IsSuccess)
                {
                    var sows = resultBatchesFollowerUp.Value.Distinct(new BatchesFollowUpSowParityComparer()).ToList();

                    // With no batchId, the details step reads weanings of every batch, filtered by
                    // their estimated covering date against startDate and endDate.
                    result = LoadBatchResultDetails(specificationId, farmId, productionUnitId, null, startDate, endDate, sows, today);
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Chargement des résultats de lots.
        /// </summary>
        /// <param name="specificationId">l'identifiant du paramétrage.</param>
        /// <param name="productionUnitId">l'identifiant de l'unité de production.</param>
        /// <param name="batchId">l'identifiant du lot ( selon le modèle choisi).</param>
        /// <param name="startDate">la date de début de la période.</param>
        /// <param name="endDate">la date de fin de la période.</param>
        /// <returns>les résultats de lots.</returns>
        private static BusinessResult<SowBatchResultLoaded> LoadBatchResultDetails(int specificationId, Guid farmId, Guid productionUnitId, Guid? batchId, DateTime? startDate, 
            DateTime? endDate, List<BatchesFollowUpSowParity> sows, DateTime today)
        {
            var result = new BusinessResult<SowBatchResultLoaded>();
            result.Value = new SowBatchResultLoaded();

            // The events loaded into this result are extended in place with the artificial
            // weanings, and that combined list feeds both the career and the batch calculations.
            var resultCareerResultBreddingEvents = new BusinessResult<List<SowCareerResultBreedingEvent>>();
            #region Paramètres qui permettent d'établir les critères

            var preferenceService = new PreferenceService();
            // The limits are loaded at once, but their result is merged only further down, before
            // the averages are read.
            var resultPreferenceLimits = preferenceService.LoadPreferenceBreedingLimit(specificationId);
            var resultPreferenceAverage = new BusinessResult<PreferenceAverageValue>();
            #endregion

            #region chargement des entités à retraiter en mémoire

            var bath = new Batch();
            // dateParam holds at most one entry mapping startDate to endDate and stays empty in
            // batch mode.
            var dateParam = new Dictionary<DateTime?, DateTime?>();
            var results = new List<SowBatchResult>();
            // criterions is keyed by breeder and parity and stays empty when there are no events,
            // in which case every row gets a blank career criterion.
            var criterions = new Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion>();
            #endregion

            #region Récupérer les préférences : Délai moyen de mise bas après saillie & les préférences limites

            result.Merge(resultPreferenceLimits);
            if (result.IsSuccess)
            {
                resultPreferenceAverage = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
                result.Merge(resultPreferenceAverage);
            }
            #endregion

            #region Chargement des événements d'élevage (DAL) - truies du lot sélectionné + sevrages artificiels

            // Breeding events are loaded only for the deduplicated sows handed in.
            if (result.IsSuccess)
            {
                // PO.Pregnant / PO.Farrowing / PO.Abortion 
                resultCareerResultBreddingEvents = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, sows, true);
                result.Merge(resultCareerResultBreddingEvents);
            }

            if (result.IsSuccess)
            {
                // PO.ArtificialWeaning
                var batchIds = new List<Guid>();
                // Without a batchId the list stays empty, which makes the weaning read cover every
                // batch of the production unit; batch mode passes null dates, so no date filter
                // applies there.
                if (batchId.HasValue)
                {
                    batchIds.Add(batchId.Value);
                }
                var resultArtificialWeanings = BatchResultDal.LoadArtificialWeanings(ServiceContext.Current.DomainId, productionUnitId, batchIds
                    , startDate, endDate, resultPreferenceAverage.Value.CoveringFarrowingAverageValue.GetValueOrDefault());
                result.Merge(resultArtificialWeanings);
                // Weanings are appended after the sow events, and only when their read succeeded.
                if (result.IsSuccess)
                {
                    resultCareerResultBreddingEvents.Value.AddRange(resultArtificialWeanings.Value);
                }
            }
            #endregion

            #region Calcul des critères de carrière

            // Career criteria need at least one event: counters are computed from the events,
            // today and three limits (an unset limit counts as 0), then turned into results keyed
            // by breeder and parity.
            if (result.IsSuccess && !resultCareerResultBreddingEvents.Value.IsNullOrEmpty())
            {
                // PO.Pregnant + PO.Farrowing + PO.Abortion + PO.ArtificialWeaning retraité ci dessus et PO.PreferenceLimit
                criterions = SowCareerCriterionRule.CalculationCareerResults(SowCareerCriterionRule.CalculationCareerCriteriaCounters(resultCareerResultBreddingEvents.Value, today, resultPreferenceLimits.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                    resultPreferenceLimits.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), resultPreferenceLimits.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), true));                
            }
            #endregion

            #region Calcul des critères pour les lots

            if (result.IsSuccess && !resultCareerResultBreddingEvents.Value.IsNullOrEmpty())
            {
                #region Lot sélectionné

                // In batch mode the batch is looked up in the covering schedule; when no batch
                // there has batchId, FirstOrDefault sets bath to null.
                if (batchId.HasValue)
                {
                    // PO.Batch
                    var batchService = new BatchService();
                    var resultSchedule = batchService.LoadBatchSchedule(specificationId, productionUnitId, BatchPart.Covering);
                    result.Merge(resultSchedule);
                    if (result.IsSuccess)
                    {
                        bath = resultSchedule.Value.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, batchId));
                    }
                }
                #endregion
                #region Periode sélectionnée
                // A start-to-end pair is added only when at least one date is given, which is the
                // period mode.
                if (startDate.HasValue || endDate.HasValue)
                {
                    dateParam.Add(startDate, endDate);
                }
                #endregion

                // The batch list is passed only in batch mode; in period mode it is null and
                // dateParam carries the period instead. The returned value supplies both
                // batch-level semi-elaborated criteria and one criterion per sow.
                var batchSemiElabo = BatchesFollowUpRule.CalculationBatchCriteriaCounters(today, batchId.HasValue, resultCareerResultBreddingEvents.Value, batchId.HasValue ? new List<Batch>() { bath } : null, dateParam, 
                    true, resultPreferenceLimits.Value, resultPreferenceAverage.Value);
                if (result.IsSuccess)
                {
                    /*resultat des truies du lot*/
                    var batchResult = BatchesFollowUpRule.CalculationBatchResults(today, batchSemiElabo.BatchSemiElaboratedCriteria, false);
                    // Only the first batch criterion is kept, so the calculation must return at
                    // least one.
                    result.Value.BatchCriterion = batchResult.BatchCriteria[0];

                    foreach (var item in batchSemiElabo.SowBatchCriteria)
                    {
                        var row = new SowBatchResult()
                        {
                            SowId = item.SowId,
                            BatchCriterion = item,
                        };
                        // Career criteria are always looked up with parity 0, the same parity
                        // given to weanings when they are read; a sow or weaning with no entry
                        // gets an empty criterion rather than null.
                        var key = new SowCareerResultCriterionKey()
                        {
                            BreederId = item.SowId,
                            Parity = 0,
                        };

                        if (criterions.ContainsKey(key))
                        {
                            row.CareerCriterion = criterions[key];
                        }
                        else
                        {
                            row.CareerCriterion = new SowCareerResultCriterion();
                        }

                        // A criterion with no sex is a weaning: the robot code and name, carried
                        // in RegisterNo and AdditionalNo, move to the nursing robot fields, and
                        // the sow-only fields are cleared.
                        if (!item.Sex.HasValue) // sevrage
                        {
                            item.NursingRobotCode = item.RegisterNo;
                            item.NursingRobotName = item.AdditionalNo;

                            item.RegisterNo = null;
                            item.AdditionalNo = null;
                            item.Parity = null;
                        }
                        results.Add(row);
                    }
                    result.Value.SowBatches.AddRange(results);

                    // report des reproducteurs mâles utilisés
                    if (result.IsSuccess)
                    {
                        // s'il y a des lots avec des saillies
                        var coveringIds = batchSemiElabo.SowBatchCriteria.Where(item => item.CoveringId.HasValue).Select(item => item.CoveringId.Value).ToList();
                        // Boar ids are fetched for every covering referenced by a criterion, as a
                        // map from covering id to its boars; a criterion whose covering is missing
                        // from the map keeps its current BoarIds.
                        var resultCoveringIdBoarIds = BreedingCoveringDal.LoadCoveringBoarIds(ServiceContext.Current.DomainId, coveringIds);
                        result.Merge(resultCoveringIdBoarIds);
                        if (result.IsSuccess)
                        {
                            foreach (var item in result.Value.SowBatches)
                            {
                                if (item.BatchCriterion.CoveringId.HasValue)
                                {
                                    if (resultCoveringIdBoarIds.Value.ContainsKey(item.BatchCriterion.CoveringId.Value))
                                    {
                                        item.BatchCriterion.BoarIds = resultCoveringIdBoarIds.Value[item.BatchCriterion.CoveringId.Value];
                                    }
                                }
                            }
                        }
                    }
                    // Boars from all coverings are pooled and deduplicated, then loaded once for
                    // the farm and added to the result.
                    var boarIds = new List<Guid>();
                    foreach (var item in result.Value.SowBatches)
                    {
                        if (item.BatchCriterion.BoarIds.Count > 0)
                        {
                            boarIds.AddRange(item.BatchCriterion.BoarIds);
                        }
                    }
                    boarIds = boarIds.Distinct().ToList();
                    if (result.IsSuccess)
                    {
                        var resultBoars = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, boarIds.Distinct().ToList());
                        result.Merge(resultBoars);
                        if (result.IsSuccess)
                        {
                            result.Value.Boars.AddRange(resultBoars.Value);
                        }
                    }
                }
            }
            #endregion
            // When there are no events, nothing is added to the SowBatchResultLoaded created at
            // the start.
            return result;
        }

        /// <summary>
        /// Two entries are equal when their SowIds match, whatever their parity or other fields,
        /// and GetHashCode also uses SowId, so Distinct groups them consistently. Two nulls are
        /// equal, and null hashes to 0.
        /// </summary>
        private class BatchesFollowUpSowParityComparer : IEqualityComparer<BatchesFollowUpSowParity>
        {
            public bool Equals(BatchesFollowUpSowParity x, BatchesFollowUpSowParity y)
            {
                if (x == null && y == null)
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                return GuidHelper.IsEqual(x.SowId, y.SowId);
            }

            public int GetHashCode(BatchesFollowUpSowParity obj)
            {
                if (obj == null)
                {
                    return 0;
                }

                return obj.SowId.GetHashCode();
            }
        }
        #endregion

    }
}
