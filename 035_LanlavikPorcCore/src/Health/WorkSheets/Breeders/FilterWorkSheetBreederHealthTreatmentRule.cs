using Lanlavik.Data;
using Lanlavik.Porc.Core;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Classe métier pour les règles de gestion des filtres des traitements de santé.
    /// </summary>
    public class FilterWorkSheetBreederHealthTreatmentRule
    {
        #region Fonctions publiques

        /// <summary>
        /// Cette fonction permet d'effectuer les contrôles métiers pour le filtre des traitements de santé.
        /// </summary>
        /// <param name="filter">filtre des traitements de santé</param>
        /// <returns>le résultat des contrôles métiers</returns>
        public static BusinessResult CheckFilter(FilterWorkSheetBreederHealthTreatment filter)
        {
            // Every check runs and adds its own error, so one call reports all problems at once
            // instead of stopping at the first.
            BusinessResult result = new BusinessResult();

            // Pour chaque filtre spécifique, vérification des données obligatoires
            if (filter.IsPeriodSelected)
            {
                // Date du bilan "de"
                if (!filter.DateFrom.HasValue)
                {
                    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.Health.FilterPeriodDateInvalid, Constants.MandatoryDate);
                }
                // Date du bilan "à"
                if (!filter.DateTo.HasValue)
                {
                    result.AddError(() => filter.DateTo, BusinessErrorKindsCore.Health.FilterPeriodDateInvalid, Constants.MandatoryDate);
                }
            }
            else if (filter.IsBatchSelected)
            {
                // Lots sélectionnés
                if (filter.BatchIds.IsNullOrEmpty())
                {
                    result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.Health.FilterBatchInvalid, Constants.MandatoryValue);
                }
            }

            // Période de date de Traitement "de" "à"
            if (filter.DateFrom.HasValue)
            {
                if (filter.DateTo.HasValue)
                {
                    // Comparison is by day, so equal days with different times are accepted as a
                    // one-day period.
                    if (filter.DateFrom.Value.IsGreaterThan(filter.DateTo.Value, DateComparisonType.DateOnly))
                    {
                        // The error is attached to the upper bound, so the user is pointed at the
                        // "to" date to correct.
                        result.AddError(() => filter.DateTo, BusinessErrorKindsCore.Health.FilterPeriodDateInvalid, Constants.InvalidDateTo);
                    }
                }
            }

            // Période de date d'entrée "de" "à"
            if (filter.EntryDateFrom.HasValue)
            {
                if (filter.EntryDateTo.HasValue)
                {
                    if (filter.EntryDateFrom.Value.IsGreaterThan(filter.EntryDateTo.Value, DateComparisonType.DateOnly))
                    {
                        result.AddError(() => filter.EntryDateTo, BusinessErrorKindsCore.Health.FilterPeriodDateInvalid, Constants.InvalidDateTo);
                    }
                }
            }

            // Au moins une case est cochée
            if (!filter.IsVaccine && !filter.IsNotVaccine)
            {
                result.AddError(() => filter.IsVaccine, BusinessErrorKindsCore.Health.IsVaccineNoVaccineMandatory, Constants.IsVaccineNoVaccineMandatory);
            }

            return result;
        }

        #endregion

        #region Constants
        /// <summary>
        /// These values are resource keys for error messages, not the message text; renaming one
        /// breaks its lookup.
        /// </summary>
        private static class Constants
        {
            public const string MandatoryDate = "Core.Common.Errors.MandatoryDate";
            public const string MandatoryValue = "Core.Common.Errors.MandatoryValue";
            public const string InvalidDateTo = "Core.Breeding.Filters.FilterPeriod.InvalidDateTo";
            public const string IsVaccineNoVaccineMandatory = "Core.Health.WorkSheets.Breeders.Errors.IsVaccineNoVaccineMandatory";
        }
        #endregion

       
    }
    
}
