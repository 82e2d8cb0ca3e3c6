/*
 * Computes per-period breeding results (G3T) for each user filter column and stores each user's
 * column settings. LoadG3TPeriodResults first saves the filter as the user's defaults. It then
 * keeps only the columns whose kind is Filter and, for each one, calls
 * LoadG3TPeriodResultSemiElaborated, which narrows the column's production units by their
 * observation date, loads events and preferences, and builds semi-elaborated criteria. The caller
 * then totals these when needed and turns them into final criteria keyed by column number.
 * LoadDefaultValue reads back the Column{n}Kind/DateFrom/DateTo keys written by SaveDefaultValue,
 * using the invariant culture on both sides. Errors build up through BusinessResult.Merge, and
 * IsSuccess checks decide which steps still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Transactions;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    #region SowPeriodResult
    /// <summary>
    /// Plain property bag for one sow: production unit, breeder, additional number, sex, birth
    /// date, entry parity and nature, and output date; it holds no logic.
    /// </summary>
    internal class SowPeriodResult
    {
        public Guid ProductionUnitId { get; set; }
        public Guid BreederId { get; set; }
        public string AdditionalNo { get; set; }
        public Sex? Sex { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Non-nullable, so a sow with no parity set reads as 0 rather than null.
        /// </summary>
        public int EntryParity { get; set; }
        public DateTime? OutputDate { get; set; }
        public BreedingEventNature EntryNature { get; set; }
    }
    #endregion

    #region ObservationDateProductionUnit
    /// <summary>
    /// classe contenant la UP et la date de l'observation du Result
    /// </summary>
    internal class ObservationDateProductionUnit
    {
        /// <summary>
        /// la UP GUID
        /// </summary>
        public Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Date de l'observation
        /// </summary>
        public DateTime ObservationDate { get; set; }
    }
    #endregion

    /// <summary>
    /// Service CAO de l'entité résultat par période
    /// </summary>
    public class PeriodResultService : ServiceBase, IPeriodResultService
    {
        #region G3T

        #region LoadG3TPeriodResults &FilterPeriodResultColumn
        /// <summary>
        /// 
        /// Méthode de chargement des résultats par période de G3T
        /// 
        /// </summary>
        /// <param name="specificationId">l'id de la specification</param>
        /// <param name="filter">un objet FilterPeriodResult</param>
        /// <param name="calculationKind">Le mode de calcul des indicateurs</param>
        /// <param name="parityMax">la valeur de la parité des truies de G3T</param>
        /// <param name="userId">l'id de l'utilisateur connecté</param>
        /// <param name="today">la date d'aujourd'hui plus la date d'heure máximum</param>
        /// <returns>BusinessResult avec un dictionnaire qui a en clé le numero 
        ///  de la colonne et en valeur la liste de PeriodResultCriterion</returns>
        public BusinessResult<Dictionary<int, List<PeriodResultCriterion>>> LoadG3TPeriodResults(int specificationId, FilterPeriodResult filter,
            Breeding.Results.BreedingCalculationKind calculationKind, int? parityMax, Guid userId,DateTime today
            )
        {

            #region parametres
            // Checked before anything is saved, so a null filter leaves the stored defaults
            // untouched.
            if (filter == null)
                throw new ArgumentNullException("filter");
            #endregion
            // The dictionary is created up front, so callers get an empty dictionary rather than
            // null even when no column is computed.
            BusinessResult<Dictionary<int, List<PeriodResultCriterion>>> brPeriodResults = new BusinessResult<Dictionary<int, List<PeriodResultCriterion>>>();
            brPeriodResults.Value = new Dictionary<int, List<PeriodResultCriterion>>();

            // The filter is saved as user defaults before any computation. If the save fails, the
            // merge makes IsSuccess false and the column loop below is skipped entirely.
            BusinessResult brSaveDefaultValue = SaveDefaultValue(filter, userId);
            brPeriodResults.Merge(brSaveDefaultValue);

            // Used only to hold the filtered column list; the caller's filter keeps all its
            // columns.
            FilterPeriodResult retFilter = new FilterPeriodResult();

            //on ne prend que les colonnes filtre utilisateur 
            if (brPeriodResults.IsSuccess)
            {
                // Only columns of kind Filter are computed; columns of any other kind get no entry
                // in the returned dictionary.
                retFilter.FilterPeriodResultColumns = filter.FilterPeriodResultColumns.Where(item => item.Kind == PeriodResultKind.Filter).ToList();
                foreach (FilterPeriodResultColumn filterColumn in retFilter.FilterPeriodResultColumns)
                {
                    // Each column is loaded on its own. This call overwrites
                    // filterColumn.SowFilterResult.ProductionUnitIds on the caller's column object
                    // with the units that pass the observation-date check.
                    BusinessResult<List<PeriodResultSemiElaboratedCriterion>> brPeriodResult = LoadG3TPeriodResultSemiElaborated(specificationId, filterColumn,calculationKind,parityMax,today);
                    // A failure in one column makes the overall result fail. The loop still goes
                    // on, because the check below only looks at this column's own result, so later
                    // columns can still be added.
                    brPeriodResults.Merge(brPeriodResult);
                    List<PeriodResultCriterion> retPeriodResult = new List<PeriodResultCriterion>();
                    // When the loader returns early without assigning Value (no units left, or an
                    // observation date falls before DateTo), the column is left out of the
                    // dictionary.
                    if (brPeriodResult.IsSuccess && brPeriodResult.Value != null)
                    {
                        List<PeriodResultSemiElaboratedCriterion> periodResultSemiElaboratedCriterion = new List<PeriodResultSemiElaboratedCriterion>();
                        //S’il n’y a pas de Groupe GC / PR, il faut calculer le total en faisant abstraction du GC/PR et en répartissant les valeurs saisies pour les cochettes sur l’ensemble des parités, comme pour les totaux de parité
                        //Si totalité des groupe GC / PR = XX nous appelons le calcul spécial 
                        if (brPeriodResult.Value.Where(item => item.Classe == "XX").Select(item => item.ProductionUnitId).Count() == 1)
                        {
                            periodResultSemiElaboratedCriterion.AddRange(brPeriodResult.Value);
                        }
                        else
                        {
                            // Replaces the empty list created above with the rule's totalled list.
                            periodResultSemiElaboratedCriterion = PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(brPeriodResult.Value);
                        }



                        // The specification is loaded again for every column. Its result is not
                        // merged, so a failed load leaves the column out without adding an error
                        // to brPeriodResults.
                        BusinessResult<Specification> brSpecification = new SpecificationService().LoadSpecification(specificationId);
                        if (brSpecification.IsSuccess && brSpecification.Value != null)
                        {
                            retPeriodResult = PeriodResultCriterionRule.CalculationG3TPeriodResults(periodResultSemiElaboratedCriterion, brSpecification.Value);
                            // Dictionary.Add throws if two filter columns share the same ColumnNo.
                            brPeriodResults.Value.Add(filterColumn.ColumnNo, retPeriodResult);
                        }
                    }
                }
            }

            return brPeriodResults;
        }

        /// <summary>
        /// Méthode privé pour charger la liste des unité de production d'un domaine
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <returns>Liste de guid unité de production</returns>
        internal static BusinessResult<List<Guid>> LoadProductionUnits(int domainId)
        {
            #region Declarations
            // Starts as an empty list, so a domain with no production units returns an empty,
            // non-null list.
            BusinessResult<List<Guid>> retProductionunit = new BusinessResult<List<Guid>>();
            retProductionunit.Value = new List<Guid>();
            #endregion
            using (PODataAccessSession session = new PODataAccessSession(retProductionunit))
            {
                // Reads only the Id column of the domain's production units; the domain is passed
                // as a bound parameter, not concatenated into the SQL.
                using (DataAccessCommand dbCommand = session.CreateSqlCommand(@"
                    SELECT pu.Id
                    FROM PO.ProductionUnit pu WHERE pu.DomainId = @domainId"))
                {
                    dbCommand.SetParam("domainId", domainId);
                    using (DataAccessReaderResult rdrResult = dbCommand.ExecuteReader())
                    {
                        // Each row adds one unit id; no ordering is requested, so the list order
                        // is whatever the database returns.
                        while (rdrResult.Read())
                        {
                            Guid productionUnitId = rdrResult.GetGuidValue("Id");
                            retProductionunit.Value.Add(productionUnitId);
                        }
                    }
                }
                // Complete is reached only after every row has been read; an exception during
                // reading skips it.
                session.Complete();
            }
            return retProductionunit;
        }

        /// <summary>
        /// Méthode de chargement des résultats semi élaboré par colonne
        /// </summary>
        /// <param name="specificationId"></param>
        /// <param name="filterColumn"></param>
        /// <returns>BusinessResult avec une liste de PeriodResultCriterion</returns>
        public BusinessResult<List<PeriodResultSemiElaboratedCriterion>> LoadG3TPeriodResultSemiElaborated(int specificationId, FilterPeriodResultColumn filterColumn,
            Breeding.Results.BreedingCalculationKind calculationKind, int? parityMax, DateTime today)
        {
            #region parametres
            if (filterColumn == null)
                throw new ArgumentNullException("filterColumn");
            #endregion

            #region Declarations
            // Holds the per-column result. Every early return below leaves its Value unassigned,
            // which the caller treats as no data for the column.
            BusinessResult<List<PeriodResultSemiElaboratedCriterion>> brPeriodResult = new BusinessResult<List<PeriodResultSemiElaboratedCriterion>>();
            PreferenceService serviceLimitGentic = new PreferenceService();
            BusinessResult<PreferenceLimit> brPreferenceLimit = new BusinessResult<PreferenceLimit>();
            BusinessResult<PreferenceAverageValue> brPreferenceAverageValue = new BusinessResult<PreferenceAverageValue>();
            BusinessResult<PreferenceBatchesManagement> brPreferenceBatchesManagement = new BusinessResult<PreferenceBatchesManagement>();
            // Keyed by production unit; filled with each unit's pregnancy duration preference,
            // where 0 stands in for an unset value.
            Dictionary<Guid, int> dicPregnancyDurationForEWFsiCalculation = new Dictionary<Guid, int>();
            // Keyed by production unit; filled with each unit's batches management mode.
            Dictionary<Guid, BatchesManagementMode> dicMode = new Dictionary<Guid, BatchesManagementMode>();
            #endregion

            // Gets an observation date for each of the column's production units; the dates are
            // nullable.
            BusinessResult<Dictionary<Guid, DateTime?>> brObservationDate = PeriodResultDal.LoadObservationDate(ServiceContext.Current.DomainId, filterColumn.SowFilterResult.ProductionUnitIds);
            brPeriodResult.Merge(brObservationDate);
            // The all-units check applies only when the column has more than one unit. A single
            // unit is never rejected here and is only filtered by the DateFrom check below.
            if (brPeriodResult.IsSuccess && filterColumn.SowFilterResult.ProductionUnitIds.Count > 1)
            {
                // If any unit was observed before the column's end date (date part only), the
                // whole column is abandoned. For example, a unit observed one day before DateTo
                // stops all units of the column.
                if (brObservationDate.Value.Keys.Any(item => DateHelper.IsLessThan(brObservationDate.Value[item], filterColumn.DateTo, DateComparisonType.DateOnly)))
                {
                    return brPeriodResult;
                }
            }
            if (brPeriodResult.IsSuccess)
            {
                // Keeps units observed on or after DateFrom and overwrites the caller's list.
                // Units missing from the observation-date result also drop out, since the new list
                // is built from its keys.
                filterColumn.SowFilterResult.ProductionUnitIds = brObservationDate.Value.Keys.Where(item => DateHelper.IsGreaterThanOrEqualTo(brObservationDate.Value[item], filterColumn.DateFrom, DateComparisonType.DateOnly)).ToList();
            }

            // Returns with no Value when no unit is left. This also covers a failed
            // observation-date load if the original list was empty.
            if (filterColumn.SowFilterResult.ProductionUnitIds.Count == 0)
                return brPeriodResult;
            //les évènements de G3T
            #region G3T limits
            //On charge les evenement tries dans un ordre spécial utilisé pour le result G3T
            BusinessResult<List<SowCareerResultBreedingEvent>> brG3TPeriodEvents = PeriodResultDal.LoadG3TPeriodEvents(ServiceContext.Current.DomainId, filterColumn, true);
            // Merging here means a failed event load skips the limit and preference loads, since
            // each of them checks IsSuccess first.
            brPeriodResult.Merge(brG3TPeriodEvents);

            if (brPeriodResult.IsSuccess)
            {
                //on recupere les LIMITES G3T
                brPreferenceLimit = serviceLimitGentic.LoadPreferenceBreedingLimit(specificationId);
                brPeriodResult.Merge(brPreferenceLimit);
            }

            if (brPeriodResult.IsSuccess)
            {
                // The unit ids come from the observation-date dictionary keys, so they are unique
                // and the Add calls below cannot hit a duplicate key.
                foreach (Guid productionUnitId in filterColumn.SowFilterResult.ProductionUnitIds)
                {
                    // After one unit fails, later units are still queried. Their values are no
                    // longer added, because IsSuccess stays false.
                    brPreferenceAverageValue = serviceLimitGentic.LoadPreferenceAverageValue(specificationId, productionUnitId);
                    brPeriodResult.Merge(brPreferenceAverageValue);
                    if (brPeriodResult.IsSuccess)
                    {
                        // A missing pregnancy duration preference is stored as 0.
                        dicPregnancyDurationForEWFsiCalculation.Add(productionUnitId, brPreferenceAverageValue.Value.PregnancyDurationForEstimatedWFSICalculation.GetValueOrDefault());
                    }
                    brPreferenceBatchesManagement = serviceLimitGentic.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    brPeriodResult.Merge(brPreferenceBatchesManagement);
                    if (brPeriodResult.IsSuccess)
                    {
                        dicMode.Add(productionUnitId, brPreferenceBatchesManagement.Value.BatchesManagementMode);
                    }
                }

            }
            #endregion
            // Any failure while loading events, limits or per-unit preferences returns without a
            // Value, so the caller omits the column.
            if (!brPeriodResult.IsSuccess)
                return brPeriodResult;
            // DateFrom and DateTo must both be set here, since .Value on an empty nullable throws.
            // Each unset limit is passed as 0 through GetValueOrDefault.
            brPeriodResult.Value = PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(brObservationDate.Value,brG3TPeriodEvents.Value, today, filterColumn.DateFrom.Value, filterColumn.DateTo.Value,
                calculationKind, parityMax, brPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                brPreferenceLimit.Value.BreederEntryAgeMin.GetValueOrDefault(), brPreferenceLimit.Value.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                brPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), dicPregnancyDurationForEWFsiCalculation, dicMode
                );

            return brPeriodResult;
        }
        #endregion

        #region LoadDefaultValue & SaveDefaultValue
        /// <summary>
        /// charger les données saisis dans les écrans par le user
        /// </summary>
        /// <param name="userId">guid du user</param>
        /// <returns>retourner les données saisis dans les Colonnes</returns>
        public BusinessResult<FilterPeriodResult> LoadDefaultValue(List<Guid> productionUnitIds, Guid userId)
        {
            // Starts with an empty filter. This is replaced by the rebuilt filter only when the
            // stored values load successfully.
            BusinessResult<FilterPeriodResult> brPeriodResult = new BusinessResult<FilterPeriodResult>();
            brPeriodResult.Value = new FilterPeriodResult();

            // Reads the values stored by SaveDefaultValue for this user, keyed by the
            // period-result form.
            BusinessResult<Dictionary<String, String>> brDefaultValue = DefaultValueDal.Load(
                            ServiceContext.Current.DomainId,
                            userId, null, null, null, DefaultValueConceptKind.User,
                            DefaultValueForm.FilterPeriodResult.GetDataValue()
                            );
            brPeriodResult.Merge(brDefaultValue);
            if (brPeriodResult.IsSuccess)
            {
                // Indexing columns 0 to 3 below relies on a new FilterPeriodResult already holding
                // at least four columns. A missing key leaves that column's default untouched.
                FilterPeriodResult FilterPeriodResult = new FilterPeriodResult();
                // Key ColumnNKind maps to column index N-1, which mirrors the keys written by
                // SaveDefaultValue.
                if (brDefaultValue.Value.ContainsKey("Column1Kind"))
                {
                    String value = brDefaultValue.Value["Column1Kind"];
                    // The stored string is the enum's data value written by GetDataValue and is
                    // turned back into the enum here.
                    FilterPeriodResult.FilterPeriodResultColumns[0].Kind = value.GetValueOfEnum<PeriodResultKind>();
                }

                if (brDefaultValue.Value.ContainsKey("Column2Kind"))
                {
                    String value = brDefaultValue.Value["Column2Kind"];
                    FilterPeriodResult.FilterPeriodResultColumns[1].Kind = value.GetValueOfEnum<PeriodResultKind>();
                }

                if (brDefaultValue.Value.ContainsKey("Column3Kind"))
                {
                    String value = brDefaultValue.Value["Column3Kind"];
                    FilterPeriodResult.FilterPeriodResultColumns[2].Kind = value.GetValueOfEnum<PeriodResultKind>();
                }

                if (brDefaultValue.Value.ContainsKey("Column4Kind"))
                {
                    String value = brDefaultValue.Value["Column4Kind"];
                    FilterPeriodResult.FilterPeriodResultColumns[3].Kind = value.GetValueOfEnum<PeriodResultKind>();
                }

                if (brDefaultValue.Value.ContainsKey("Column1DateFrom"))
                {
                    // Parsed with the invariant culture, the same format SaveDefaultValue writes,
                    // so the round trip does not depend on the server's culture.
                    FilterPeriodResult.FilterPeriodResultColumns[0].DateFrom = DateTime.Parse(brDefaultValue.Value["Column1DateFrom"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column2DateFrom"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[1].DateFrom = DateTime.Parse(brDefaultValue.Value["Column2DateFrom"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column3DateFrom"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[2].DateFrom = DateTime.Parse(brDefaultValue.Value["Column3DateFrom"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column4DateFrom"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[3].DateFrom = DateTime.Parse(brDefaultValue.Value["Column4DateFrom"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column1DateTo"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[0].DateTo = DateTime.Parse(brDefaultValue.Value["Column1DateTo"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column2DateTo"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[1].DateTo = DateTime.Parse(brDefaultValue.Value["Column2DateTo"], CultureInfo.InvariantCulture);

                }

                if (brDefaultValue.Value.ContainsKey("Column3DateTo"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[2].DateTo = DateTime.Parse(brDefaultValue.Value["Column3DateTo"], CultureInfo.InvariantCulture);
                }

                if (brDefaultValue.Value.ContainsKey("Column4DateTo"))
                {
                    FilterPeriodResult.FilterPeriodResultColumns[3].DateTo = DateTime.Parse(brDefaultValue.Value["Column4DateTo"], CultureInfo.InvariantCulture);
                }
                if (brPeriodResult.IsSuccess)
                {
                    // en cas de vidage des dates on met la plage date calculée comme premiere colonne
                    if (!FilterPeriodResult.FilterPeriodResultColumns[0].DateFrom.HasValue &&
                        !FilterPeriodResult.FilterPeriodResultColumns[0].DateTo.HasValue)
                    {
                        // Takes the latest SowStart event date across the given production units.
                        BusinessResult<DateTime?> brLastDateBreedingEvent = BreedingResultDal.GetLastEventDate(ServiceContext.Current.DomainId, productionUnitIds, BreedingEventKind.SowStart);
                        brPeriodResult.Merge(brLastDateBreedingEvent);
                        if (brLastDateBreedingEvent.IsSuccess)
                        {
                            // When no such event exists, the first column stays without dates.
                            if (brLastDateBreedingEvent.Value.HasValue)
                            {
                                FilterPeriodResult.FilterPeriodResultColumns[0].DateTo = brLastDateBreedingEvent.Value;
                                // Gives a six-month window that includes both ends. For example, a
                                // DateTo on the 15th yields a DateFrom on the 16th six months
                                // earlier, and the time of day of the event is kept.
                                FilterPeriodResult.FilterPeriodResultColumns[0].DateFrom = FilterPeriodResult.FilterPeriodResultColumns[0].DateTo.Value.AddMonths(-6).AddDays(1);
                            }
                        }
                    }
                }
                // Assigned even if the last-event lookup failed, so callers get the stored values
                // along with the merged error.
                brPeriodResult.Value = FilterPeriodResult;
            }
            return brPeriodResult;
        }

        /// <summary>
        ///  Enregistrement des données saisis dans les popUps
        /// </summary>
        /// <param name="filter">un objet FilterPeriodResult</param>
        /// <param name="userId">guid du user</param>
        /// <returns></returns>
        public static BusinessResult SaveDefaultValue(FilterPeriodResult filter, Guid userId)
        {
            // Checked before any column is read.
            if (filter == null)
                throw new ArgumentNullException("filter");

            Dictionary<String, String> defaultValues = new Dictionary<string, string>();

            // Column 0 is read unconditionally, so the filter must hold at least one column; an
            // empty list throws.
            String value = filter.FilterPeriodResultColumns[0].Kind.GetDataValue();
            defaultValues.Add("Column1Kind", value);

            // Columns 2 and 3 use >=, but column 4 uses ==. With five or more columns, Column4
            // settings are therefore not written.
            if (filter.FilterPeriodResultColumns.Count >= 2)
            {
                value = filter.FilterPeriodResultColumns[1].Kind.GetDataValue();
                defaultValues.Add("Column2Kind", value);
            }
            if (filter.FilterPeriodResultColumns.Count >= 3)
            {
                value = filter.FilterPeriodResultColumns[2].Kind.GetDataValue();
                defaultValues.Add("Column3Kind", value);
            }
            if (filter.FilterPeriodResultColumns.Count == 4)
            {
                value = filter.FilterPeriodResultColumns[3].Kind.GetDataValue();
                defaultValues.Add("Column4Kind", value);
            }

            // date from
            if (filter.FilterPeriodResultColumns[0].DateFrom.HasValue)
            {
                // Written with the invariant culture so that LoadDefaultValue can parse it on a
                // server with any culture.
                defaultValues.Add("Column1DateFrom", filter.FilterPeriodResultColumns[0].DateFrom.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (filter.FilterPeriodResultColumns.Count >= 2)
            {
                if (filter.FilterPeriodResultColumns[1].DateFrom.HasValue)
                {
                    defaultValues.Add("Column2DateFrom", filter.FilterPeriodResultColumns[1].DateFrom.Value.ToString(CultureInfo.InvariantCulture));
                }
            }
            if (filter.FilterPeriodResultColumns.Count >= 3)
            {
                if (filter.FilterPeriodResultColumns[2].DateFrom.HasValue)
                {
                    defaultValues.Add("Column3DateFrom", filter.FilterPeriodResultColumns[2].DateFrom.Value.ToString(CultureInfo.InvariantCulture));
                }
            }
            if (filter.FilterPeriodResultColumns.Count == 4)
            {
                if (filter.FilterPeriodResultColumns[3].DateFrom.HasValue)
                {
                    defaultValues.Add("Column4DateFrom", filter.FilterPeriodResultColumns[3].DateFrom.Value.ToString(CultureInfo.InvariantCulture));
                }
            }

            //date to
            if (filter.FilterPeriodResultColumns[0].DateTo.HasValue)
            {
                defaultValues.Add("Column1DateTo", filter.FilterPeriodResultColumns[0].DateTo.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (filter.FilterPeriodResultColumns.Count >= 2)
            {
                if (filter.FilterPeriodResultColumns[1].DateTo.HasValue)
                {
                    defaultValues.Add("Column2DateTo", filter.FilterPeriodResultColumns[1].DateTo.Value.ToString(CultureInfo.InvariantCulture));
                }
            }
            if (filter.FilterPeriodResultColumns.Count >= 3)
            {
                if (filter.FilterPeriodResultColumns[2].DateTo.HasValue)
                {
                    defaultValues.Add("Column3DateTo", filter.FilterPeriodResultColumns[2].DateTo.Value.ToString(CultureInfo.InvariantCulture));
                }
            }
            if (filter.FilterPeriodResultColumns.Count == 4)
            {
                if (filter.FilterPeriodResultColumns[3].DateTo.HasValue)
                {
                    defaultValues.Add("Column4DateTo", filter.FilterPeriodResultColumns[3].DateTo.Value.ToString(CultureInfo.InvariantCulture));
                }
            }

            // saving default values

            return DefaultValueDal.Save(
                ServiceContext.Current.DomainId,
                userId, null, null, null, DefaultValueConceptKind.User,
                DefaultValueForm.FilterPeriodResult.GetDataValue(),
                defaultValues
                );

        }
        #endregion

        #endregion


    }
}
