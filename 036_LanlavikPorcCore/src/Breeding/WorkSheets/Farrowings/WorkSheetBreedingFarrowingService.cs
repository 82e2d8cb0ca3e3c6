/*
 * Builds one page of maternity worksheet rows and adds career results to each sow. It loads the
 * production unit input preferences, then loads the page from the farrowing data access layer. If
 * the page is not empty, it loads breeding limits and the career breeding events of every sow on
 * the page in one call. It then computes career criteria and copies selected figures onto each
 * row. Every step's status is merged into returnResult, and a failure skips the later steps. Value
 * is assigned only at the end if everything succeeded, while NextKey is copied as soon as the page
 * loads.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Service des feuilles de travail des truies en maternité
    /// </summary>
    /// <seealso cref="ServiceBase" />
    /// <seealso cref="IWorkSheetBreedingFarrowingService" />
    public class WorkSheetBreedingFarrowingService : ServiceBase, IWorkSheetBreedingFarrowingService
    {
        /// <summary>
        /// Charge toutes les feuilles de travaux maternité.
        /// Les paramètres sont passés en paramètres pour éviter les recalculs intempestifs lorsqu'on utilise cette méthode de façon successive.
        /// </summary>
        /// <param name="specificationId">Identifiant spécifique.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="firstBreederId">Identifiant première truie.</param>
        /// <param name="nbRecord">Nombre d'enregistrement à retourner.</param>
        /// <param name="today">Date du jour(paramètre pour gagner en performance).</param>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>> LoadWorkSheetBreedingFarrowingPaginated(int specificationId, Guid farmId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            // Chargement de la liste
            var returnResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>>();
            // The page is kept in its own result so its rows can be enriched before being exposed
            // on returnResult.
            var result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>>();
            // One preference service instance serves both the input unit preferences and the
            // breeding limits.
            var preferencesservice = new PreferenceService();
            // Chargement des préférences d'entrée UP
            var inputProductionUnitPreferencesresult = preferencesservice.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
            // Merging the preference status means a failed preference load skips the data access
            // call entirely.
            returnResult.Merge(inputProductionUnitPreferencesresult);
            if (returnResult.IsSuccess)
            {
                // The input preference IsInputCoveringEvent is handed to the data access layer
                // together with the paging arguments.
                result = WorkSheetBreedingFarrowingDal.LoadWorkSheetBreedingFarrowingPaginated(ServiceContext.Current.DomainId, farmId, productionUnitId, nbRecord, firstBreederId, inputProductionUnitPreferencesresult.Value.IsInputCoveringEvent);
                returnResult.Merge(result);
                // NextKey is copied here, before any enrichment, so it is set even if a later step
                // fails and Value is never assigned.
                returnResult.NextKey = result.NextKey;
            }

            // On an empty page the whole enrichment block is skipped, and returnResult.Value keeps
            // the value it had when constructed.
            if (returnResult.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                // Limits are loaded by specificationId only, not by farm or unit.
                var limitsresult = preferencesservice.LoadPreferenceBreedingLimit(specificationId);
                returnResult.Merge(limitsresult);
                if (returnResult.IsSuccess)
                {
                    // Only the sow identity, additional number and birth date from each row are
                    // passed on to load career events.
                    var females = new List<BatchesFollowUpSowParity>();
                    foreach (var worksheetBreedingFarrowing in result.Value)
                    {
                        females.Add(new BatchesFollowUpSowParity { SowId = worksheetBreedingFarrowing.SowId, AdditionalNo = worksheetBreedingFarrowing.AdditionalNo, BirthDate = worksheetBreedingFarrowing.BirthDate });
                    }

                    // The events of all sows on the page are fetched in one call instead of one
                    // call per sow.
                    var breederLitters = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, females);
                    returnResult.Merge(breederLitters);

                    // If no career events come back, the rows keep no criteria but are still
                    // returned below.
                    if (returnResult.IsSuccess && !breederLitters.Value.IsNullOrEmpty())
                    {
                        // Missing limit values become 0 through GetValueOrDefault. Using the
                        // supplied today keeps successive calls on the same reference date.
                        var criteriacounters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(breederLitters.Value, today, limitsresult.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(), limitsresult.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), limitsresult.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), true);
                        // The results are looked up by breeder and parity. The entry with Parity 0
                        // is read as the whole-career figures, and the entry for a given parity
                        // holds the figures for that litter.
                        var criteria = SowCareerCriterionRule.CalculationCareerResults(criteriacounters);
                        foreach (var worksheetBreedingFarrowing in result.Value)
                        {
                            // remplissage du critère de carrière
                            var sowcareercriterion = criteria[new SowCareerResultCriterionKey { BreederId = worksheetBreedingFarrowing.SowId, Parity = 0 }];
                            // A new criterion object receives only the career averages and totals
                            // that the worksheet shows.
                            worksheetBreedingFarrowing.SowCareerCriterion = new SowCareerResultCriterion();
                            worksheetBreedingFarrowing.SowCareerCriterion.AverageIntervalWeaningFirstCovering = sowcareercriterion.AverageIntervalWeaningFirstCovering;
                            worksheetBreedingFarrowing.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = sowcareercriterion.AverageIntervalWeaningFertilizingCovering;
                            worksheetBreedingFarrowing.SowCareerCriterion.AverageIntervalBetweenFarrowings = sowcareercriterion.AverageIntervalBetweenFarrowings;
                            worksheetBreedingFarrowing.SowCareerCriterion.TotalBornByParity = sowcareercriterion.TotalBornByParity;
                            worksheetBreedingFarrowing.SowCareerCriterion.StillBornByParity = sowcareercriterion.StillBornByParity;
                            worksheetBreedingFarrowing.SowCareerCriterion.LivebornByParity = sowcareercriterion.LivebornByParity;
                            worksheetBreedingFarrowing.SowCareerCriterion.LiveBornWeightAverageValue = sowcareercriterion.LiveBornWeightAverageValue;
                            worksheetBreedingFarrowing.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = sowcareercriterion.PercentageOfStillBornOnTotalBorn;
                            worksheetBreedingFarrowing.SowCareerCriterion.LossRateOnLiveBorn = sowcareercriterion.LossRateOnLiveBorn;
                            worksheetBreedingFarrowing.SowCareerCriterion.LossRateOnTotalBorn = sowcareercriterion.LossRateOnTotalBorn;
                            worksheetBreedingFarrowing.SowCareerCriterion.WeanedByByParity = sowcareercriterion.WeanedByByParity;
                            worksheetBreedingFarrowing.SowCareerCriterion.WeanedByWeightAverageValue = sowcareercriterion.WeanedByWeightAverageValue;
                            worksheetBreedingFarrowing.SowCareerCriterion.WeanedByAgeAverageValue = sowcareercriterion.WeanedByAgeAverageValue;
                            worksheetBreedingFarrowing.SowCareerCriterion.WeanedByByYear = sowcareercriterion.WeanedByByYear;
                            worksheetBreedingFarrowing.SowCareerCriterion.UnproductiveDaysByParity = sowcareercriterion.UnproductiveDaysByParity;
                            worksheetBreedingFarrowing.SowCareerCriterion.AveragePregnancyDuration = sowcareercriterion.AveragePregnancyDuration;
                            worksheetBreedingFarrowing.SowCareerCriterion.UnproductiveDaysNumber = sowcareercriterion.UnproductiveDaysNumber;
                            // rajout des dernières mises bas
                            if (sowcareercriterion.LastWeanedLitterParity.HasValue)
                            {
                                // The litter entry uses the parity of the last weaned litter. For
                                // example, LastWeanedLitterParity 4 reads the key (SowId, 4).
                                var sowLitterCriterion = criteria[new SowCareerResultCriterionKey { BreederId = worksheetBreedingFarrowing.SowId, Parity = sowcareercriterion.LastWeanedLitterParity.Value }];
                                worksheetBreedingFarrowing.SowLitterCriterion = new SowCareerResultCriterion();
                                worksheetBreedingFarrowing.SowLitterCriterion.IntervalWeaningFertilizingCovering = sowLitterCriterion.IntervalWeaningFertilizingCovering;
                                worksheetBreedingFarrowing.SowLitterCriterion.PregnancyDuration = sowLitterCriterion.PregnancyDuration;
                                worksheetBreedingFarrowing.SowLitterCriterion.TotalBornNumber = sowLitterCriterion.TotalBornNumber;
                                worksheetBreedingFarrowing.SowLitterCriterion.LivebornNumber = sowLitterCriterion.LivebornNumber;
                                worksheetBreedingFarrowing.SowLitterCriterion.StillBornNumber = sowLitterCriterion.StillBornNumber;
                                worksheetBreedingFarrowing.SowLitterCriterion.MummifiedNumber = sowLitterCriterion.MummifiedNumber;
                                worksheetBreedingFarrowing.SowLitterCriterion.WeanedByTotalNumber = sowLitterCriterion.WeanedByTotalNumber;
                                worksheetBreedingFarrowing.SowLitterCriterion.WeanedByWeightAverageValue = sowLitterCriterion.WeanedByWeightAverageValue;
                                worksheetBreedingFarrowing.SowLitterCriterion.WeanedByAgeAverageValue = sowLitterCriterion.WeanedByAgeAverageValue;
                                worksheetBreedingFarrowing.SowLitterCriterion.UnproductiveDaysNumber = sowLitterCriterion.UnproductiveDaysNumber;
                            }
                        }
                    }
                }

                // retour du résultat si tout est bon.
                if (returnResult.IsSuccess)
                {
                    // The enriched rows are exposed only when every load and merge succeeded.
                    returnResult.Value = result.Value;
                }
            }
            
            return returnResult;
        }
    }
}
