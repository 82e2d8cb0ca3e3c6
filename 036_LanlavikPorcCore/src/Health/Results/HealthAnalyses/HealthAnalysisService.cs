/*
 * Builds the breeder and piglet health-analysis results for one production unit. Each public
 * method wraps the caller's filter in a HealthAnalysisLoaded result. When DateFrom is empty,
 * InitFilter first fills a default period from the latest treatment date. The method then loads
 * treatment rows through HealthAnalysisDal, starting twelve months before DateFrom, and hands them
 * with the period to HealthAnalysisRule. Errors are gathered by merging each step's
 * BusinessResult, and each later step runs only while the merged result is successful. The domain
 * comes from ServiceContext.Current, not from the filter.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Service de gestion des Analyses sanitaires
    /// </summary>
    public class HealthAnalysisService : ServiceBase, IHealthAnalysisService
    {
        #region Methods
        ///<summary>
        /// Chargement de la page Analyse sanitaire Truie
        /// </summary>
        /// <param name="filter">Filtre calcul</param>
        /// <returns>HealthAnalysisLoaded</returns>
        public BusinessResult<HealthAnalysisLoaded> LoadBreederHealthAnalysis(FilterHealthAnalysis filter)
        {
            if (filter == null) throw new ArgumentNullException("filter");

            // Creation du service business result
            var businessResult = new BusinessResult<HealthAnalysisLoaded>();
            businessResult.Value = new HealthAnalysisLoaded();
            // The filter stored here is the one InitFilter fills in, so the returned Filter shows
            // the period actually used.
            businessResult.Value.Filter = filter;

            // Recuperation de la periode
            BusinessResult<List<BreederHealthTreatmentAnalysis>> loadTreatmentAnalysisDataContext = new BusinessResult<List<BreederHealthTreatmentAnalysis>>();
            // The true argument makes InitFilter look up the latest date in the breeder treatment
            // table. If that lookup fails, its errors are merged here and both the load and the
            // calculation are skipped.
            businessResult.Merge(InitFilter(businessResult.Value.Filter, true));
            // DateFrom is still empty when none was given and the unit has no treatment; the
            // result is then returned without a HealthAnalysis. Whenever DateFrom has a value,
            // DateTo.Value is read below, so a caller that supplies DateFrom must also supply
            // DateTo.
            if (businessResult.Value.Filter.DateFrom.HasValue)
            {
                //  Chargement des donnees sanitaires
                if (businessResult.IsSuccess)
                {
                    // Rows are loaded from twelve months before DateFrom rather than from DateFrom
                    // itself. The rule still receives DateFrom and DateTo as the period, alongside
                    // these wider rows.
                    DateTime dateFrom = PODateHelper.GetDatePreviousMonths(businessResult.Value.Filter.DateFrom.Value, -12);

                    // The kind flags are used twice: the query filters rows with them, and the
                    // rule below receives them as well.
                    loadTreatmentAnalysisDataContext = HealthAnalysisDal.LoadBreederHealthAnalysis(ServiceContext.Current.DomainId,
                                                                                                                          new List<Guid> { filter.ProductionUnitId },
                                                                                                                          dateFrom,
                                                                                                                          businessResult.Value.Filter.DateTo.Value,
                                                                                                                          businessResult.Value.Filter.IsVaccineVisible,
                                                                                                                          businessResult.Value.Filter.IsPreventiveVisible,
                                                                                                                          businessResult.Value.Filter.IsCurativeVisible);
                    businessResult.Merge(loadTreatmentAnalysisDataContext);
                }

                // Calcul des résultats si tout est ok.
                if (businessResult.IsSuccess)
                {
                    // Only the filter's single unit is analysed, wrapped in a one-element list
                    // because both the DAL and the rule take a list.
                    var healthAnalysis = HealthAnalysisRule.CalculationBreederHealthAnalysisResults(new List<Guid> { filter.ProductionUnitId },
                                                                            loadTreatmentAnalysisDataContext.Value,
                                                                            businessResult.Value.Filter.DateFrom.Value,
                                                                            businessResult.Value.Filter.DateTo.Value,
                                                                            businessResult.Value.Filter.IsVaccineVisible,
                                                                            businessResult.Value.Filter.IsPreventiveVisible,
                                                                            businessResult.Value.Filter.IsCurativeVisible,
                                                                            true,
                                                                            false
                        );

                     businessResult.Value.HealthAnalysis = healthAnalysis;
                }
            }
            return businessResult;
        }

        ///<summary>
        /// Chargement de la page Analyse sanitaire Porcelet
        /// </summary>
        /// <param name="filter">Filtre du calcul</param>
        /// <returns>HealthAnalysisLoaded</returns>
        public BusinessResult<HealthAnalysisLoaded> LoadPigletHealthAnalysis(FilterHealthAnalysis filter)
        {
            if (filter == null) throw new ArgumentNullException("filter");

            // Creation du service business result
            var businessResult = new BusinessResult<HealthAnalysisLoaded>();
            businessResult.Value = new HealthAnalysisLoaded();
            businessResult.Value.Filter = filter;

            // Recuperation de la periode
            BusinessResult<List<PigletHealthTreatmentAnalysis>> loadTreatmentAnalysisDataContext = new BusinessResult<List<PigletHealthTreatmentAnalysis>>();
            // false makes InitFilter take the latest date from the piglet treatment table.
            businessResult.Merge(InitFilter(businessResult.Value.Filter, false));
            if (businessResult.Value.Filter.DateFrom.HasValue)
            {
                //  Chargement des donnees sanitaires
                if (businessResult.IsSuccess)
                {
                    // Same twelve-month look-back as in the breeder method.
                    DateTime dateFrom = PODateHelper.GetDatePreviousMonths(businessResult.Value.Filter.DateFrom.Value, -12);

                    loadTreatmentAnalysisDataContext = HealthAnalysisDal.LoadPigletHealthAnalysis(ServiceContext.Current.DomainId,
                                                                                                                          new List<Guid> { filter.ProductionUnitId },
                                                                                                                          dateFrom,
                                                                                                                          businessResult.Value.Filter.DateTo.Value,
                                                                                                                          businessResult.Value.Filter.IsVaccineVisible,
                                                                                                                          businessResult.Value.Filter.IsPreventiveVisible,
                                                                                                                          businessResult.Value.Filter.IsCurativeVisible);
                    businessResult.Merge(loadTreatmentAnalysisDataContext);
                }

                // Calcul des résultats si tout est ok.
                if (businessResult.IsSuccess)
                {
                    var healthAnalysis = HealthAnalysisRule.CalculationPigletHealthAnalysisResults(new List<Guid> { filter.ProductionUnitId },
                                                                            loadTreatmentAnalysisDataContext.Value,
                                                                            businessResult.Value.Filter.DateFrom.Value,
                                                                            businessResult.Value.Filter.DateTo.Value,
                                                                            businessResult.Value.Filter.IsVaccineVisible,
                                                                            businessResult.Value.Filter.IsPreventiveVisible,
                                                                            businessResult.Value.Filter.IsCurativeVisible,
                                                                            true,
                                                                            false
                        );

                    businessResult.Value.HealthAnalysis = healthAnalysis;
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Déterminer pour le filtre la date de début et la date de fin si non renseignée
        /// </summary>
        /// <param name="filter">Filtre contenant la date début et la date de fin du Filtre</param>
        /// <param name="isBreeder">Boolean permettant de savoir si l'on a appelé la méthode à partir des données Eleveur
        /// (true) ou Porcelet (false)</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult InitFilter(FilterHealthAnalysis filter, bool isBreeder = true)
        {
            BusinessResult result = new BusinessResult();

            // Dates are derived only when DateFrom is empty, and in that case any DateTo the
            // caller set is overwritten. A caller-supplied DateFrom is kept, together with its
            // DateTo, unchanged.
            if (!filter.DateFrom.HasValue)
            {

                BusinessResult<DateTime?> dateToResult = new BusinessResult<DateTime?>();
                // isBreeder picks which treatment table supplies the latest date; both public
                // methods pass it explicitly.
                if (isBreeder)
                {
                    dateToResult = HealthAnalysisDal.GetLastDateOfBreederHealthTreatment(ServiceContext.Current.DomainId, new List<Guid> { filter.ProductionUnitId });
                }
                else
                {
                    dateToResult = HealthAnalysisDal.GetLastDateOfPigletHealthTreatment(ServiceContext.Current.DomainId, new List<Guid> { filter.ProductionUnitId });
                }

                result.Merge(dateToResult);

                if (result.IsSuccess)
                {
                    // When the unit has no treatment at all, both dates stay null, which makes the
                    // callers skip the load and the calculation.
                    if (dateToResult.Value.HasValue )
                    {
                        // The period ends on the last complete month. A latest treatment falling
                        // on the last day of its month keeps that date, compared by date only.
                        // Otherwise DateTo becomes the day before the first of that month.
                        // Example: a latest treatment on the 15th gives DateTo equal to the last
                        // day of the previous month.
                        if (dateToResult.Value.Value.IsEqualTo(PODateHelper.GetLastDayOfMonth(dateToResult.Value.Value), DateComparisonType.DateOnly))
                        {
                            filter.DateTo = dateToResult.Value.Value;
                        }
                        else
                        {
                            filter.DateTo = PODateHelper.GetFirstDayOfMonth(dateToResult.Value.Value).AddDays(-1);
                        }
                        // DateFrom is DateTo moved back twelve months, plus one day, giving a
                        // twelve-month window ending at DateTo. If the helper keeps the day of
                        // month, a DateTo on the last day of a month gives a DateFrom on the first
                        // day of the next month, one year earlier.
                        filter.DateFrom = PODateHelper.GetDatePreviousMonths(filter.DateTo.Value, -12).AddDays(1);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
