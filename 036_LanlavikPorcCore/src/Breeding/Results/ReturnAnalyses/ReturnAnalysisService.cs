/*
 * Loads return-analysis data for sow coverings, either as summary results grouped by stored bounds
 * or as a keyed page of per-sow details with the boars they reference, and saves those grouping
 * bounds. Both public loads go through LoadCoveringAnalysis, which fills missing filter dates via
 * InitFilter, then loads sows, their breeding events, the breeding-limit preference and covering
 * remarks, and hands them to ReturnAnalysisRule for the detail calculation. The summary path then
 * reads the farm group's stored bounds, falls back to built-in bounds when none are stored, and
 * runs the grouped calculation. Bounds live in one string dictionary keyed by "MaxGroupN" joined
 * with each class's data value, so SavePreferences and LoadPreferenceReturnAnalysis must share
 * that key scheme. Each step merges its outcome into one business result, and most later steps run
 * only while that result is still a success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using BreedingDal = Lanlavik.Porc.Core.Breeding.BreedingEventDal;
using BreedingEventKind = Lanlavik.Porc.Core.Breeding.BreedingEventKind;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Stateless service: every call builds its own results and reads the domain id from
    /// ServiceContext.Current, so nothing is shared between calls except the data stores behind the
    /// DAL classes.
    /// </summary>
    public class ReturnAnalysisService : ServiceBase, IReturnAnalysisService
    {
        /// <summary>
        /// Gets the covering analysis result.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>BusinessResult&lt;ReturnAnalysisLoaded&gt;.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null" />.</exception>
        public BusinessResult<ReturnAnalysisLoaded> LoadCoveringAnalysisResult(int specificationId, Guid farmGroupId, Guid farmId, FilterReturnAnalysis filter, DateTime today)
        {
            var result = new BusinessResult<ReturnAnalysisLoaded>();
            result.Value = new ReturnAnalysisLoaded();

            // No start key and true for the all-events flag, so the rule calculates details over
            // the whole filtered period rather than from a paging position; the summary needs the
            // complete detail list.
            var resultLoadCoveringAnalysis = LoadCoveringAnalysis(specificationId, farmId, filter, null, true, today);
            result.Merge(resultLoadCoveringAnalysis);
            if (result.IsSuccess)
            {
                // The filter is handed back because InitFilter may have filled in DateFrom and
                // DateTo, and the caller needs the period that was actually used.
                result.Value.Filter = resultLoadCoveringAnalysis.Value.Filter;
                // preference to calcul
                var loadPreference = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.Unspecified, DefaultValueForm.ReturnAnalysisAnalaysisPreference.GetDataValue());
                result.Merge(loadPreference);
                if (result.IsSuccess)
                {
                    // All three classes are read from the same dictionary; each one picks only the
                    // keys that end in its own class data value.
                    result.Value.PreferenceParity = LoadPreferenceReturnAnalysis(ClassPreferenceReturnAnalysis.Parity, loadPreference.Value);
                    result.Value.PreferenceIntervalCoveringOnCovering = LoadPreferenceReturnAnalysis(ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering, loadPreference.Value);
                    result.Value.PreferenceIntervalWeaningFirstCovering = LoadPreferenceReturnAnalysis(ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering, loadPreference.Value);
                }
                // calcul
                result.Value.CoveringAnalysisResults = ReturnAnalysisRule.CalculationCoveringAnalysisResults(resultLoadCoveringAnalysis.Value.CoveringAnalysisDetails, result.Value.Filter, result.Value.PreferenceParity, result.Value.PreferenceIntervalCoveringOnCovering, result.Value.PreferenceIntervalWeaningFirstCovering);
            }
            return result;
        }

        /// <summary>
        /// Gets the covering analysis detail result.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="firstBreederId">The first breeder id.</param>
        /// <returns>PaginatedBusinessResult&lt;Guid?, ReturnAnalysisLoaded&gt;.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null" />.</exception>
        public PaginatedBusinessResult<Guid?, ReturnAnalysisLoaded> LoadCoveringAnalysisDetail(int specificationId, Guid farmId, FilterReturnAnalysis filter, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            var result = new PaginatedBusinessResult<Guid?, ReturnAnalysisLoaded>();
            result.Value = new ReturnAnalysisLoaded();

            // False for the all-events flag and the caller's start key, so the detail rows begin
            // at the breeder where the previous page stopped.
            var resultLoadCoveringAnalysis = LoadCoveringAnalysis(specificationId, farmId, filter, firstBreederId, false, today);
            result.Merge(resultLoadCoveringAnalysis);
            if (result.IsSuccess)
            {
                result.Value = resultLoadCoveringAnalysis.Value;
                result.Value.CoveringAnalysisDetails = resultLoadCoveringAnalysis.Value.CoveringAnalysisDetails;
                // Keyed paging: a list longer than nbRecord means another page exists. With
                // nbRecord 50 and 60 rows, the breeder at index 49 becomes NextKey, the page keeps
                // indices 0 to 48, and any of those rows with that same breeder id are dropped as
                // well. That breeder's rows therefore all arrive on the next page, which starts
                // from that key. A list of nbRecord rows or fewer is returned whole with no
                // NextKey.
                if (result.Value.CoveringAnalysisDetails.Count > nbRecord)
                {
                    var loadedFirstBreederId = result.Value.CoveringAnalysisDetails[nbRecord - 1].BreederId;
                    result.NextKey = loadedFirstBreederId;
                    // On retire tous les animaux dont le breederId est loadedFirstBreederId (si plusieurs saillies flush des truies sont dans la même minute / m
                    result.Value.CoveringAnalysisDetails = result.Value.CoveringAnalysisDetails.Take(nbRecord - 1).Where(item => !item.BreederId.Equals(loadedFirstBreederId)).ToList();
                }
                // Gathers up to four previous covering boars per detail row, plus the boar chosen
                // in the filter, so the page can show boar data without a lookup per row.
                var coveringBoarIds = new List<Guid>();
                foreach (var coveringAnalysisDetail in result.Value.CoveringAnalysisDetails)
                {
                    if(!GuidHelper.IsNullOrEmpty(coveringAnalysisDetail.PreviousCoveringBoarId1))
                    {
                        coveringBoarIds.Add(coveringAnalysisDetail.PreviousCoveringBoarId1.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(coveringAnalysisDetail.PreviousCoveringBoarId2))
                    {
                        coveringBoarIds.Add(coveringAnalysisDetail.PreviousCoveringBoarId2.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(coveringAnalysisDetail.PreviousCoveringBoarId3))
                    {
                        coveringBoarIds.Add(coveringAnalysisDetail.PreviousCoveringBoarId3.Value);
                    }
                    if (!GuidHelper.IsNullOrEmpty(coveringAnalysisDetail.PreviousCoveringBoarId4))
                    {
                        coveringBoarIds.Add(coveringAnalysisDetail.PreviousCoveringBoarId4.Value);
                    }
                    
                }
                if (filter != null && !GuidHelper.IsNullOrEmpty(filter.CoveringBoarId))
                {
                    coveringBoarIds.Add(filter.CoveringBoarId.Value);
                }
                if (!EnumerableHelper.IsEmpty(coveringBoarIds))
                {
                    // Distinct avoids asking for the same boar twice when several sows were
                    // covered by it.
                    var loadBoars = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, coveringBoarIds.Distinct().ToList());
                    result.Merge(loadBoars);
                    // A failed boar load is still merged, so the page reports the failure while
                    // keeping its detail rows, just without boars.
                    if (loadBoars.IsSuccess)
                    {
                        result.Value.CoveringAnalysisBoars.AddRange(loadBoars.Value);
                    }
                }
            }
            return result;
        }
            
        /// <summary>
        /// Loads the covering analysis.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="firstBreederId">The first breeder id.</param>
        /// <returns>BusinessResult&lt;ReturnAnalysisLoaded&gt;.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null" />.</exception>
        private BusinessResult<ReturnAnalysisLoaded> LoadCoveringAnalysis(int specificationId, Guid farmId, FilterReturnAnalysis filter, Guid? firstBreederId, bool isAllEventsCovering, DateTime today)
        {
            // Checked before anything else because InitFilter and the DAL calls below read and
            // modify this filter.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            var result = new BusinessResult<ReturnAnalysisLoaded>();
            result.Value = new ReturnAnalysisLoaded();
            result.Value.Filter = filter;
            // Starts as an empty result so that later code has a value even when an early step
            // ends the chain.
            var resultLoadCoveringBreedingEvents = new BusinessResult<List<SowCareerResultBreedingEvent>>();
            // InitFilter modifies this same filter object, so the caller's filter also receives
            // any dates it sets.
            result.Merge(InitFilter(result.Value.Filter, today));
            if (result.IsSuccess)
            {
                // Without a start date nothing is loaded and the result is a success with an empty
                // detail list.
                if (result.Value.Filter.DateFrom.HasValue)
                {
                    var resultLoad = ReturnAnalysisDal.LoadReturnAnalysisSows(ServiceContext.Current.DomainId, result.Value.Filter, firstBreederId);
                    result.Merge(resultLoad);
                    // An empty sow list also ends here as a success with no details, skipping the
                    // event, preference and remark loads.
                    if (result.IsSuccess && resultLoad.Value.Any())
                    {
                        // Events are loaded only for the sows just found, so their career history
                        // sets the scope of every later step.
                        resultLoadCoveringBreedingEvents = ReturnAnalysisDal.LoadSowCareerBreedingEvents(ServiceContext.Current.DomainId, resultLoad.Value, filter, true);
                        result.Merge(resultLoadCoveringBreedingEvents);
                        if (result.IsSuccess)
                        {
                            // Load preferences breeding limit
                            var preferences = new PreferenceService();
                            // The breeding-limit preference is read by specification id, not by
                            // farm, and goes straight to the rule calculation.
                            var resultPreferenceLimit = preferences.LoadPreferenceBreedingLimit(specificationId);
                            result.Merge(resultPreferenceLimit);
                            if (result.IsSuccess)
                            {
                                // Load covering remark values (only for coverings) 
                                Dictionary<Guid, RemarkValues> coveringRemarkValsReorg = null;
                                // Only EndOfCovering events carry covering remarks here; when
                                // there are none the remark dictionary stays null and the rule
                                // receives null.
                                var coveringIds = resultLoadCoveringBreedingEvents.Value.Where(evt => evt.Kind == BreedingEventKind.EndOfCovering).Select(evt => evt.Id).ToList();
                                if (coveringIds.Any())
                                {
                                    var resultLoadCoveringRemarkValues = RemarkDal.LoadRemarkValues(ServiceContext.Current.DomainId, RemarkConceptKind.Event, RemarkSubConceptKind.Owner, coveringIds);
                                    result.Merge(resultLoadCoveringRemarkValues);
                                    if (result.IsSuccess)
                                    {
                                        coveringRemarkValsReorg = resultLoadCoveringRemarkValues.Value;
                                    }
                                }

                                List<Remark> coveringRemarks = null;
                                // The farm's full event remark list is needed only when the filter
                                // selects remarks; otherwise null is passed to the rule.
                                if (result.IsSuccess && !filter.Remarks.IsNullOrEmpty())
                                {
                                    var loadRemarks = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.Event, null, RemarkPart.Unspecified);
                                    result.Merge(loadRemarks);
                                    if (result.IsSuccess)
                                    {
                                        coveringRemarks = loadRemarks.Value;                    
                                    }
                                }

                                if (result.IsSuccess)
                                {
                                    // Needs today, the events, the filter and the all-events flag
                                    // together; its rows are appended only when it succeeds and
                                    // returns some.
                                    var resultCalcultatedPregnantAnalysisDetails = ReturnAnalysisRule.CalculationCoveringAnalysisDetails(today, resultLoadCoveringBreedingEvents.Value, filter, isAllEventsCovering, resultPreferenceLimit.Value, coveringRemarkValsReorg, coveringRemarks);
                                    result.Merge(resultCalcultatedPregnantAnalysisDetails);
                                    if (result.IsSuccess && resultCalcultatedPregnantAnalysisDetails.Value.Any())
                                    {
                                        result.Value.CoveringAnalysisDetails.AddRange(resultCalcultatedPregnantAnalysisDetails.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the preference return analysis.
        /// </summary>
        /// <param name="classPreference">The class preference.</param>
        /// <param name="preferenceReturnAnalysis">The preference return analysis.</param>
        /// <returns>PreferenceReturnAnalysis.</returns>
        private static PreferenceReturnAnalysis LoadPreferenceReturnAnalysis(ClassPreferenceReturnAnalysis classPreference, Dictionary<string, string> preferenceReturnAnalysis)
        {
            // Class is set first so the caller can tell the three results apart whichever branch
            // fills the bounds.
            var result = new PreferenceReturnAnalysis {Class = classPreference};

            // The built-in bounds apply only when nothing at all is stored for the farm group. A
            // stored dictionary lacking one class's keys leaves that class with the type's default
            // bounds, not these.
            if (preferenceReturnAnalysis.IsNullOrEmpty())
            {
                // default value
                switch (classPreference)
                {
                    case ClassPreferenceReturnAnalysis.Parity:
                        result.MaxGroup1 = 1;
                        result.MaxGroup2 = 2;
                        result.MaxGroup3 = 4;
                        result.MaxGroup4 = 6;
                        result.MaxGroup5 = 8;
                        break;
                    // This class gets four built-in bounds, while the other two get five and six;
                    // unset bounds stay null.
                    case ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering:  
                        result.MaxGroup1 = 17;
                        result.MaxGroup2 = 25;
                        result.MaxGroup3 = 37;
                        result.MaxGroup4 = 46;
                        break;
                    case ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering:
                        result.MaxGroup1 = 3;
                        result.MaxGroup2 = 4;
                        result.MaxGroup3 = 5; 
                        result.MaxGroup4 = 6;
                        result.MaxGroup5 = 9;
                        result.MaxGroup6 = 21;
                        break;
                }
            }
            else
            {
                // Each bound is read only if its key exists, because CastPreferenceReturnAnalysis
                // indexes the dictionary directly and would throw on a missing key.
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup1" + classPreference.GetDataValue()))
                {
                    // MaxGroup1 is not nullable, so an unparsable stored value becomes 0; the
                    // other bounds keep null instead.
                    result.MaxGroup1 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup1" + classPreference.GetDataValue()) ?? default(int);
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup2" + classPreference.GetDataValue()))
                {
                    result.MaxGroup2 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup2" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup3" + classPreference.GetDataValue()))
                {
                    result.MaxGroup3 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup3" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup4" + classPreference.GetDataValue()))
                {
                    result.MaxGroup4 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup4" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup5" + classPreference.GetDataValue()))
                {
                    result.MaxGroup5 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup5" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup6" + classPreference.GetDataValue()))
                {
                    result.MaxGroup6 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup6" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup7" + classPreference.GetDataValue()))
                {
                    result.MaxGroup7 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup7" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup8" + classPreference.GetDataValue()))
                {
                    result.MaxGroup8 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup8" + classPreference.GetDataValue());
                }
                if (preferenceReturnAnalysis.ContainsKey("MaxGroup9" + classPreference.GetDataValue()))
                {
                    result.MaxGroup9 = CastPreferenceReturnAnalysis(preferenceReturnAnalysis, "MaxGroup9" + classPreference.GetDataValue());
                }
            }
            return result;
        }

        /// <summary>
        /// Casts the preference return analysis.
        /// </summary>
        /// <param name="preferenceValues">The preference values.</param>
        /// <param name="preferenceName">Name of the preference.</param>
        /// <returns>System.Nullable&lt;System.Int32&gt;.</returns>
        /// <exception cref="ArgumentNullException">preferenceValues</exception>
        private static int? CastPreferenceReturnAnalysis(Dictionary<string, string> preferenceValues, string preferenceName)
        {
            if (preferenceValues == null)
            {
                throw new ArgumentNullException("preferenceValues");
            }
            var maxGroup = 0;
            // Parsing uses int.TryParse with the current culture, so "12" gives 12 while "abc" or
            // an empty string gives null rather than throwing.
            if (!int.TryParse(preferenceValues[preferenceName], out maxGroup))
            {
                return null;
            }
            return maxGroup;
        }

        /// <summary>
        /// Inits the filter
        /// </summary>
        /// <param name="filter">The filter.</param> 
        /// <returns>BusinessResult.</returns>
        private static BusinessResult InitFilter(FilterReturnAnalysis filter, DateTime today)
        {
            var result = new BusinessResult();

            // Dates are filled in only when DateFrom is missing; a filter that already has a start
            // date is left exactly as given.
            if (!filter.DateFrom.HasValue)
            {
                // Finds the latest EndOfCovering date across the filter's production units, so the
                // default period ends at the most recent covering.
                var sowCareerBreedingEvents = BreedingDal.GetLastDateOfEventKind(ServiceContext.Current.DomainId, filter.ProductionUnitIds, BreedingEventKind.EndOfCovering);
                result.Merge(sowCareerBreedingEvents);
                if (result.IsSuccess)
                {
                    if (sowCareerBreedingEvents.Value.HasValue)
                    {
                        filter.DateTo = sowCareerBreedingEvents.Value;
                    }
                    else
                    {
                        // With no covering recorded in those units, the period ends on the given
                        // today instead.
                        filter.DateTo = today;
                    }
                    if (filter.DateTo.HasValue)
                    {
                        // The default period is the twelve calendar months ending at DateTo;
                        // AddMonths keeps the day of month, clamping it only when that month is
                        // shorter.
                        filter.DateFrom = filter.DateTo.Value.AddMonths(-12);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Saves the preferences.
        /// </summary>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="preferenceParity">The preference parity.</param>
        /// <param name="preferenceIntervalCoveringOnCovering">The preference interval covering on covering.</param>
        /// <param name="preferenceIntervalWeaningFirstCovering">The preference interval weaning first covering.</param>
        /// <returns>BusinessResult.</returns>
        public BusinessResult SavePreferences(Guid farmGroupId, PreferenceReturnAnalysis preferenceParity, PreferenceReturnAnalysis preferenceIntervalCoveringOnCovering, PreferenceReturnAnalysis preferenceIntervalWeaningFirstCovering)
        {
            // Builds one dictionary for all three classes, keyed "MaxGroupN" plus the class data
            // value, the same scheme LoadPreferenceReturnAnalysis reads. If two arguments carry
            // the same Class, Add throws on the duplicate key.
            var preferenceValues = new Dictionary<string, string>();
            // MaxGroup1 is written whatever its value, while the nullable bounds below are written
            // only when they have a value, so a missing key later reads as null.
            preferenceValues.Add("MaxGroup1" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup1.ToString(CultureInfo.CurrentCulture));
            if (preferenceParity.MaxGroup2.HasValue)
            {
                preferenceValues.Add("MaxGroup2" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup2.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceParity.MaxGroup3.HasValue)
            {
                preferenceValues.Add("MaxGroup3" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup3.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceParity.MaxGroup4.HasValue)
            {
                preferenceValues.Add("MaxGroup4" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup4.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceParity.MaxGroup5.HasValue)
            {
                preferenceValues.Add("MaxGroup5" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup5.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceParity.MaxGroup6.HasValue)
            {
                preferenceValues.Add("MaxGroup6" + preferenceParity.Class.GetDataValue(), preferenceParity.MaxGroup6.Value.ToString(CultureInfo.CurrentCulture));
            }

            // Only bounds one to five are written for this argument, whatever its higher bounds
            // hold.
            preferenceValues.Add("MaxGroup1" + preferenceIntervalCoveringOnCovering.Class.GetDataValue(), preferenceIntervalCoveringOnCovering.MaxGroup1.ToString(CultureInfo.CurrentCulture));
            if (preferenceIntervalCoveringOnCovering.MaxGroup2.HasValue)
            {
                preferenceValues.Add("MaxGroup2" + preferenceIntervalCoveringOnCovering.Class.GetDataValue(), preferenceIntervalCoveringOnCovering.MaxGroup2.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalCoveringOnCovering.MaxGroup3.HasValue)
            {
                preferenceValues.Add("MaxGroup3" + preferenceIntervalCoveringOnCovering.Class.GetDataValue(), preferenceIntervalCoveringOnCovering.MaxGroup3.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalCoveringOnCovering.MaxGroup4.HasValue)
            {
                preferenceValues.Add("MaxGroup4" + preferenceIntervalCoveringOnCovering.Class.GetDataValue(), preferenceIntervalCoveringOnCovering.MaxGroup4.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalCoveringOnCovering.MaxGroup5.HasValue)
            {
                preferenceValues.Add("MaxGroup5" + preferenceIntervalCoveringOnCovering.Class.GetDataValue(), preferenceIntervalCoveringOnCovering.MaxGroup5.Value.ToString(CultureInfo.CurrentCulture));
            }

            // This argument is the only one whose bounds up to MaxGroup9 are written.
            preferenceValues.Add("MaxGroup1" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup1.ToString(CultureInfo.CurrentCulture));
            if (preferenceIntervalWeaningFirstCovering.MaxGroup2.HasValue)
            {
                preferenceValues.Add("MaxGroup2" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup2.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup3.HasValue)
            {
                preferenceValues.Add("MaxGroup3" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup3.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup4.HasValue)
            {
                preferenceValues.Add("MaxGroup4" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup4.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup5.HasValue)
            {
                preferenceValues.Add("MaxGroup5" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup5.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup6.HasValue)
            {
                preferenceValues.Add("MaxGroup6" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup6.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup7.HasValue)
            {
                preferenceValues.Add("MaxGroup7" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup7.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup8.HasValue)
            {
                preferenceValues.Add("MaxGroup8" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup8.Value.ToString(CultureInfo.CurrentCulture));
            }
            if (preferenceIntervalWeaningFirstCovering.MaxGroup9.HasValue)
            {
                preferenceValues.Add("MaxGroup9" + preferenceIntervalWeaningFirstCovering.Class.GetDataValue(), preferenceIntervalWeaningFirstCovering.MaxGroup9.Value.ToString(CultureInfo.CurrentCulture));
            }
            // Saved under the same domain, farm group and form key that LoadCoveringAnalysisResult
            // loads from.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.Unspecified, DefaultValueForm.ReturnAnalysisAnalaysisPreference.GetDataValue(), preferenceValues);
        }
    }
}
