/*
 * Builds and drives the result grid of the ultrasonography work sheet. Rows are loaded page by
 * page for the current farm and production unit, and each row gets an expected date, batch and
 * week computed from the unit's average-value and batch-management preferences, plus its remark
 * lists. The filter entity travels to and from a string dictionary through SendFilterToView and
 * GetFilterFromView. After each such round trip, after a preference-context change and after a
 * production-unit change, UpdateBreedingPreference keeps the batch or week selection consistent
 * with the unit's batch-management mode. The static constructor routes shared static events to the
 * instance that owns the filter, and NeedUniqueFieldsData fills the report header fields from the
 * filter and the filtered rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonography;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    /// <summary>
    /// Implements UI module responsible for WorkSheetBreedingUltrasonography UI.
    /// </summary>
    public class ResultWorkSheetBreedingUltrasonographyModule : POWorkSheetModule<
                            WorkSheetBreedingUltrasonography,
                            WorkSheetBreedingUltrasonographyView,
                            FilterWorkSheetBreedingUltrasonography,
                            FilterWorkSheetBreedingUltrasonographyView,
                            CoveringNavigationManager,
                            FilterWorkSheetBreedingUltrasonographyModule>
    {
        /// <summary>
        /// Gets the preference InputProductionUnit from current context.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Looked up again on every get, with no caching. ProductionUnitId.Value throws
                // InvalidOperationException when the navigation context has no production unit, so
                // every column getter below that uses this property needs a selected unit.
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Gets the RightType for AdditionalNumber column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get
            {
                // This column follows the farm-level input preference, not the production-unit
                // one. Like every column getter here, it returns only Hidden or ReadOnly, so the
                // grid never makes the column editable.
                if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for DayMoment column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType DayMomentColumnRightType
        {
            get
            {
                // A missing production-unit preference hides the column. The property getter runs
                // twice in this condition, and each run repeats the lookup.
                if (PreferenceInputProductionUnit == null || !PreferenceInputProductionUnit.IsInputCoveringMoment)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for Breed column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // The Breed column is shown only when the unit's preference asks for breed input.
                if (PreferenceInputProductionUnit == null || !PreferenceInputProductionUnit.IsInputBreed)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for Batch column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // This column uses the batch-management mode rather than an input flag. It is the
                // same NoMode test that UpdateBreedingPreference callers use to choose between
                // batch and week selection.
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.NoMode)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for SowsGroup column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType SowsGroupColumnRightType
        {
            get
            {
                // The SowsGroup column is shown only when the unit's preference asks for sow-group
                // input.
                if (PreferenceInputProductionUnit == null || !PreferenceInputProductionUnit.IsInputSowGroup)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for Localization column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // The Localization column is shown only when the unit's preference asks for
                // localization input.
                if (PreferenceInputProductionUnit == null || !PreferenceInputProductionUnit.IsInputLocalization)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the RightType for OperatorThird column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType OperatorThirdColumnRightType
        {
            get
            {
                // The OperatorThird column is governed by the event-operator input flag.
                if (PreferenceInputProductionUnit == null || !PreferenceInputProductionUnit.IsInputEventOperator)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }


        /// <summary>
        /// Gets the module responsible for filter.
        /// </summary>
        public override FilterWorkSheetBreedingUltrasonographyModule FilterModule
        {
            get
            {
                // Resolved through InstanceFor on every access. The handlers below call
                // FilterModule.CurrentItem repeatedly, and each call goes through this lookup.
                return InstanceFor<FilterWorkSheetBreedingUltrasonographyModule>(FilterWorkSheetBreedingUltrasonographyModule.Description);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void OnInitialized()
        {
            // Throws InvalidOperationException when no production unit is selected. The default
            // filter is therefore bound to the unit that is current at initialization.
            Guid currentPU = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // Defaults are batch selection with both the no-ultrasound and the doubtful flags on,
            // and the country of the installed licence. The same licence country is used for week
            // numbering in the load and in the week lookup.
            DefaultFilterEntity = new FilterWorkSheetBreedingUltrasonography { ProductionUnitId = currentPU, CountryCode = ((Progiciel.Data.Licence.InstalledLicenceBase)Progiciel.ServiceModel.ClientContext.Current.InstalledLicence).Country, IsBatchSelected = true, IsNoUltrasonography = true, IsUltrasonographyDoubtful = true };
            // DefaultFilterEntity is assigned first, so it is already set when the base
            // initialization runs.
            base.OnInitialized();
        }

        /// <summary>
        /// Sends filter information to view for current user action.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// The user custom context.
        /// </returns>
        protected override Dictionary<string, string> SendFilterToView(FilterWorkSheetBreedingUltrasonography filter)
        {
            if (filter == null)
            {
                // A null filter is rejected up front. Otherwise the first property read would
                // raise a NullReferenceException.
                throw new ArgumentNullException("filter");
            }

            // Keys are the filter view's property names, and GetFilterFromView reads the values
            // back under the same names. Renaming a view property changes the stored key.
            Dictionary<string, string> data = new Dictionary<string, string>();
            // bool.ToString with the invariant culture yields "True" or "False", which bool.Parse
            // accepts on the way back.
            data.Add(FilterWorkSheetBreedingUltrasonographyView.IsBatchSelectedProperty.Name, filter.IsBatchSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingUltrasonographyView.IsWeekSelectedProperty.Name, filter.IsWeekSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingUltrasonographyView.IsPeriodSelectedProperty.Name, filter.IsPeriodSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingUltrasonographyView.IsNoUltrasonographyProperty.Name, filter.IsNoUltrasonography.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingUltrasonographyView.IsUltrasonographyDoubtfulProperty.Name, filter.IsUltrasonographyDoubtful.ToString(CultureInfo.InvariantCulture));
            // Min and max are written only in period mode, which matches the read side: it only
            // parses them when the restored filter is in period mode.
            if (filter.IsPeriodSelected)
            {
                // For a null nullable value, Convert.ToString produces an empty string. On
                // read-back int.TryParse then fails, and the entity keeps its current value
                // instead of becoming null.
                data.Add(FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMinProperty.Name, Convert.ToString(filter.CoveringFarrowingValueMin, CultureInfo.InvariantCulture));
                data.Add(FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMaxProperty.Name, Convert.ToString(filter.CoveringFarrowingValueMax, CultureInfo.InvariantCulture));
            }

            data.Add(FilterWorkSheetBreedingUltrasonographyView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, CultureInfo.InvariantCulture));
            // ExcludedDelay is a boolean (it is restored with bool.Parse). DelayExceedingTo is
            // restored only when ExcludedDelay ends up true.
            data.Add(FilterWorkSheetBreedingUltrasonographyView.ExcludedDelayProperty.Name, filter.ExcludedDelay.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingUltrasonographyView.DelayExceedingToProperty.Name, Convert.ToString(filter.DelayExceedingTo, CultureInfo.InvariantCulture));
            return data;
        }

        /// <summary>
        /// Gets filter information from view for current user action.
        /// </summary>
        /// <param name="data">The data.</param>
        protected override void GetFilterFromView(Dictionary<string, string> data)
        {
            // A null dictionary or a missing default filter makes the whole restore a no-op.
            // Inside, every key is optional, and a missing key leaves that field as it was.
            if (data != null && DefaultFilterEntity != null)
            {
                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.IsBatchSelectedProperty.Name))
                {
                    // bool.Parse ignores case and surrounding whitespace, but throws
                    // FormatException for any other text. A corrupted stored flag therefore fails
                    // the restore, whereas the numeric fields below fall back silently.
                    DefaultFilterEntity.IsBatchSelected = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.IsBatchSelectedProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.IsWeekSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsWeekSelected = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.IsWeekSelectedProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.IsPeriodSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsPeriodSelected = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.IsPeriodSelectedProperty.Name]);

                    // Whenever the stored period flag is true, the date range is reset rather than
                    // restored, so a saved period always reopens on the current week.
                    if (DefaultFilterEntity.IsPeriodSelected)
                    {
                        DefaultFilterEntity.DateFrom = DateTime.Today;
                        // Seven days minus one millisecond: from day D at 00:00 to day D+6 at
                        // 23:59:59.999. Adding seven days alone would include midnight of day D+7.
                        DefaultFilterEntity.DateTo = DateTime.Today.AddDays(7).AddMilliseconds(-1);
                    }
                }

                // This tests the entity's flag, which may have just been updated or may have come
                // from earlier state. Min and max are read even when the period key itself is
                // absent.
                if (DefaultFilterEntity.IsPeriodSelected)
                {
                    int coveringFarrowingValueMin;

                    // Values are parsed with the invariant culture, matching how SendFilterToView
                    // wrote them. An empty or malformed value leaves CoveringFarrowingValueMin
                    // unchanged.
                    if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMinProperty.Name) && int.TryParse(data[FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMinProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out coveringFarrowingValueMin))
                    {
                        DefaultFilterEntity.CoveringFarrowingValueMin = coveringFarrowingValueMin;
                    }

                    int coveringFarrowingValueMax;

                    if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMaxProperty.Name) && int.TryParse(data[FilterWorkSheetBreedingUltrasonographyView.CoveringFarrowingValueMaxProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out coveringFarrowingValueMax))
                    {
                        DefaultFilterEntity.CoveringFarrowingValueMax = coveringFarrowingValueMax;
                    }
                }

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.IsNoUltrasonographyProperty.Name))
                {
                    DefaultFilterEntity.IsNoUltrasonography = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.IsNoUltrasonographyProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.IsUltrasonographyDoubtfulProperty.Name))
                {
                    DefaultFilterEntity.IsUltrasonographyDoubtful = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.IsUltrasonographyDoubtfulProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.ExcludedDelayProperty.Name))
                {
                    DefaultFilterEntity.ExcludedDelay = bool.Parse(data[FilterWorkSheetBreedingUltrasonographyView.ExcludedDelayProperty.Name]);
                }

                int delayExceedingTo;

                // DelayExceedingTo is restored only while ExcludedDelay is true. With the delay
                // switched off, any stored value is ignored and the entity keeps its previous one.
                if (DefaultFilterEntity.ExcludedDelay && data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.DelayExceedingToProperty.Name) && int.TryParse(data[FilterWorkSheetBreedingUltrasonographyView.DelayExceedingToProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out delayExceedingTo))
                {
                    DefaultFilterEntity.DelayExceedingTo = delayExceedingTo;
                }

                int freeLineNumber;

                if (data.ContainsKey(FilterWorkSheetBreedingUltrasonographyView.FreeLineNumberProperty.Name) && int.TryParse(data[FilterWorkSheetBreedingUltrasonographyView.FreeLineNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out freeLineNumber))
                {
                    DefaultFilterEntity.FreeLineNumber = freeLineNumber;
                }

                // The mode is taken from the default filter's own production unit, not from the
                // navigation context, so the normalization follows the unit the filter belongs to.
                bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.NoMode;
                // This runs last, so a selection restored from a session where the unit had a
                // different batch-management mode is corrected before the filter is used.
                UpdateBreedingPreference(DefaultFilterEntity, isBatchManagementMode);
            }
        }

        #region Load

        /// <summary>
        /// Loads view's data. Override this method to define the business used to load data.
        /// </summary>
        /// <returns>
        /// Returns list of loaded entities
        /// </returns>
        protected override BusinessResult<IList<WorkSheetBreedingUltrasonography>> Load()
        {
            // The wait status is shown here and not hidden in this method.
            Wait.ShowWaitStatus();
            // The base result is kept for its status and messages, but its value is replaced by an
            // empty list. A failed load therefore returns an empty list, not the base value.
            BusinessResult<IList<WorkSheetBreedingUltrasonography>> result = base.Load();
            result.Value = new List<WorkSheetBreedingUltrasonography>();
            // A farm id of null becomes Guid.Empty. A missing production unit throws before the
            // service is called.
            BusinessResult<List<WorkSheetBreedingUltrasonography>> workSheet = this.LoadWorkSheetBreedingUltrasonographies(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault(), InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            result.Merge(workSheet);
            // After the merge, IsSuccess decides the outcome: the loaded rows replace the empty
            // list only when the combined result succeeded.
            if (result.IsSuccess)
            {
                result.Value = workSheet.Value;
            }

            return result;
        }

        /// <summary>
        /// Loads the work sheet breeding ultrasonographies.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>
        /// Busines result.
        /// </returns>
        private BusinessResult<List<WorkSheetBreedingUltrasonography>> LoadWorkSheetBreedingUltrasonographies(Guid farmId, Guid productionUnitId)
        {
            List<WorkSheetBreedingUltrasonography> result = new List<WorkSheetBreedingUltrasonography>();
            BusinessResult<List<WorkSheetBreedingUltrasonography>> loadWorkSheetBreedingUltrasonography = new BusinessResult<List<WorkSheetBreedingUltrasonography>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> loadWorkSheetBreedingUltrasonographyPaginated = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>>();

            // A null key asks the service for the first page. After each non-empty successful
            // page, the key moves to that page's NextKey.
            Guid? lastKey = null;
            do
            {
                // On récupère les données 1500 par 1500.
                loadWorkSheetBreedingUltrasonographyPaginated = ServiceProviderHelper<IWorkSheetBreedingUltrasonographyService>.Instance.LoadWorkSheetBreedingUltrasonographyPaginated(UserContext.Current.Specification.Id, farmId, productionUnitId, lastKey, 1500, DateTime.Today);
                // Each page result is merged into one accumulating result, so a failure on any
                // page makes the whole load fail.
                loadWorkSheetBreedingUltrasonography.Merge(loadWorkSheetBreedingUltrasonographyPaginated);

                // An empty page adds nothing and does not advance lastKey. The loop's exit then
                // depends only on that page's NextKey.
                if (loadWorkSheetBreedingUltrasonography.IsSuccess && !loadWorkSheetBreedingUltrasonographyPaginated.Value.IsNullOrEmpty())
                {
                    // On rajoute au résultat, les données de la dernière récupération.
                    result.AddRange(loadWorkSheetBreedingUltrasonographyPaginated.Value);

                    // On sauvegarde le prochain numéro de séquence pour la prochaine loopback.
                    lastKey = loadWorkSheetBreedingUltrasonographyPaginated.NextKey;
                }

                // On failure, no further page is requested, even if the failed page carried a
                // NextKey.
                if (!loadWorkSheetBreedingUltrasonography.IsSuccess)
                {
                    break;
                }
            }
            while (loadWorkSheetBreedingUltrasonographyPaginated.NextKey != null);

            if (!loadWorkSheetBreedingUltrasonography.IsSuccess)
            {
                // Rows gathered from earlier successful pages are dropped, so a failed load never
                // returns a partial list.
                result.Clear();
            }
            else
            {
                // From here on, the last page's result object collects the status of the follow-up
                // loads, and it is the object this method returns.
                loadWorkSheetBreedingUltrasonography = loadWorkSheetBreedingUltrasonographyPaginated;
                // The batch schedule load is merged only for its status. A failure skips the
                // remark loads and the per-row computations below.
                BusinessResult<BatchSchedule> loadBatchSchedule = InstanceFor<Batches.BatchDataProvider>(Batches.BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
                BusinessResult<List<PreviewedRemarkValue>> loadAIRemarkValues = new BusinessResult<List<PreviewedRemarkValue>>();
                BusinessResult<List<PreviewedRemarkValue>> loadFarrowingRemarkValues = new BusinessResult<List<PreviewedRemarkValue>>();
                loadWorkSheetBreedingUltrasonography.Merge(loadBatchSchedule);
                if (loadWorkSheetBreedingUltrasonography.IsSuccess)
                {
                    // Each follow-up load runs only while everything before it has succeeded. This
                    // one fetches the previewed values for ordinary breeding-event remarks.
                    loadAIRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.Remark);
                    loadWorkSheetBreedingUltrasonography.Merge(loadAIRemarkValues);
                }

                if (loadWorkSheetBreedingUltrasonography.IsSuccess)
                {
                    // This fetches the previewed values for pregnancy remarks, used below for each
                    // row's farrowing remark list.
                    loadFarrowingRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.PregnancyRemark);
                    loadWorkSheetBreedingUltrasonography.Merge(loadFarrowingRemarkValues);
                }

                if (loadWorkSheetBreedingUltrasonography.IsSuccess)
                {
                    // Both preferences are read once, before the loop, for the unit being loaded.
                    // Missing averages count as zero through GetValueOrDefault.
                    PreferenceAverageValue av = Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitId);
                    PreferenceBatchesManagement batchesManagementMode = Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
                    foreach (WorkSheetBreedingUltrasonography item in result)
                    {
                        // When the last event was itself an ultrasound, the next expected date is
                        // that event's date plus the doubtful-to-ultrasound interval.
                        // LastEventDate must be set on every row, or .Value throws.
                        if (item.LastEventKind == BreedingEventKind.Ultrasound)
                        {
                            item.ExpectedDate = item.LastEventDate.Value.AddDays(av.DoubtfulUltrasonUltrasonIntervalAverageValue.GetValueOrDefault());
                        }
                        else
                        {
                            // The theoretical date is the covering date plus the
                            // covering-to-ultrasound interval.
                            DateTime expectedTheoricalDate = item.CoveringDate.Value.AddDays(av.CoveringUltrasonIntervalAverageValue.GetValueOrDefault());
                            // The later of the theoretical date and the last event date wins. With
                            // a covering on day 0, an interval of 28 and a last event on day 30,
                            // the result is day 30; with the last event on day 10, it is day 28.
                            item.ExpectedDate = DateTime.Compare(expectedTheoricalDate, item.LastEventDate.Value) <= 0 ? item.LastEventDate.Value : expectedTheoricalDate;
                        }

                        // The expected batch is the covering batch. Each row with a batch triggers
                        // its own LoadBatch call, so the cost grows with the row count.
                        item.ExpectedBatchId = item.CoveringBatchId;
                        if (item.ExpectedBatchId.IsNullOrEmpty() == false)
                        {
                            BusinessResult<Batches.Batch> batch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
                            // When the batch fails to load or is missing, the row keeps its
                            // previous batch name and date, and no error is raised.
                            if (batch.IsSuccess && batch.Value != null)
                            {
                                item.ExpectedBatchName = batch.Value.Name;
                                // BatchRule derives the batch's covering date from the mode, the
                                // covering-to-farrowing and weaning-age averages, and the batch
                                // event date.
                                item.ExpectedBatchDate = BatchRule.GetCoveringDate(BatchRule.ConvertBatchesManagementMode(batchesManagementMode.BatchesManagementMode), av.CoveringFarrowingAverageValue.GetValueOrDefault(), av.AverageAgeInTheWeaning.GetValueOrDefault(), batch.Value.EventDate);
                                // The covering-to-ultrasound interval is then added, so the batch
                                // date lines up with the row's theoretical ultrasound date. A null
                                // date from BatchRule becomes DateTime.MinValue plus the interval.
                                item.ExpectedBatchDate = item.ExpectedBatchDate.GetValueOrDefault().AddDays(av.CoveringUltrasonIntervalAverageValue.GetValueOrDefault());
                            }
                        }

                        // The week is numbered from the expected date using the licence country's
                        // convention, the same one the week lookup uses, so the row's week id can
                        // match the lookup's week ids.
                        item.ExpectedWeekId = PODateHelper.GetWeekNumber(item.ExpectedDate.Value, ((Progiciel.Data.Licence.InstalledLicenceBase)Progiciel.ServiceModel.ClientContext.Current.InstalledLicence).Country);

                        // The covering remarks are completed against the ordinary remark list, and
                        // the farrowing remarks against the pregnancy remark list.
                        RemarkValuesView.CompleteRemarkValues(item.CoveringRemarkValues, loadAIRemarkValues.Value);
                        RemarkValuesView.CompleteRemarkValues(item.FarrowingRemarkValues, loadFarrowingRemarkValues.Value);
                    }
                }
            }

            // Rows are sorted by RegisterNo whatever the outcome. After a failure the list is
            // empty, so the value is still a non-null list.
            loadWorkSheetBreedingUltrasonography.Value = result.OrderBy(item => item.RegisterNo).ToList();
            return loadWorkSheetBreedingUltrasonography;
        }

        #endregion

        #region ctor

        /// <summary>
        /// Public constructor
        /// </summary>
        public ResultWorkSheetBreedingUltrasonographyModule()
            : this(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>        
        /// <param name="options">The options for use when this instance was created.</param>            
        public ResultWorkSheetBreedingUltrasonographyModule(UIModuleOption[] options)
            : base(options)
        {
            // ShowData and the filter predicate are set up in the constructor so they are in place
            // before the module is first loaded.
            ShowData = true;
            // WorkSheetBreedingUltrasonographyRule.Filtered is the predicate the module uses to
            // filter its rows.
            FilterPredicate = WorkSheetBreedingUltrasonographyRule.Filtered;
            // The context change flipped by the base constructor is not handled; later ones are.
            _isBreedingPreferenceContextChangedHandled = true;
        }

        /// <summary>
        /// Attaches the handlers once for the type to the static events. The lookup events are
        /// keyed by the filter property; the lookup and production unit handlers run on the module
        /// the filter module was initialized for, the context handler on the module whose context
        /// changed. When the production unit changes, the results are cleared and the batch or
        /// week selection is checked again against that unit's batch-management mode.
        /// </summary>
        static ResultWorkSheetBreedingUltrasonographyModule()
        {
            // Static events are shared by every instance, so the handlers attached here are static
            // and find their target instance from the event data. The lookup entries are indexed
            // by the filter view's BatchIds and WeekIds properties.
            UILookupModuleBase<LookupWorkSheetBatchModule, WorkSheetBatch, EntityViewBase<WorkSheetBatch>, Guid, WorkSheetBatchParams, EntityViewBase<WorkSheetBatchParams>>.LookupEvents[FilterWorkSheetBreedingUltrasonographyView.BatchIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<WorkSheetBatchParams>>(OnLookupWorkSheetBatch_Initialize);
            UILookupModuleBase<LookupWorkSheetWeekModule, WorkSheetWeek, EntityViewBase<WorkSheetWeek>, string, WorkSheetWeekParams, EntityViewBase<WorkSheetWeekParams>>.LookupEvents[FilterWorkSheetBreedingUltrasonographyView.WeekIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<WorkSheetWeekParams>>(OnLookupWorkSheetWeek_Initialize);
            // The context-changed property belongs to the generic base class, so other modules
            // built on the same type arguments raise it too. The cast in the handler keeps only
            // instances of this class.
            BreedingPreferenceContextChangedProperty.Changed += OnBreedingPreferenceContextChangedProperty_Changed;
            FilterWorkSheetBreedingUltrasonographyModule.ProductionUnitChangedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingUltrasonography>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager>, bool>>(OnProductionUnitChangedProperty_Changed);
        }

        /// <summary>
        /// Read only by the static context handler. An instance ignores context changes until its
        /// constructor has set this flag.
        /// </summary>
        private bool _isBreedingPreferenceContextChangedHandled;

        private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingUltrasonography>, POWorkSheetModule<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager, FilterWorkSheetBreedingUltrasonographyModule>, bool> e)
        {
            // The cast returns null for other modules that share the generic base, and those
            // events are then ignored.
            var module = e.EntityView as ResultWorkSheetBreedingUltrasonographyModule;
            if (module != null && module._isBreedingPreferenceContextChangedHandled)
            {
                // Dispatches to the instance whose context changed, but only once that instance's
                // constructor has finished.
                module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
            }
        }

        private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingUltrasonography>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager>, bool> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingUltrasonographyModule;
            // When the filter module has no owner, or its owner is another module type, the event
            // is dropped.
            if (module != null)
            {
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        private static void OnLookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingUltrasonographyView;
            // Each step of the chain from view to filter module to owning module may be null. Any
            // sender that is not this filter view leaves the lookup parameters untouched.
            var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingUltrasonographyModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingUltrasonographyModule;
            if (module != null)
            {
                module.LookupWorkSheetBatch_Initialize(sender, e);
            }
        }

        private static void OnLookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
        {
            // Resolves the owning module in the same way as the batch lookup handler.
            var view = sender as FilterWorkSheetBreedingUltrasonographyView;
            var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingUltrasonographyModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingUltrasonographyModule;
            if (module != null)
            {
                module.LookupWorkSheetWeek_Initialize(sender, e);
            }
        }

        /// <summary>
        /// Handles the Changed event of the BreedingPreferenceContextChangedProperty.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{ListOfEntities{WorkSheetBreedingUltrasonography}, POWorkSheetModule{WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager, FilterWorkSheetBreedingUltrasonographyModule}, Boolean}"/> instance containing the event data.</param>
        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingUltrasonography>, POWorkSheetModule<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager, FilterWorkSheetBreedingUltrasonographyModule>, bool> e)
        {
            // The mode is taken from the navigation context's production unit. In the
            // production-unit handler below, the navigation context is read again after the
            // change.
            bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NoMode;
            // The filter being edited is normalized, not the applied one, so the filter form shows
            // the corrected selection straight away.
            UpdateBreedingPreference(FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
            // The normalized entity is written back into the filter module's current item.
            FilterModule.CurrentItem.SetValues(FilterModule.CurrentItem.UpdatingEntity, false);
        }

        /// <summary>
        /// Handles the Changed event of the ProductionUnitChangedProperty.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{ItemOfEntity{FilterWorkSheetBreedingUltrasonography}, POFilterBreedingNavigationModule{FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager}, Boolean}"/> instance containing the event data.</param>       
        private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingUltrasonography>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager>, bool> e)
        {
            // The results are hidden and the default load runs before the selection is re-checked,
            // so the grid never shows rows of the previous unit under the new unit's filter.
            ShowData = false;
            Manager.LoadExecutedDefault(this);
            bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NoMode;
            UpdateBreedingPreference(FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
            FilterModule.CurrentItem.SetValues(FilterModule.CurrentItem.UpdatingEntity, false);
        }

        /// <summary>
        /// Handles the Initialize event of the LookupWorkSheetBatch.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{WorkSheetBatchParams}"/> instance containing the event data.</param>
        private void LookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
        {
            // The filter's production unit is used here. The batch names and dates are recomputed
            // with the same formula as the load, for every row currently held.
            Guid productionUnitId = FilterModule.CurrentItem.ProductionUnitId;
            PreferenceAverageValue av = Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitId);
            PreferenceBatchesManagement batchesManagementMode = Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
            foreach (WorkSheetBreedingUltrasonography item in CurrentEntities)
            {
                item.ExpectedBatchId = item.CoveringBatchId;
                if (item.ExpectedBatchId.IsNullOrEmpty() == false)
                {
                    // One LoadBatch call per row with a batch. Rows whose batch does not load keep
                    // their earlier values.
                    BusinessResult<Batches.Batch> batch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
                    if (batch.IsSuccess && batch.Value != null)
                    {
                        item.ExpectedBatchName = batch.Value.Name;
                        item.ExpectedBatchDate = BatchRule.GetCoveringDate(BatchRule.ConvertBatchesManagementMode(batchesManagementMode.BatchesManagementMode), av.CoveringFarrowingAverageValue.GetValueOrDefault(), av.AverageAgeInTheWeaning.GetValueOrDefault(), batch.Value.EventDate);
                        item.ExpectedBatchDate = item.ExpectedBatchDate.GetValueOrDefault().AddDays(av.CoveringUltrasonIntervalAverageValue.GetValueOrDefault());
                    }
                }
            }

            // With no rows loaded, the lookup parameters are not filled at all.
            if (CurrentEntities.IsNullOrEmpty() == false)
            {
                List<IWorkSheetBatch> items = new List<IWorkSheetBatch>();
                // Only the rows passing the filter being edited feed the lookup. Its batch list
                // therefore reflects the pending choices, not only the last applied ones.
                items.AddRange(WorkSheetBreedingUltrasonographyRule.WorkSheetBreedingUltrasonographyFiltered(CurrentEntities, FilterModule.CurrentItem.UpdatingEntity));
                // InitLookupWorkSheetBatch turns those rows into the lookup entries, and the
                // production unit is passed along with them.
                e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(items).ToList();
                e.Params.ProductionUnitId = FilterModule.CurrentItem.ProductionUnitId;
            }
        }

        /// <summary>
        /// Handles the Initialize event of the LookupWorkSheetWeek.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{WorkSheetWeekParams}"/> instance containing the event data.</param>
        private void LookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
        {
            // Unlike the batch lookup, this lookup does not recompute anything per row. It reuses
            // the week ids computed at load time.
            if (CurrentEntities.IsNullOrEmpty() == false)
            {
                List<IWorkSheetWeek> items = new List<IWorkSheetWeek>();
                items.AddRange(WorkSheetBreedingUltrasonographyRule.WorkSheetBreedingUltrasonographyFiltered(CurrentEntities, FilterModule.CurrentItem.UpdatingEntity));
                // Weeks are built with the licence country's numbering, the same one used when
                // each row's ExpectedWeekId was set.
                e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(items, ((Progiciel.Data.Licence.InstalledLicenceBase)Progiciel.ServiceModel.ClientContext.Current.InstalledLicence).Country).ToList();
                e.Params.ProductionUnitId = FilterModule.CurrentItem.ProductionUnitId;
            }
        }

        /// <summary>
        /// Updates the breeding preference.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="isBatchManagementMode">If set to <c>true</c> [is batch management mode].</param>        
        private static void UpdateBreedingPreference(FilterWorkSheetBreedingUltrasonography filter, bool isBatchManagementMode)
        {
            // filter must be non-null. Without batch management, batch selection is switched to
            // week selection.
            if (filter.IsBatchSelected && !isBatchManagementMode)
            {
                // forced to show week selection: Week structure has been changed
                filter.IsWeekSelected = true;
                filter.IsBatchSelected = false;
            }

            // With batch management, week selection is switched to batch selection. The first
            // check never sets week selection when batch management is on, so at most one of the
            // two checks changes anything. For example, both flags true with the mode on ends with
            // only batch selected, and both flags false stays unchanged.
            if (filter.IsWeekSelected && isBatchManagementMode)
            {
                // forced to show batch selection: Batch structure has been changed
                filter.IsWeekSelected = false;
                filter.IsBatchSelected = true;
            }
        }

        /// <summary>
        /// Used to create an empty entity, it overriden because the empty entity needs to have the default values.
        /// It is called if the module has no entities and when a new entity is requested and no suitable entity request handler is available.
        /// </summary>
        /// <returns>
        /// An instance of WorkSheetBreedingUltrasonography
        /// </returns>
        protected override WorkSheetBreedingUltrasonography CreateEmptyEntity()
        {
            // The same two previewed remark lists as in the load are fetched, so a blank row
            // carries the same remark entries as loaded rows.
            WorkSheetBreedingUltrasonography emptyEntity = base.CreateEmptyEntity();
            BusinessResult<List<PreviewedRemarkValue>> loadAIRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.Remark);
            // A failed remark load is skipped silently, and the empty entity is still returned,
            // just with fewer remark entries.
            if (loadAIRemarkValues.IsSuccess)
            {
                RemarkValuesView.CompleteRemarkValues(emptyEntity.CoveringRemarkValues, loadAIRemarkValues.Value);
            }

            BusinessResult<List<PreviewedRemarkValue>> loadFarrowingRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.PregnancyRemark);
            if (loadFarrowingRemarkValues.IsSuccess)
            {
                RemarkValuesView.CompleteRemarkValues(emptyEntity.FarrowingRemarkValues, loadFarrowingRemarkValues.Value);
            }

            return emptyEntity;
        }
        #endregion

        #region ShowSowCareerSheetPreviewCommand

        /// <summary>
        /// The show SowCareerSheet preview command property.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<WorkSheetBreedingUltrasonography>>.ViewCommandProperty<ResultWorkSheetBreedingUltrasonographyModule> ShowSowCareerSheetPreviewCommandProperty =
            new Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<WorkSheetBreedingUltrasonography>>.ViewCommandProperty<ResultWorkSheetBreedingUltrasonographyModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Gets the show SowCareerSheet preview command.
        /// </summary>
        /// <value>
        /// The show SowCareerSheet preview command.
        /// </value>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get
            {
                // The command instance is obtained through GetValue on the registered property.
                return this.GetValue(ShowSowCareerSheetPreviewCommandProperty);
            }
        }

        /// <summary>
        /// Handles the Execute event of the ShowSowCareerSheetPreviewCommandProperty.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{ResultWorkSheetBreedingUltrasonographyModule}"/> instance containing the event data.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingUltrasonographyModule> e)
        {
            // The preview runs only when the report function's right is Editable. Any other right
            // makes the command do nothing, without a message.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Editable)
            {
                // A current row is required. Its SowId is the only report parameter.
                if (!e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null)
                {
                    // Any failure from the preview is passed to CheckBusinessResult on the module.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheetReport, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.SowId }));
                }
            }
        }

        #endregion

        /// <summary>
        /// Dictionary containing the structure of data to send as request.
        /// </summary>
        /// <param name="e">The <see cref="NeedUniqueFieldsDataEventArgs"/> instance containing the event data.</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The POContext from navigation supplies the farm and the unit used for the farm name
            // and the sow-group lookups below.
            POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // The separator is prefixed to every list item, and the first occurrence is cut off
            // afterwards with Substring(separator.Length).
            string separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            foreach (FieldData fieldData in e.FieldsData)
            {
                // The filtered rows are recomputed for every field, using the filter module's
                // CurrentEntity. The lookup handlers use CurrentItem.UpdatingEntity instead.
                List<WorkSheetBreedingUltrasonography> filteredEntities = WorkSheetBreedingUltrasonographyRule.ReportUltrasonographyFiltered(CurrentEntities, FilterModule.CurrentEntity);
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Without a farm id in the context, this field is left as it was.
                        if (context.FarmId.HasValue)
                        {
                            BusinessResult<Farm> loadFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
                            // When the farm fails to load, its id in "D" format stands in for the
                            // name.
                            string farmName = loadFarm.IsSuccess && loadFarm.Value != null ? loadFarm.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                            string siteNumber = string.Empty;
                            // With no production unit on the filter, only the farm name is shown.
                            // Otherwise ReportRule combines the name with the unit's site number,
                            // or with the unit id when the unit does not load.
                            if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                            {
                                fieldData.Value = farmName;
                            }
                            else
                            {
                                BusinessResult<ProductionUnit> loadProductionUnit = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, FilterModule.CurrentEntity.ProductionUnitId);
                                siteNumber = loadProductionUnit.IsSuccess && loadProductionUnit.Value != null ? loadProductionUnit.Value.SiteNumber : FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);
                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                            }
                        }

                        break;

                    case "UF_TITLE":
                        // The title template is filled with the current view's name and
                        // upper-cased in the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
                        break;

                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;

                    case "UF_DETAIL_LINE1":
                        if (FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            // A period filter with either bound missing yields an empty line
                            // rather than a half-filled range.
                            if (FilterModule.CurrentEntity.DateFrom.HasNotValue() || FilterModule.CurrentEntity.DateTo.HasNotValue())
                            {
                                fieldData.Value = string.Empty;
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else if (FilterModule.CurrentEntity.IsBatchSelected)
                        {
                            string batches = string.Empty;
                            // Each selected batch costs one LoadBatch call, and batches whose load
                            // fails are skipped.
                            foreach (Guid item in FilterModule.CurrentEntity.BatchIds)
                            {
                                BusinessResult<Batches.Batch> batch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, item);
                                if (batch.IsSuccess)
                                {
                                    batches += separator + batch.Value.Name;
                                }
                            }

                            if (!string.IsNullOrEmpty(batches))
                            {
                                // Strips the leading separator. For example, with "; " as the
                                // separator and batches A and B, ", A" is not produced: the text
                                // ";  A; B" style prefix is removed, so "; A; B" becomes "A; B".
                                batches = batches.Substring(separator.Length);
                            }

                            // The first-element template is used when the field holds no text yet,
                            // and the next-element template otherwise.
                            string resource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(resource, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.Batch"), batches);
                        }
                        else if (FilterModule.CurrentEntity.IsWeekSelected)
                        {
                            List<IWorkSheetWeek> items = new List<IWorkSheetWeek>();
                            items.AddRange(filteredEntities);
                            // Weeks are built from the filtered rows, so a selected week id with
                            // no matching row is not found and is skipped.
                            List<WorkSheetWeek> weeks = WorkSheetRule.InitLookupWorkSheetWeek(items, ((Progiciel.Data.Licence.InstalledLicenceBase)Progiciel.ServiceModel.ClientContext.Current.InstalledLicence).Country).ToList();
                            string weekIds = string.Empty;
                            DateTime? dateFrom = null;
                            DateTime? dateTo = null;
                            foreach (string weekId in FilterModule.CurrentEntity.WeekIds)
                            {
                                WorkSheetWeek selectedWeek = weeks.FirstOrDefault(item => item.WeekId == weekId);
                                if (selectedWeek != null)
                                {
                                    weekIds += separator + selectedWeek.WeekNo;
                                    // The smallest DateFrom and the largest DateTo over the
                                    // matched weeks form the period. Selecting weeks 10 and 12
                                    // gives a period from the start of week 10 to the end of week
                                    // 12, even though week 11 is not listed.
                                    if (dateFrom.HasNotValue() || DateHelper.IsLessThan(selectedWeek.DateFrom, dateFrom, DateComparisonType.Date))
                                    {
                                        dateFrom = selectedWeek.DateFrom;
                                    }

                                    if (dateTo.HasNotValue() || DateHelper.IsGreaterThan(selectedWeek.DateTo, dateTo, DateComparisonType.Date))
                                    {
                                        dateTo = selectedWeek.DateTo;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(weekIds))
                            {
                                weekIds = weekIds.Substring(separator.Length);
                            }

                            string resource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
                            string weeksPeriod = string.Empty;
                            // When no selected week matched, the period text stays empty and only
                            // the (empty) week list is formatted.
                            if (dateFrom.HasValue && dateTo.HasValue)
                            {
                                weeksPeriod = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", dateFrom.Value.ToString("d", CultureInfo.CurrentCulture), dateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }

                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.ReportWeek", weekIds, weeksPeriod);
                        }

                        break;

                    case "UF_DETAIL_LINE2":
                        fieldData.Value = string.Empty;

                        // Only rows with a non-empty SowId are counted in the total.
                        int entitiesCount = filteredEntities.Count(item => item.SowId.IsNullOrEmpty() == false);
                        int noUltrasonographCount = 0;
                        int doubtfulUltrasonographCount = 0;
                        foreach (WorkSheetBreedingUltrasonography item in filteredEntities)
                        {
                            // With neither flag set, the rows are counted as if both were set,
                            // which is why a flag check alone is not enough here.
                            if (FilterModule.CurrentEntity.IsNoUltrasonography || (!FilterModule.CurrentEntity.IsNoUltrasonography && !FilterModule.CurrentEntity.IsUltrasonographyDoubtful))
                            {
                                noUltrasonographCount += item.LastEventKind != BreedingEventKind.Ultrasound ? 1 : 0;
                            }

                            if (FilterModule.CurrentEntity.IsUltrasonographyDoubtful || (!FilterModule.CurrentEntity.IsNoUltrasonography && !FilterModule.CurrentEntity.IsUltrasonographyDoubtful))
                            {
                                // A row counts as doubtful only when its last event is an
                                // ultrasound of Doubtful nature. For example, three rows without
                                // an ultrasound and two doubtful ones, with only the no-ultrasound
                                // flag set, give counts of 3 and 0.
                                doubtfulUltrasonographCount += item.LastEventKind == BreedingEventKind.Ultrasound && item.LastEventNature == BreedingEventNature.Doubtful ? 1 : 0;
                            }
                        }

                        string delay;
                        string periods;
                        if (FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            // Missing min or max values show as 0 in the covering-to-farrowing
                            // delay text.
                            delay = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterCoveringFarrowingDelay", FilterModule.CurrentEntity.CoveringFarrowingValueMin.GetValueOrDefault(), FilterModule.CurrentEntity.CoveringFarrowingValueMax.GetValueOrDefault());
                            periods = string.Empty;
                            // Equal flags (both on or both off) select the template that carries
                            // both counts. A single flag selects the template for that kind alone.
                            if (FilterModule.CurrentEntity.IsNoUltrasonography == FilterModule.CurrentEntity.IsUltrasonographyDoubtful)
                            {
                                periods = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterAllCoveringFarrowingDelay", noUltrasonographCount, doubtfulUltrasonographCount, delay);
                            }
                            else if (FilterModule.CurrentEntity.IsNoUltrasonography)
                            {
                                periods = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterNoCoveringFarrowingDelay", delay);
                            }
                            else if (FilterModule.CurrentEntity.IsUltrasonographyDoubtful && FilterModule.CurrentEntity.IsUltrasonographyDoubtful)
                            {
                                periods = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterDoubtfulCoveringFarrowingDelay", delay);
                            }

                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterNumber", entitiesCount, periods);
                        }
                        else if (FilterModule.CurrentEntity.IsNoUltrasonography == FilterModule.CurrentEntity.IsUltrasonographyDoubtful)
                        {
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterAll", entitiesCount, noUltrasonographCount, doubtfulUltrasonographCount);
                        }
                        else if (FilterModule.CurrentEntity.IsNoUltrasonography)
                        {
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterNo", entitiesCount);
                        }
                        else if (FilterModule.CurrentEntity.IsUltrasonographyDoubtful)
                        {
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.ReportUltrasonographyFilterDoubtFull", entitiesCount);
                        }

                        if (FilterModule.CurrentEntity.SowsGroupIds.IsEmpty() == false)
                        {
                            string sowGroups = string.Empty;
                            foreach (Guid sowsGroup in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // Sow groups are looked up in the navigation context's production
                                // unit. A group that does not load is shown by its id.
                                BusinessResult<SowsGroup> sowGroupResult = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowsGroup);
                                sowGroups += separator + (sowGroupResult.IsSuccess && sowGroupResult.Value != null ? sowGroupResult.Value.Code : sowsGroup.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string resource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The group list is known to be non-empty here, so cutting the leading
                            // separator is always in range.
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(resource, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.Group"), sowGroups.Substring(separator.Length));
                        }

                        if (FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty() == false)
                        {
                            string localizations = string.Empty;
                            // The provider turns all localization ids into one joined text in a
                            // single call. A failure is reported through CheckBusinessResult, and
                            // an empty list is then shown.
                            BusinessResult<string> localization = InstanceFor<Common.Localizations.LocalizationDataProvider>(Common.Localizations.LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, separator);
                            CheckBusinessResult(localization);
                            if (localization.IsSuccess)
                            {
                                localizations = localization.Value;
                            }

                            string resource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(resource, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.Localization"), localizations);
                        }

                        break;

                    case "UF_APPNAME":
                        // The footer is filled with the application name and the application's
                        // Millesime value.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }
    }
}
