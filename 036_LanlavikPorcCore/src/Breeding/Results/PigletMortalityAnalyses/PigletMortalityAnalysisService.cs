/*
 * Builds the piglet mortality analysis for a farm, and reads and writes the age-group limits that
 * analysis uses. LoadPigletMortalityAnalyses works out the date window, loads the animals from
 * PigletMortalityAnalysisDal and sorts them by the chosen batch or period event. It then fetches
 * the age-group preferences through LoadPreferencePigletMortality and passes everything to
 * PigletMortalityAnalysisRule, which fills the result lists. Each step merges its outcome into one
 * BusinessResult, and the preference load and the computation run only while that result is still
 * successful. Preferences are kept as name/value strings in the default-value store.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Class PigletMortalityAnalysisService
    /// The services for Breeding's piglet mortality 
    /// </summary>
    public class PigletMortalityAnalysisService : ServiceBase, IPigletMortalityAnalysisService
    {
        
        #region methods
        /// <summary>
        /// Load informations necessary to calculate the piglet mortality analyses
        /// </summary>
        /// <param name="specificationId">The specification's instruction unique identifier</param>
        /// <param name="farmGroupId">The farms group unique identifier</param>
        /// <param name="farmId">The farm unique identifier</param>
        /// <param name="filter">The filters for loaded result</param>
        /// <returns>The informations to calculate piglet mortality analyses</returns>
        public BusinessResult<PigletMortalityAnalysis> LoadPigletMortalityAnalyses(int specificationId, Guid farmGroupId, Guid farmId, FilterPigletMortalityAnalysis filter)
        {
            // A null filter is rejected before any loading, because every later step reads its
            // period, batch and increment settings.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            BusinessResult<PigletMortalityAnalysis> result = new BusinessResult<PigletMortalityAnalysis>();
            // Filter is given the caller's filter object, so the LastDate and FirstDate written
            // below go back with the analysis. The filter.LastDate check further down reads the
            // value just written only when this property keeps that same reference.
            result.Value = new PigletMortalityAnalysis() { Filter = filter };
            List<PigletMortalityAnalysisAnimal> animals = new List<PigletMortalityAnalysisAnimal>();

            // Load the period selected to calculte the analyses
            if (filter.IsPeriodSelected && (!filter.FirstDate.HasValue))
            {
                // The window is worked out only when a period is chosen without a start date. The
                // most recent breeding events of the production unit give the end date, and the
                // start is set three months earlier.
                BusinessResult<List<BreedingLastInformation>> lastInformations = new BreedingResults.BreedingResultService().LoadBreedingLastInformation(specificationId, filter.ProductionUnitId);
                BreedingLastInformation lastInformation = new BreedingLastInformation();
                // Merging here means a failed load leaves result unsuccessful. That skips the
                // window setup below and, later, the preference load and the computation, but the
                // animals are still loaded.
                result.Merge(lastInformations);

                if (result.IsSuccess && (!EnumerableHelper.IsNullOrEmpty(lastInformations.Value)))
                {
                    // The last event that matches the period event is picked. For any other
                    // PeriodEvent, the empty BreedingLastInformation created above is kept.
                    if (filter.PeriodEvent == PigletMortalityPeriodEvent.FarrowingDate)
                    {
                        lastInformation = lastInformations.Value.FirstOrDefault(item => item.EventKind == Porc.Core.Common.LastEventKind.loeFarrowingDate);
                    }
                    else if (filter.PeriodEvent == PigletMortalityPeriodEvent.WeaningDate)
                    {
                        lastInformation = lastInformations.Value.FirstOrDefault(item => item.EventKind == Porc.Core.Common.LastEventKind.loeWeaningDate);
                    }

                    // The event date is used only when a matching event exists and its date is not
                    // DateTime.MinValue. Otherwise the end date the user already gave stays.
                    result.Value.Filter.LastDate = lastInformation != null && (!DateHelper.IsEqualTo(lastInformation.EventDate, DateTime.MinValue)) ? lastInformation.EventDate : filter.LastDate;
                    if (filter.LastDate.HasValue)
                    {
                        // AddMonths clamps the day to the target month: an end on the 31st, three
                        // months after a 30-day month, gives a start on the 30th. When no end date
                        // is known, FirstDate stays empty.
                        result.Value.Filter.FirstDate = filter.LastDate.Value.AddMonths(-3);
                    }
                }
            }

            // Load animals
            var breedingEvent = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>();
            Guid? firstBreedingEventId = null;
            // No start identifier and no maximum are passed, unlike
            // LoadPigletMortalityAnalysisAnimals, which forwards the caller's paging values.
            // Animals without dead piglets are not filtered out here.
            breedingEvent = PigletMortalityAnalysisDal.LoadPigletMortalityAnalysisAnimals(ServiceContext.Current.DomainId, farmId, filter, firstBreedingEventId, null);
            animals.AddRange(breedingEvent.Value);
            result.Merge(breedingEvent);

            // A chosen batch sorts by batch date. Otherwise the chosen period event sorts first,
            // with the other date as tie-breaker. In any other case the DAL order is kept, and
            // because OrderBy is stable, equal keys keep their loaded order.
            if (filter.IsBatchSelected)
            {
                animals = animals.OrderBy(item => item.BatchEventDate).ToList();
            }
            else if (filter.IsPeriodSelected && (filter.PeriodEvent == PigletMortalityPeriodEvent.WeaningDate))
            {
                animals = animals.OrderBy(item => item.WeaningDate).ThenBy(item => item.FarrowingDate).ToList();
            }
            else if (filter.IsPeriodSelected && (filter.PeriodEvent == PigletMortalityPeriodEvent.FarrowingDate))
            {
                animals = animals.OrderBy(item => item.FarrowingDate).ThenBy(item => item.WeaningDate).ToList();
            }

            // Load age group preferences
            BusinessResult<PreferencePigletMortality> preferencesResult = new BusinessResult<PreferencePigletMortality>();
            if (result.IsSuccess)
            {
                // Age-group limits are looked up by farm group, not by farm, so they depend only
                // on the group and the domain.
                preferencesResult = LoadPreferencePigletMortality(farmGroupId);
                result.Merge(preferencesResult);
            }

            // Calculate analyses 
            if (result.IsSuccess)
            {
                // The lists start empty and are filled by the rule, which takes them as output
                // arguments after its inputs.
                List<PigletMortalityAnalysisDetail> pigletMortalityDistributions = new List<PigletMortalityAnalysisDetail>();
                List<PigletMortalityAnalysisDetail> pigletMortalityChanges = new List<PigletMortalityAnalysisDetail>();
                List<PigletMortalityAnalysisDetail> pigletMortalityChangesAllBorn = new List<PigletMortalityAnalysisDetail>();
                List<PigletMortalityAnalysisDetail> pigletMortalityAgeDistributions = new List<PigletMortalityAnalysisDetail>();
                List<PigletMortalityAnalysisDetail> pigletMortalityParityDistributions = new List<PigletMortalityAnalysisDetail>();
                List<PigletMortalityAnalysisResult> pigletMortalityAnalysisResults = new List<PigletMortalityAnalysisResult>();

                // The rule receives the installed licence's country and the animals in the order
                // set above.
                PigletMortalityAnalysisRule.ComputePigletMortalityAnalyses(
                        ServiceContext.Current.InstalledLicence.Country,
                        animals,
                        preferencesResult.Value,
                        filter.PeriodEvent,
                        filter.Increment,
                        filter.IsBatchSelected,
                        pigletMortalityAnalysisResults, 
                        pigletMortalityDistributions, 
                        pigletMortalityChanges, 
                        pigletMortalityChangesAllBorn, 
                        pigletMortalityAgeDistributions, 
                        pigletMortalityParityDistributions);

                result.Value.PigletMortalityDistribution = pigletMortalityDistributions;
                result.Value.PigletMortalityChange = pigletMortalityChanges;
                result.Value.PigletMortalityChangeLiveborn = pigletMortalityChangesAllBorn;
                result.Value.PigletMortalityAgeDistribution = pigletMortalityAgeDistributions;
                result.Value.PigletMortalityParityDistribution = pigletMortalityParityDistributions;
                // Detailed results are returned with the highest Number first, while the other
                // lists keep the order the rule produced.
                result.Value.PigletMortalityAnalysisResults = pigletMortalityAnalysisResults.OrderByDescending(item => item.Number).ToList();
                // The limits used for the age split are returned with the analysis.
                result.Value.PigletGroupAgePreferences = preferencesResult.Value;
            }
            
            return result;
        }

        /// <summary>
        /// Load animals take part of piglet mortality analyses 
        /// </summary>
        /// <param name="farmGroupId">The group's farms unique identifier</param>
        /// <param name="farmId">The farm's unique identifier</param>
        /// <param name="filter">The user filters</param>
        /// <param name="firstBreedingEventId">The first breeding event unique identifier (to load else 25 events)</param>
        /// <param name="nbMax">Specify the number of breeding event loaded if comparison is by date period</param>
        /// <returns>The animals to display them in the grid</returns>
        public PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimals(Guid farmGroupId, Guid farmId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int nbMax)
        {
            // This is the same null check as the main load, but here the filter goes straight to
            // the DAL with the caller's paging values.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> animals = PigletMortalityAnalysisDal.LoadPigletMortalityAnalysisAnimals(ServiceContext.Current.DomainId, farmId, filter, firstBreedingEventId, nbMax);
            // Only animals with at least one dead piglet are kept, ordered by RegisterNo. The
            // DAL's paging key is left unchanged, so a page can hold fewer rows than nbMax: for
            // example, 25 loaded with 3 lacking losses gives 22.
            animals.Value = animals.Value.Where(item => item.PigletMortalityNumber > 0).OrderBy(item => item.RegisterNo).ToList();

            return animals;
        }

        /// <summary>
        /// Load the preference to cacluate the rate of loss of piglets
        /// </summary>
        /// <param name="farmGroupId">The unique identifier of the group of farms</param>
        /// <returns>The preference to cacluate piglet mortality analyses</returns>
        public static BusinessResult<PreferencePigletMortality> LoadPreferencePigletMortality(Guid farmGroupId)
        {
            BusinessResult<PreferencePigletMortality> preferencesResult = new BusinessResult<PreferencePigletMortality>();

            // Load default values
            var preferences = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.dvrkUnspecified, EnumHelper.GetDataValue(DefaultValueForm.ValeursParDefaut_TauxPertePorcelets));
            preferencesResult.Merge(preferences);

            // On a failed read, Value is left unset and only the errors are returned.
            if (preferences.IsSuccess)
            {
                preferencesResult.Value = new PreferencePigletMortality();
                // Built-in limits apply only when nothing at all is stored: six limits of 2, 5, 7,
                // 14, 20 and 28, with groups 7 to 9 left unset.
                if (EnumerableHelper.IsNullOrEmpty(preferences.Value))
                {
                    preferencesResult.Value.MaxAgeGroup1 = 2;
                    preferencesResult.Value.MaxAgeGroup2 = 5;
                    preferencesResult.Value.MaxAgeGroup3 = 7;
                    preferencesResult.Value.MaxAgeGroup4 = 14;
                    preferencesResult.Value.MaxAgeGroup5 = 20;
                    preferencesResult.Value.MaxAgeGroup6 = 28;
                }
                else
                {
                    // Otherwise each stored key is read on its own. A key missing from the store
                    // keeps the PreferencePigletMortality default rather than the built-in limit.
                    // Because saving always writes MaxAgeGroup1, any saved set takes this branch.
                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup1"))
                    {
                        // MaxAgeGroup1 is a plain int, so an unparsable stored value becomes 0,
                        // while the nullable groups below get null.
                        preferencesResult.Value.MaxAgeGroup1 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup1") ?? default(int);
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup2"))
                    {
                        preferencesResult.Value.MaxAgeGroup2 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup2");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup3"))
                    {
                        preferencesResult.Value.MaxAgeGroup3 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup3");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup4"))
                    {
                        preferencesResult.Value.MaxAgeGroup4 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup4");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup5"))
                    {
                        preferencesResult.Value.MaxAgeGroup5 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup5");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup6"))
                    {
                        preferencesResult.Value.MaxAgeGroup6 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup6");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup7"))
                    {
                        preferencesResult.Value.MaxAgeGroup7 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup7");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup8"))
                    {
                        preferencesResult.Value.MaxAgeGroup8 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup8");
                    }

                    if ((preferences.Value != null) && preferences.Value.ContainsKey("MaxAgeGroup9"))
                    {
                        preferencesResult.Value.MaxAgeGroup9 = CheckPreferencePigletMortality(preferences.Value, "MaxAgeGroup9");
                    }
                }
            }

            return preferencesResult;
        }

        /// <summary>
        /// Check the preferences when load or save
        /// </summary>
        /// <param name="preferenceValues">The preferences founded in db</param>
        /// <param name="preferenceName">Name of the preference</param>
        /// <returns>The preference value, or null if it is not a valid integer</returns>
        public static int? CheckPreferencePigletMortality(Dictionary<string, string> preferenceValues, string preferenceName)
        {
            // A null dictionary throws. The name must be present, because the indexer throws
            // KeyNotFoundException otherwise, which is why callers test ContainsKey first.
            if (preferenceValues == null)
            {
                throw new ArgumentNullException("preferenceValues");
            }

            int preferenceValue = default(int);

            // TryParse uses the current culture and integer style: "14" gives 14, while "abc", a
            // null value or a number beyond the int range gives null.
            if (!int.TryParse(preferenceValues[preferenceName], out preferenceValue))
            {
                return null;
            }
            else
            {
                return preferenceValue;
            }
        }

        /// <summary>
        /// Save the preference to cacluate the rate of loss of piglets
        /// </summary>
        /// <param name="farmGroupId">The unique identifier of the group of farms</param>
        /// <param name="preference">The value to save for the given preferences</param>
        /// <returns>The result of save</returns>
        public BusinessResult SavePreferencePigletMortality(Guid farmGroupId, PreferencePigletMortality preference)
        {
            // A null preference throws before anything is written.
            if (preference == null)
            {
                throw new ArgumentNullException("preference");
            }

            Dictionary<string, string> preferences = new Dictionary<string, string>();
            // MaxAgeGroup1 is always written, in invariant culture so the digits parse back on
            // load.
            preferences.Add("MaxAgeGroup1", preference.MaxAgeGroup1.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Nullable groups are written only when set, so a cleared group is left out of the
            // dictionary rather than stored empty, and on the next load it keeps the model
            // default.
            if (preference.MaxAgeGroup2 != null)
            {
                preferences.Add("MaxAgeGroup2", preference.MaxAgeGroup2.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup3 != null)
            {
                preferences.Add("MaxAgeGroup3", preference.MaxAgeGroup3.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup4 != null)
            {
                preferences.Add("MaxAgeGroup4", preference.MaxAgeGroup4.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup5 != null)
            {
                preferences.Add("MaxAgeGroup5", preference.MaxAgeGroup5.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup6 != null)
            {
                preferences.Add("MaxAgeGroup6", preference.MaxAgeGroup6.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup7 != null)
            {
                preferences.Add("MaxAgeGroup7", preference.MaxAgeGroup7.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup8 != null)
            {
                preferences.Add("MaxAgeGroup8", preference.MaxAgeGroup8.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (preference.MaxAgeGroup9 != null)
            {
                preferences.Add("MaxAgeGroup9", preference.MaxAgeGroup9.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // The dictionary goes to the same domain, farm group and form key that
            // LoadPreferencePigletMortality reads, which keeps saving and loading paired.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.dvrkUnspecified, EnumHelper.GetDataValue(DefaultValueForm.ValeursParDefaut_TauxPertePorcelets), preferences);
        }
        #endregion
    }
}
