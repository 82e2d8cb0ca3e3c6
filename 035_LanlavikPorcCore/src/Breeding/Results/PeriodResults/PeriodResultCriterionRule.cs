using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Classe regroupant toutes les règles de calcul métiers pour l'export des
    /// résultats sur critères.
    /// </summary>
    public static partial class PeriodResultCriterionRule
    {
        /// <summary>
        /// Détermine les sélecteurs semi-élaborés nécessaires au calcul des Résultats Rapides et Avancés sur critères en fonction du mode de calcul
        /// </summary>
        /// <param name="observationDates">Les dates d'observations</param>
        /// <param name="sowCareerResultBreedingEvents">Les événements de carrière de truies</param>
        /// <param name="dateToDay">La date du jour</param>
        /// <param name="g3TResultsStartDate">La date de début des résultats actuels</param>
        /// <param name="g3TResultsEndDate">La date de fin des résultats actuels</param>
        /// <param name="calculationKind">Le type de calcul</param>
        /// <param name="parityMax">Le rang de portée maximal</param>
        /// <param name="coveringAbortionNewParityIntervalMin">Durée minimum (en nb jours) entre une saillie et un avortement pour compter une nouvelle portée</param>
        /// <param name="breederEntryAgeMin">Age a partir duquel une truie devient reproductrice (en nb jours)</param>
        /// <param name="coveringFarrowingIntervalMin">Durée minimum (en nb de jours) entre une saillie et une mise bas</param>
        /// <param name="numberOfDaysToSowConsideredPregnantMin">Durée maximum (en nb de jours) pendant laquelle une truie que l'on a saillie a pu etre soit pleine, soit vide, est considérée pleine si on n'a pas d'info. 
        /// Au delà de ce nombre de jours, si on n'a pas d'info sur cette truie, on la considère dans l'état vide (en nb de jours)</param>
        /// <param name="pregnancyDurationForEstimatedWFSICalculations">La durée de gestation (clé = identifiant lot naisseur)</param>
        /// <param name="batchesManagementModes">Les modes de gestion des lots naisseurs</param>
        /// <returns>La liste des sélecteurs semi-élaborés</returns>
        public static List<PeriodResultSemiElaboratedCriterion> CalculationOfSemiElaboratedG3TCriteria(
            Dictionary<Guid, DateTime?> observationDates,
            List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents,
            DateTime dateToDay,
            DateTime g3TResultsStartDate,
            DateTime g3TResultsEndDate,
            BreedingCalculationKind calculationKind,
            int? parityMax,
            int coveringAbortionNewParityIntervalMin,
            int breederEntryAgeMin,
            int coveringFarrowingIntervalMin,
            int numberOfDaysToSowConsideredPregnantMin,
            Dictionary<Guid, int> pregnancyDurationForEstimatedWFSICalculations,
            Dictionary<Guid, BatchesManagementMode> batchesManagementModes)
        {
            // Only the Ifip and Export kinds are handled. Each branch returns straight away, so at
            // most one routine runs and the checks' order does not matter.
            if (calculationKind == BreedingCalculationKind.IFIP)
            {
                // The same twelve arguments go to both routines in the same order, with only the
                // calculation kind left out. A parameter added to one routine must be threaded
                // through here too, and its position must match, because several adjacent ints
                // would still compile if swapped.
                return CalculationOfSemiElaboratedG3TCriteriaIfip(
                    observationDates,
                    sowCareerResultBreedingEvents,
                    dateToDay,
                    g3TResultsStartDate,
                    g3TResultsEndDate,
                    parityMax,
                    coveringAbortionNewParityIntervalMin,
                    breederEntryAgeMin,
                    coveringFarrowingIntervalMin,
                    numberOfDaysToSowConsideredPregnantMin,
                    pregnancyDurationForEstimatedWFSICalculations,
                    batchesManagementModes);
            }
            
            if (calculationKind == BreedingCalculationKind.Export)
            {
                // The Export routine gets exactly the inputs the Ifip one does, so the two kinds
                // differ only inside their routines and never in what this method prepares.
                return CalculationOfSemiElaboratedG3TCriteriaExport(
                    observationDates,
                    sowCareerResultBreedingEvents,
                    dateToDay,
                    g3TResultsStartDate,
                    g3TResultsEndDate,
                    parityMax,
                    coveringAbortionNewParityIntervalMin,
                    breederEntryAgeMin,
                    coveringFarrowingIntervalMin,
                    numberOfDaysToSowConsideredPregnantMin,
                    pregnancyDurationForEstimatedWFSICalculations,
                    batchesManagementModes);
            }

            // Any kind other than Ifip or Export ends here with null, not an empty list, so
            // callers must check for null before enumerating the result.
            return null;
        }
    }
}
