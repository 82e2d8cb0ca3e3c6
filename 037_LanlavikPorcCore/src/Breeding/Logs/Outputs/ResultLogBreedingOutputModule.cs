/*
 * Drives a screen listing animals that left breeding, shown as a grid or a chart with summary
 * statistics, and fills the matching printed report. Load or OnApplyFilters fetch entities through
 * ILogBreedingOutputService, attach remark previews and set production unit grouping. When the
 * filtered collection changes, RefreshVisual recomputes the statistics into the bound string
 * properties and rebuilds ElementsByType for the selected ChartType. ComputeStatistics is shared
 * by the screen, the transfer column right and the report fields, and all three read the current
 * filtered items. NeedUniqueFieldsData and GetChartDataField supply report fields from the filter
 * module's entity, those statistics and a chart control bound to this module.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using Company.Navigations;
    using Data.FormatState;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Common.Input;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Logs.Outputs.ResultLogBreedingOutput;

    /// <summary>
    /// List module for breeding output logs. The generic arguments pair the entity and view types
    /// with the filter entity, the filter view and the filter module, and FilterModule resolves the
    /// filter module by its Description.
    /// </summary>
    public class ResultLogBreedingOutputModule : POLogListModule<LogBreedingOutput, LogBreedingOutputView, FilterLogBreedingOutput, FilterLogBreedingOutputView, FilterLogBreedingOutputModule>
    {
        /// <summary>
        /// Grid versus chart display flag. It gates Excel export in OnSaveToExcelCanExecute, and
        /// its change handler refreshes the reporting ribbon.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, bool> IsGridProperty = new ViewValueProperty<ResultLogBreedingOutputModule, bool>(("IsGrid"));

        /// <summary>
        /// NbSows through NbOutputTransfer hold text already formatted by RefreshStatistics, such
        /// as a localized label with a count, rather than raw numbers.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbSowsProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbSows"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbBoarsProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbBoars"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> AvgOfParitiesProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("AvgOfParities"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbSoldsToSlaugtherProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbSoldsToSlaugther"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbDeadsProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbDeads"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbEuthanizedsProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbEuthanizeds"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbSoldsAsBreederProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbSoldsAsBreeder"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> AvgOfAgesProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("AvgOfAges"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> AvgOfWeightsProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("AvgOfWeights"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> AvgOfIntervalsWithLastWeaningProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("AvgOfIntervalsWithLastWeaning"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbOutputStandardProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbOutputStandard"));

        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, string> NbOutputTransferProperty = new ViewValueProperty<ResultLogBreedingOutputModule, string>(("NbOutputTransfer"));

        /// <summary>
        /// Selected chart grouping. Its Changed handler rebuilds ElementsByType and may save the
        /// choice as the user's default.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingOutputModule, LogBreedingOuputChartType> ChartTypeProperty = new ViewValueProperty<ResultLogBreedingOutputModule, LogBreedingOuputChartType>(("ChartType"));

        /// <summary>
        /// Bound to ShowSowCareerSheetPreviewCommandProperty_Execute, which opens a life history
        /// preview for the current female.
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogBreedingOutputModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultLogBreedingOutputModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Cap on the number of entries in the culling cause chart. When named causes overflow it,
        /// the last kept entry becomes the cumulated entry, so at most nine named causes remain
        /// beside it.
        /// </summary>
        private const int cullingCauseNumber = 10;

        public bool IsGrid
        {
            get { return GetValue(IsGridProperty); }
            set { SetValue(IsGridProperty, value); }
        }

        /// <summary>
        /// Excel export is allowed only while IsGrid is true and the base list also allows it.
        /// </summary>
        protected override bool OnSaveToExcelCanExecute()
        {
            return IsGrid && base.OnSaveToExcelCanExecute();
        }

        /// <summary>
        /// The production unit column stays visible only when the current navigation context
        /// reports several breeding production units. Otherwise it is Hidden.
        /// </summary>
        public RightType ProductionUnitColumnRightType
        {
            get 
            {
                if (InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// The column rights below read BreedingPreferenceContext and are declared as depending on
        /// BreedingPreferenceContextChanged. Each one returns NoRight when its input is enabled and
        /// Hidden otherwise. OutputNatureColumnRightType and NbOutputTransferRightType return
        /// Enabled instead of NoRight.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get
            {
                // Farm-level flag. The additional number column follows the single
                // IsInputAdditionalNo value, not any per-unit setting.
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoColumnRightType
        {
            get
            {
                // Also a farm-level flag. The specific number column is shown only when the farm
                // preferences input specific numbers.
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo)
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Breed, departure information and output weight columns are shown as soon as any one
        /// production unit preference enables that input. A single enabled unit among several is
        /// enough, and an empty preference list hides the column.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType DepartureInformationColumnRightType
        {
            get
            {
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputDepartureInformation))
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OutputWeightColumnRightType
        {
            get
            {
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight))
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // Checks the values of PreferenceBatchesManagements. One entry whose mode is not
                // Nothing shows the batch column, and an empty dictionary hides it.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.Nothing))
                {
                    return RightType.NoRight;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Depends only on the farm's transfer input flag and gives Enabled rather than NoRight
        /// when visible.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OutputNatureColumnRightType
        {
            get
            {
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer)
                {
                    return RightType.Enabled;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Each read runs ComputeStatistics over the current filtered items. The transfer count can
        /// therefore stay visible when the farm no longer inputs transfers but the loaded data
        /// still holds some. Example: IsInputTransfer false with two transfer outputs in the
        /// filtered list gives Enabled, and zero transfers gives Hidden.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType NbOutputTransferRightType
        {
            get
            {
                LogBreedingOutputStatistic stats = new LogBreedingOutputStatistic();
                ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);

                // nbOutputTransfer is nullable in LogBreedingOutputStatistic, hence the ?? 0,
                // although ComputeStatistics assigns it on every call.
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer || (stats.nbOutputTransfer ?? 0) > 0)
                {
                    return RightType.Enabled;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Formatted statistics set by RefreshStatistics. Sow and boar counts use dedicated
        /// resources, averages use the current culture number format, and leaving-mode counts share
        /// the StatsNbByLeavingMode resource.
        /// </summary>
        public string NbSows
        {
            get { return GetValue(NbSowsProperty); }
            set { SetValue(NbSowsProperty, value); }
        }

        public string NbBoars
        {
            get { return GetValue(NbBoarsProperty); }
            set { SetValue(NbBoarsProperty, value); }
        }

        public string AvgOfParities
        {
            get { return GetValue(AvgOfParitiesProperty); }
            set { SetValue(AvgOfParitiesProperty, value); }
        }

        public string NbSoldsToSlaugther
        {
            get { return GetValue(NbSoldsToSlaugtherProperty); }
            set { SetValue(NbSoldsToSlaugtherProperty, value); }
        }

        public string NbDeads
        {
            get { return GetValue(NbDeadsProperty); }
            set { SetValue(NbDeadsProperty, value); }
        }

        public string NbEuthanizeds
        {
            get { return GetValue(NbEuthanizedsProperty); }
            set { SetValue(NbEuthanizedsProperty, value); }
        }

        public string NbSoldsAsBreeder
        {
            get { return GetValue(NbSoldsAsBreederProperty); }
            set { SetValue(NbSoldsAsBreederProperty, value); }
        }

        public string AvgOfAges
        {
            get { return GetValue(AvgOfAgesProperty); }
            set { SetValue(AvgOfAgesProperty, value); }
        }

        public string AvgOfWeights
        {
            get { return GetValue(AvgOfWeightsProperty); }
            set { SetValue(AvgOfWeightsProperty, value); }
        }

        public string AvgOfIntervalsWithLastWeaning
        {
            get { return GetValue(AvgOfIntervalsWithLastWeaningProperty); }
            set { SetValue(AvgOfIntervalsWithLastWeaningProperty, value); }
        }

        public string NbOutputStandard
        {
            get { return GetValue(NbOutputStandardProperty); }
            set { SetValue(NbOutputStandardProperty, value); }
        }

        public string NbOutputTransfer
        {
            get { return GetValue(NbOutputTransferProperty); }
            set { SetValue(NbOutputTransferProperty, value); }
        }

        /// <summary>
        /// Makes one pass over the outputs to accumulate counts and sums, then writes averages that
        /// are null when no output contributed. Each average has its own denominator: only outputs
        /// that have a parity, a birth date, a positive weight or a last weaning date count toward
        /// it. The averages may therefore cover different subsets of the same list.
        /// </summary>
        private static void ComputeStatistics(IEnumerable<LogBreedingOutput> logBreedingOutputs, LogBreedingOutputStatistic stats)
        {
            int nbSows = 0;
            int nbBoars = 0;

            int nbParity = 0;
            decimal parity = 0;
            int nbAge = 0;
            int age = 0;

            int nbSoldToSlaugther = 0;
            int nbDeads = 0;
            int nbEuthanizeds = 0;
            int nbSoldsAsBreeder = 0;

            int nbWeight = 0;
            decimal weight = 0;
            int nbIntervalWithLastWeaning = 0;
            decimal intervalWithLastWeaning = 0;

            int nbOutputTransfer = 0;

            foreach (var output in logBreedingOutputs)
            {
                // Only Female and Male are counted. Any other Sex value adds to neither counter,
                // so NbSows plus NbBoars can be lower than the number of outputs.
                switch (output.Sex)
                {
                    case Sex.Female:
                        nbSows++;
                        break;

                    case Sex.Male:
                        nbBoars++;
                        break;
                }

                // Example: parities 1, 2, 3, 4 and one null give nbParity 4 and parity 10, so the
                // average is 2.5.
                if (output.Parity != null)
                {
                    nbParity++;
                    parity += (int)output.Parity;
                }

                // Outputs of nature Output are split by leaving reason, and reasons outside the
                // four cases are counted nowhere. Every other nature counts as a transfer, so a
                // transfer never adds to a leaving-mode count.
                if (output.BreedingOutputNature == BreedingEventNature.Output)
                {
                    switch (output.LeavingReason)
                    {
                        case LeavingMode.Sale:
                            nbSoldToSlaugther++;
                            break;

                        case LeavingMode.Death:
                            nbDeads++;
                            break;

                        case LeavingMode.Euthanasia:
                            nbEuthanizeds++;
                            break;

                        case LeavingMode.SaleAsBreeder:
                            nbSoldsAsBreeder++;
                            break;
                    }
                }
                else
                {
                    nbOutputTransfer ++;
                }

                // Age is the whole number of days from birth to output given by TimeSpan.Days,
                // summed in an int.
                if (output.BirthDate != null)
                {
                    nbAge++;
                    age += output.OutputDate.Subtract((DateTime)output.BirthDate).Days;
                }

                // Zero or negative weights are treated as missing. Example: weights 100, 110 and 0
                // give nbWeight 2 and an average of 105.
                if (output.Weight != null && output.Weight > 0)
                {
                    nbWeight++;
                    weight += (decimal)output.Weight;
                }

                // Interval in whole days between the last weaning and the output. Outputs without
                // a last weaning date are skipped and do not count in the denominator.
                if (output.LastWeaningDate != null)
                {
                    nbIntervalWithLastWeaning++;
                    intervalWithLastWeaning += output.OutputDate.Subtract((DateTime)output.LastWeaningDate).Days;
                }
            }

            stats.NbSows = nbSows;
            stats.NbBoars = nbBoars;
            // Parity, weight and interval averages are rounded to one decimal with the default
            // RoundKind of Lanlavik.Math.Round. A zero denominator yields null, which
            // RefreshStatistics shows as an empty string.
            stats.AvgOfParities = nbParity == 0 ? (decimal?)null : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), parity / nbParity, 1);
            stats.NbSoldToSlaugther = nbSoldToSlaugther;
            stats.NbDeads = nbDeads;
            stats.NbEuthanizeds = nbEuthanizeds;
            stats.NbSoldsAsBreeder = nbSoldsAsBreeder;
            // age / nbAge is integer division done before the decimal cast, so the average day
            // count is truncated before the month conversion. Example: ages of 400 and 401 days
            // give 801 / 2 = 400 days, which BreederRule.GetMonthsFromDays then converts with 0 as
            // its second argument.
            stats.AvgOfAges = nbAge == 0 ? (decimal?)null : BreederRule.GetMonthsFromDays((decimal)(age / nbAge), 0);
            stats.AvgOfWeights = nbWeight == 0 ? (decimal?)null : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), weight / nbWeight, 1);
            stats.AvgOfIntervalsWithLastWeaning = nbIntervalWithLastWeaning == 0 ? (decimal?)null : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), intervalWithLastWeaning / nbIntervalWithLastWeaning, 1);
            stats.nbOutputTransfer = nbOutputTransfer;
        }

        /// <summary>
        /// Only formats; it computes nothing. It must receive a stats object already filled by
        /// ComputeStatistics, as RefreshVisual does.
        /// </summary>
        private void RefreshStatistics(LogBreedingOutputStatistic stats)
        {
            this.NbSows = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbSows", stats.NbSows);
            this.NbBoars = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbBoars", stats.NbBoars);
            // A null average becomes an empty string rather than zero, so the screen shows nothing
            // when no output carried that data.
            this.AvgOfParities = stats.AvgOfParities == null ? string.Empty : ((decimal)stats.AvgOfParities).ToString(CultureInfo.CurrentCulture);

            // Each leaving-mode line passes the localized LeavingMode label and its count to the
            // same StatsNbByLeavingMode resource. UF_DETAIL_LINE4 builds the same four texts for
            // the report.
            this.NbSoldsToSlaugther = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Sale"), stats.NbSoldToSlaugther);
            this.NbDeads = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Death"), stats.NbDeads);
            this.NbEuthanizeds = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Euthanasia"), stats.NbEuthanizeds);
            this.NbSoldsAsBreeder = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.SaleAsBreeder"), stats.NbSoldsAsBreeder);

            this.AvgOfAges = stats.AvgOfAges == null ? string.Empty : ((decimal)stats.AvgOfAges).ToString(CultureInfo.CurrentCulture);
            this.AvgOfWeights = stats.AvgOfWeights == null ? string.Empty : ((decimal)stats.AvgOfWeights).ToString(CultureInfo.CurrentCulture);
            this.AvgOfIntervalsWithLastWeaning = stats.AvgOfIntervalsWithLastWeaning == null ? string.Empty : ((decimal)stats.AvgOfIntervalsWithLastWeaning).ToString(CultureInfo.CurrentCulture);

            // The transfer label comes from the enum resource of
            // BreedingEventNature.OutputTransfer rather than a LeavingMode resource key.
            this.NbOutputTransfer = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", EnumHelper.GetResourceString(BreedingEventNature.OutputTransfer), stats.nbOutputTransfer);
        }

        public LogBreedingOuputChartType ChartType
        {
            get { return GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        /// <summary>
        /// Chart data for the current ChartType. Each Compute method replaces the whole list, and
        /// ComputeGraphDatas raises the change notification afterward because the private setter
        /// raises none.
        /// </summary>
        public List<ChartElementByType> ElementsByType { get; private set; }

        /// <summary>
        /// Passes an empty options array to the base module.
        /// </summary>
        public ResultLogBreedingOutputModule()
            : this(new UIModuleOption[0])
        {
        }

        public ResultLogBreedingOutputModule(UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Base initialization runs first. Then the format state hook and the chart type and grid
        /// flag handlers are attached. Finally each filtered collection change recomputes
        /// statistics, chart data and ribbon from the filtered entities.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Lets BeforeApplyFormatState rewrite any saved layout before it is applied: grid mode
            // is forced and saved production unit grouping is dropped.
            ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            ChartTypeProperty.Changed += this.ChartTypeProperty_Changed;
            IsGridProperty.Changed += IsGridProperty_Changed;

            // The lambda maps views back to entities, so RefreshVisual works on the same
            // LogBreedingOutput list that the report statistics use.
            this.CurrentItems.FilteredCollectionChanged += (sender, e) => RefreshVisual(this.CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList());
        }

        /// <summary>
        /// A display mode switch only refreshes the reporting ribbon. Statistics and chart data are
        /// not recomputed here.
        /// </summary>
        private void IsGridProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<LogBreedingOutput>, ResultLogBreedingOutputModule, bool> e)
        {
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Recomputes the summary strings and the chart for one entity list, then refreshes the
        /// ribbon. Load calls it directly, and the filtered collection handler calls it on each
        /// change.
        /// </summary>
        private void RefreshVisual(List<LogBreedingOutput> logBreedingOutputs)
        {
            LogBreedingOutputStatistic stats = new LogBreedingOutputStatistic();
            ComputeStatistics(logBreedingOutputs, stats);
            RefreshStatistics(stats);

            ComputeGraphDatas(logBreedingOutputs, this.ChartType);

            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Internal entry point that runs OnApplyFilters with the given filter entity.
        /// </summary>
        internal void ApplyFilter(FilterLogBreedingOutput filter)
        {
            OnApplyFilters(filter);
        }

        /// <summary>
        /// Rebuilds the chart from the current filtered items for the new chart type, before any
        /// saving.
        /// </summary>
        private void ChartTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<LogBreedingOutput>, ResultLogBreedingOutputModule, LogBreedingOuputChartType> e)
        {
            ComputeGraphDatas(this.CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), this.ChartType);

            // Only a change whose trigger is Command is saved through the service as the current
            // user's default chart type. Other triggers only recompute the chart.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Command)
            {
                ServiceModel.ServiceProviderHelper<ILogBreedingOutputService>.Instance.SaveDefaultValue(UserContext.Current.Id, this.ChartType);
            }
        }

        /// <summary>
        /// Dispatches to the builder for the selected chart type. For a value outside the three
        /// cases, ElementsByType keeps its previous content, yet the change notification is still
        /// raised.
        /// </summary>
        private void ComputeGraphDatas(IEnumerable<LogBreedingOutput> logBreedingOutputs, LogBreedingOuputChartType chartType)
        {
            switch (chartType)
            {
                case LogBreedingOuputChartType.CullingCause:
                    this.ComputeElementByCullingCause(logBreedingOutputs);
                    break;

                case LogBreedingOuputChartType.CullingCauseFamily:
                    this.ComputeElementByCullingCauseFamily(logBreedingOutputs);
                    break;

                case LogBreedingOuputChartType.LeavingReason:
                    this.ComputeElementByLeavingReason(logBreedingOutputs);
                    break;
            }

            this.RaisePropertyChanged("ElementsByType");
        }

        /// <summary>
        /// Counts outputs per culling cause id and keeps up to cullingCauseNumber entries, by
        /// descending count, for causes known to CullingCauseDataProvider. Null ids, ids missing
        /// from the loaded causes and causes past the cap are summed into one cumulated entry
        /// labelled by CumulatedCullingCausesLabel.
        /// </summary>
        private void ComputeElementByCullingCause(IEnumerable<LogBreedingOutput> logBreedingOutputs)
        {
            // The list is reset before the provider call, so a failed cause load leaves an empty
            // chart rather than the previous one.
            this.ElementsByType = new List<ChartElementByType>();

            var loadCullingCausesResult = InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCauses();
            if (this.CheckBusinessResult(loadCullingCausesResult))
            {
                // Keyed by cause Id for lookup per group. ToDictionary throws if the loaded causes
                // hold a duplicate Id.
                var cullingCausesDictionary = loadCullingCausesResult.Value.ToDictionary(item => item.Id);
                // Outputs without a culling cause form their own group with a null key. The loop
                // below routes that group into cumul.
                var elementByType = from logBreedingOutput in logBreedingOutputs
                                        group logBreedingOutput by logBreedingOutput.CullingCauseId into e
                                        select new ChartElementByType
                                        {
                                            // The query is deferred, so ChartType is read when
                                            // OrderByDescending enumerates it in the loop below.
                                            ChartType = this.ChartType,
                                            Id = e.Key,
                                            NbElements = e.Count()
                                        };

                // index counts the named entries kept, cumul sums the outputs not kept by name,
                // and total sums every grouped output for the rate computation.
                int index = 0;
                int cumul = 0;
                int total = 0;

                // Example: eleven known causes with counts 20, 15, 10, 8, 6, 5, 4, 3, 2, 2, 1,
                // plus 4 outputs without a cause. The first ten known causes are kept and index
                // reaches 10. cumul gets 4 + 1 = 5, and total is 80.
                foreach (var chartElementByType in elementByType.OrderByDescending(item => item.NbElements))
                {
                    total = total + chartElementByType.NbElements;

                    if (chartElementByType.Id != null)
                    {
                        // A cause is kept by name only if it is in the loaded dictionary and the
                        // cap is not yet reached. Otherwise control falls through to cumul.
                        if (cullingCausesDictionary.ContainsKey((Guid)chartElementByType.Id) && index < cullingCauseNumber)
                        {
                            chartElementByType.ElementName = cullingCausesDictionary[(Guid)chartElementByType.Id].Name;
                            this.ElementsByType.Add(chartElementByType);
                            index++;
                            continue;
                        }
                    }

                    cumul += chartElementByType.NbElements;
                }

                if (cumul > 0)
                {
                    // When the cap is reached, the tenth kept entry is relabelled as the cumulated
                    // entry, with an empty Guid and its own count plus cumul. In the example, the
                    // second entry of count 2 becomes the cumulated entry with 2 + 5 = 7, leaving
                    // nine named causes.
                    if (index == cullingCauseNumber)
                    {
                        this.ElementsByType[cullingCauseNumber - 1].Id = Guid.Empty;
                        this.ElementsByType[cullingCauseNumber - 1].ElementName = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.CumulatedCullingCausesLabel");
                        this.ElementsByType[cullingCauseNumber - 1].NbElements += cumul;
                    }
                    else
                    {
                        // Below the cap, a separate cumulated entry is appended after the named
                        // ones, so the chart has index + 1 entries.
                        this.ElementsByType.Add(new ChartElementByType
                            {
                                ChartType = this.ChartType,
                                Id = Guid.Empty,
                                NbElements = cumul,
                                ElementName = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.CumulatedCullingCausesLabel")
                            });
                    }
                }

                // Rates divide by total over all grouped outputs, so the entries sum to about 100
                // %. In the example, 20 of 80 gives 25 %, and the cumulated 7 of 80 is 8.75 before
                // rounding to one decimal. A zero total yields 0 %.
                foreach (var chartElementByType in this.ElementsByType)
                {
                    chartElementByType.Rate = string.Format(CultureInfo.CurrentCulture, "{0} %", total == 0 ? 0 : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), ((decimal)chartElementByType.NbElements / total) * 100, 1));
                }
            }
        }

        /// <summary>
        /// Groups outputs by culling cause family id, null included, and names each group from the
        /// loaded families. Unlike the culling cause chart, there is no cap and no cumulated entry.
        /// </summary>
        private void ComputeElementByCullingCauseFamily(IEnumerable<LogBreedingOutput> logBreedingOutputs)
        {
            this.ElementsByType = (from logBreedingOutput in logBreedingOutputs
                                    group logBreedingOutput by logBreedingOutput.CullingCauseFamilyId into e
                                    select new ChartElementByType
                                        {
                                            // ChartType is read from the module for each group
                                            // when ToList enumerates the query.
                                            ChartType = ChartType,
                                            Id = e.Key,
                                            NbElements = e.Count()
                                        }).ToList();

            // Families are loaded once and then searched for each group.
            var loadCullingCauseFamiliesResult = InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).LoadCullingCauseFamilies();

            int total = 0;

            foreach (var chartElementByType in this.ElementsByType)
            {
                total = total + chartElementByType.NbElements;
                // Matching uses GuidHelper.IsEqual on the group key. A group with no matching
                // family keeps its ElementName unset, and the first match is used when several
                // match.
                var cullingCauseFamilys = loadCullingCauseFamiliesResult.Value.Where(cullingCauseFamily => GuidHelper.IsEqual(cullingCauseFamily.Id, chartElementByType.Id)).Distinct().ToList();
                if (cullingCauseFamilys.Any())
                {
                    chartElementByType.ElementName = cullingCauseFamilys[0].Name;
                }
            }

            // The total sums every family group, including the null one, so every output counts
            // toward the rates.
            foreach (var chartElementByType in this.ElementsByType)
            {
                chartElementByType.Rate = string.Format(CultureInfo.CurrentCulture, "{0} %", total == 0 ? 0 : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), ((decimal)chartElementByType.NbElements / total) * 100, 1));
            }
        }

        /// <summary>
        /// Groups by LeavingReason and names each group from the enum resource. Unlike
        /// ComputeStatistics, transfers are not split out here; they fall into whatever
        /// LeavingReason group they carry.
        /// </summary>
        private void ComputeElementByLeavingReason(IEnumerable<LogBreedingOutput> logBreedingOutputs)
        {
            this.ElementsByType = (from logBreedingOutput in logBreedingOutputs
                                   group logBreedingOutput by logBreedingOutput.LeavingReason into e
                                   select new ChartElementByType
                                   {
                                       ChartType = ChartType,
                                       LeavingReason = e.Key,
                                       ElementName = EnumHelper.GetResourceString(e.Key),
                                       NbElements = e.Count()
                                   }).ToList();

            // The sum of group counts equals the number of outputs passed in. A zero total only
            // arises on an empty list, which leaves no entries to rate.
            int total = this.ElementsByType.Select(item => item.NbElements).Sum();

            foreach (var chartElementByType in this.ElementsByType)
            {
                chartElementByType.Rate = string.Format(CultureInfo.CurrentCulture, "{0} %", total == 0 ? 0 : Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), ((decimal)chartElementByType.NbElements / total) * 100, 1));
            }
        }

        /// <summary>
        /// The title follows ChartType through DependOn, with one resource for each of the three
        /// chart types. Any other value gives an empty title.
        /// </summary>
        [DependOn("ChartType")]
        public string ChartTitle
        {
            get
            {
                string chartTitle = string.Empty;
                switch (this.ChartType)
                {
                    case LogBreedingOuputChartType.CullingCause:
                        chartTitle = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ChartTitleByCullingCause");
                        break;

                    case LogBreedingOuputChartType.CullingCauseFamily:
                        chartTitle = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ChartTitleByCullingCauseFamilly");
                        break;

                    case LogBreedingOuputChartType.LeavingReason:
                        chartTitle = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ChartTitleByLeavingReason");
                        break;

                    default:
                        chartTitle = string.Empty;
                        break;
                }

                return chartTitle;
            }
        }

        /// <summary>
        /// Hook applied to a saved layout before the view uses it. Example: a layout saved in chart
        /// mode and grouped by ProductionUnitId comes back in grid mode without that grouping. Load
        /// and OnApplyFilters then decide the grouping from the filter's production unit count.
        /// </summary>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            if (formatState == null)
            {
                throw new ArgumentNullException("formatState");
            }

            // The match is on the exact type, so a subclass of UIFormFormatState would not be
            // found here.
            var uiFormFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(UIFormFormatState));
            if (uiFormFormatState != null)
            {
                ((UIFormFormatState)uiFormFormatState).CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid.Id;
            }
            
            var extendedDataGridFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
            // Removal is attempted only on a non-empty GroupDescriptions collection. Other saved
            // groupings are kept as they are.
            if (extendedDataGridFormatState != null && !EnumerableHelper.IsNullOrEmpty(extendedDataGridFormatState.GroupDescriptions))
            {
                extendedDataGridFormatState.GroupDescriptions.Remove("ProductionUnitId");
            }

            return formatState;
        }

        /// <summary>
        /// Resolved through InstanceFor on every read rather than cached in a field.
        /// </summary>
        public override FilterLogBreedingOutputModule FilterModule
        {
            get { return InstanceFor<FilterLogBreedingOutputModule>(FilterLogBreedingOutputModule.Description); }
        }

        /// <summary>
        /// With a current production unit, asks the service for the user's output log for today,
        /// including its filter, rows and chart type. Without one, it only proposes a default
        /// filter and loads nothing.
        /// </summary>
        protected override void Load()
        {
            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId != null)
            {
                Wait.ShowWaitStatus();
                var logBreedingOutputLoaded = ServiceProviderHelper<ILogBreedingOutputService>.Instance.LoadLogBreedingOutputLoaded((Guid)productionUnitId, InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.UserId, DateTime.Today);
                // Data is used only when the service call succeeded and the returned filter passes
                // LogBreedingOutputRule.CheckLogBreedingOutputFilter. Otherwise nothing is loaded,
                // grouped or refreshed.
                if (logBreedingOutputLoaded.IsSuccess && LogBreedingOutputRule.CheckLogBreedingOutputFilter(logBreedingOutputLoaded.Value.Filter).IsSuccess)
                {
                    // The returned filter becomes the filter module's default before the entities
                    // are loaded.
                    this.FilterModule.SetDefaultFilter(logBreedingOutputLoaded.Value.Filter);

                    var loadRemarkValuesPreviewedResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(Core.Common.Remarks.RemarkConceptKind.Breeding, Core.Common.Remarks.RemarkSubConceptKind.ExitedAnimal);
                    // Merging the remark preview result means a preview failure turns IsSuccess
                    // false and skips remark completion. The entities are still loaded below
                    // either way.
                    logBreedingOutputLoaded.Merge(loadRemarkValuesPreviewedResult);
                    
                    if (logBreedingOutputLoaded.IsSuccess)
                    {
                        foreach (var logBreedingOutput in logBreedingOutputLoaded.Value.Values)
                        {
                            // Completes each output's remark values from the previewed remark
                            // values for exited animals.
                            Core.Common.Remarks.RemarkValuesView.CompleteRemarkValues(logBreedingOutput.RemarkValues, loadRemarkValuesPreviewedResult.Value);
                        }
                    }

                    // Moving to the first item only when there is one leaves no current item on an
                    // empty list.
                    this.CurrentEntities.LoadFrom(logBreedingOutputLoaded.Value.Values);
                    if (CurrentEntities.Count > 0)
                    {
                        this.CurrentItems.MoveCurrentToFirst();
                    }

                    // Any existing ProductionUnitId grouping is removed first, so repeated loads
                    // never stack it. It is then inserted at position 0, outermost, only when the
                    // filter spans more than one production unit.
                    var uniqueProductionGroup = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
                    if (uniqueProductionGroup != null)
                    {
                        this.CurrentItems.GroupDescriptions.Remove(uniqueProductionGroup);
                    }

                    if (logBreedingOutputLoaded.Value.Filter.ProductionUnitIds.Count > 1)
                    {
                        this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                    }

                    // A missing chart type falls back to CullingCause.
                    this.ChartType = logBreedingOutputLoaded.Value.ChartType == null ? LogBreedingOuputChartType.CullingCause : (LogBreedingOuputChartType)logBreedingOutputLoaded.Value.ChartType;
                    // Load refreshes the statistics and the chart explicitly with the loaded
                    // entities.
                    this.RefreshVisual(CurrentEntities);
                }
            }
            else
            {
                // Default period runs from three months before today up to today.
                this.FilterModule.SetDefaultFilter(new FilterLogBreedingOutput { DateTo = DateTime.Today, DateFrom = DateTime.Today.AddMonths(-3) });
            }
        }

        /// <summary>
        /// Clearing filters empties the list locally, with no service call.
        /// </summary>
        protected override void OnClearFilters()
        {
            Wait.ShowWaitStatus();
            CurrentEntities.LoadFrom(new List<LogBreedingOutput>());
        }

        /// <summary>
        /// Loads outputs matching the filter and rebuilds grouping the same way as Load, but keeps
        /// the current ChartType. It does not call RefreshVisual itself; the only other path to it
        /// shown here is the FilteredCollectionChanged handler registered in OnInitialized.
        /// </summary>
        protected override void OnApplyFilters(FilterLogBreedingOutput filterEntity)
        {
            if (filterEntity == null)
            {
                throw new ArgumentNullException("filterEntity");
            }

            Wait.ShowWaitStatus();
            var logBreedingOutputs = ServiceProviderHelper<ILogBreedingOutputService>.Instance.LoadLogBreedingOutputs(filterEntity);
            // On a failed load, CheckBusinessResult reports it and the current entities stay as
            // they were.
            if (this.CheckBusinessResult(logBreedingOutputs))
            {
                var loadRemarkValuesPreviewedResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(Core.Common.Remarks.RemarkConceptKind.Breeding, Core.Common.Remarks.RemarkSubConceptKind.ExitedAnimal);
                // Same remark preview merge as in Load. A failure skips remark completion but not
                // the loading below.
                logBreedingOutputs.Merge(loadRemarkValuesPreviewedResult);
                
                if (logBreedingOutputs.IsSuccess)
                {
                    foreach (var logBreedingOutput in logBreedingOutputs.Value)
                    {
                        Core.Common.Remarks.RemarkValuesView.CompleteRemarkValues(logBreedingOutput.RemarkValues, loadRemarkValuesPreviewedResult.Value);
                    }
                }

                this.CurrentEntities.LoadFrom(logBreedingOutputs.Value);
                if (CurrentEntities.Count > 0)
                {
                    this.CurrentItems.MoveCurrentToFirst();
                }

                var uniqueProductionGroup = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
                if (uniqueProductionGroup != null)
                {
                    this.CurrentItems.GroupDescriptions.Remove(uniqueProductionGroup);
                }

                // Grouping is decided from the filter passed in, not from the filter module's
                // current entity.
                if (filterEntity.ProductionUnitIds.Count > 1)
                {
                    this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                }
            }
        }

        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Does nothing unless the life history report function is Enabled, the list is not empty
        /// and the current animal is female.
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingOutputModule> e)
        {
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Enabled)
            {
                if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) && e.EntityView.CurrentItems.CurrentItem != null && e.EntityView.CurrentItems.CurrentItem.Sex == Sex.Female)
                {
                    // The preview targets a one-element list holding the current breeder's id. Any
                    // business error from ShowPreview is reported through CheckBusinessResult.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(Core.Common.Reports.ReportFunctionalityId.BreedingReportLifeHistory, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.BreederId }, null, true, false, null));
                }
            }
        }

        /// <summary>
        /// Fills each requested report field by name from the navigation context, the filter
        /// module's current entity and statistics computed once from the filtered items. Field
        /// names not listed are left untouched.
        /// </summary>
        protected override void NeedUniqueFieldsData(Lanlavik.Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            Core.Common.POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            string separatorBetweenValues = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            LogBreedingOutputStatistic stats = new LogBreedingOutputStatistic();
            // Computed before the loop, so UF_DETAIL_LINE3 and UF_DETAIL_LINE4 use the same
            // figures as the screen's current filtered items.
            ComputeStatistics(this.CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);

            foreach (var fieldData in e.FieldsData)
            {
                string fieldName = fieldData.Field.Name;
                switch (fieldName)
                {
                    // Uses the farm name, or the farm id text when the farm cannot be loaded.
                    // Without a farm id, the break leaves the field unset.
                    case "UF_FARMNAME":
                        string farmNameDisplay;
                        if (poContext.FarmId != null)
                        {
                            var loadFarmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, (Guid)poContext.FarmId);
                            if (loadFarmResult.IsSuccess && loadFarmResult.Value != null)
                            {
                                farmNameDisplay = loadFarmResult.Value.Name;
                            }
                            else
                            {
                                farmNameDisplay = ((Guid)poContext.FarmId).ToString("D", CultureInfo.CurrentCulture);
                            }
                        }
                        else
                        {
                            break;
                        }

                        // With no production unit in the filter, only the farm name is used.
                        // Otherwise each unit contributes its site number, or its id text when it
                        // cannot be loaded, and ReportRule.GetFarmNameAndSiteNumbers joins them
                        // with a comma.
                        if (EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.ProductionUnitIds))
                        {
                            fieldData.Value = farmNameDisplay;
                        }
                        else
                        {
                            var productionUnitNames = new List<string>();
                            foreach (var productionUnitId in this.FilterModule.CurrentEntity.ProductionUnitIds)
                            {
                                var loadProductionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
                                productionUnitNames.Add(loadProductionUnitResult.IsSuccess && (loadProductionUnitResult.Value != null) ? loadProductionUnitResult.Value.SiteNumber : productionUnitId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            fieldData.Value = Porc.Core.Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmNameDisplay, productionUnitNames, ",");
                        }

                        break;

                    case "UF_TITLE":
                        // Form title in upper case, using the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;

                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;

                    // Period line with both dates, only the start, only the end, or empty. Each
                    // date uses the current culture's short date format "d".
                    case "UF_DETAIL_LINE1":
                        if (FilterModule.CurrentEntity.DateFrom != null)
                        {
                            if (FilterModule.CurrentEntity.DateTo != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodFromTo", ((DateTime)FilterModule.CurrentEntity.DateFrom).ToString("d", CultureInfo.CurrentCulture), ((DateTime)FilterModule.CurrentEntity.DateTo).ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodFrom", ((DateTime)FilterModule.CurrentEntity.DateFrom).ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else
                        {
                            if (FilterModule.CurrentEntity.DateTo != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodTo", ((DateTime)FilterModule.CurrentEntity.DateTo).ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = string.Empty;
                            }
                        }

                        break;

                    // Builds one line listing every non-empty filter criterion in a fixed order. A
                    // criterion uses FilterListFirstElement when nothing has been written yet and
                    // FilterListNextElement afterward, so only the first criterion gets the
                    // opening form.
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = string.Empty;
                        
                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.Sex))
                        {
                            string filterSex = string.Empty;
                            foreach (var sex in this.FilterModule.CurrentEntity.Sex)
                            {
                                // Every value is prefixed with the separator. The later
                                // Substring(separatorBetweenValues.Length) drops only the first
                                // one. Example: with a separator " / " and labels A and B, " / A /
                                // B" becomes "A / B".
                                filterSex = filterSex + separatorBetweenValues + EnumHelper.GetResourceString(sex);
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.Sex"), filterSex.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.LeavingModes))
                        {
                            string filterLeavingModes = string.Empty;
                            foreach (var leavingMode in this.FilterModule.CurrentEntity.LeavingModes)
                            {
                                filterLeavingModes = filterLeavingModes + separatorBetweenValues + EnumHelper.GetResourceString(leavingMode);
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.LeavingMode"), filterLeavingModes.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.CullingCauseIds))
                        {
                            string filterCullingCauses = string.Empty;
                            foreach (var culliCauseId in this.FilterModule.CurrentEntity.CullingCauseIds)
                            {
                                // Culling causes, and below them breeds, batches, sows groups and
                                // recipient thirds, are shown by code or name when their load
                                // succeeds with a value. Otherwise the id text in "D" format is
                                // shown, so one failing lookup does not drop the entry.
                                var loadCullingCauseResult = InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCause(culliCauseId);

                                filterCullingCauses = filterCullingCauses + separatorBetweenValues + (loadCullingCauseResult.IsSuccess && loadCullingCauseResult.Value != null ? loadCullingCauseResult.Value.Code : culliCauseId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.CullingCause"), filterCullingCauses.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.PregnancyStates))
                        {
                            string filterPregnancyState = string.Empty;
                            foreach (var pregnancyState in this.FilterModule.CurrentEntity.PregnancyStates)
                            {
                                filterPregnancyState = filterPregnancyState + separatorBetweenValues + EnumHelper.GetResourceString(pregnancyState);
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.PregnancyState"), filterPregnancyState.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.BreedIds))
                        {
                            string filterBreeds = string.Empty;
                            foreach (var breedId in this.FilterModule.CurrentEntity.BreedIds)
                            {
                                var loadBreedResult = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(breedId);

                                filterBreeds = filterBreeds + separatorBetweenValues + (loadBreedResult.IsSuccess && loadBreedResult.Value != null ? loadBreedResult.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.Breed"), filterBreeds.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.BreedingOutputNatures))
                        {
                            string filterBreedingOutputNatures = string.Empty;
                            foreach (var breedingOutputNature in this.FilterModule.CurrentEntity.BreedingOutputNatures)
                            {
                                filterBreedingOutputNatures = filterBreedingOutputNatures + separatorBetweenValues + EnumHelper.GetResourceString(breedingOutputNature);
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.OutputNature"), filterBreedingOutputNatures.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.BatchIds))
                        {
                            string filterBatches = string.Empty;
                            foreach (var batchId in this.FilterModule.CurrentEntity.BatchIds)
                            {
                                // Batch and sows group lookups use the context production unit id,
                                // or an empty Guid through GetValueOrDefault when it is null.
                                var loadBatchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, poContext.ProductionUnitId.GetValueOrDefault(), batchId);

                                filterBatches = filterBatches + separatorBetweenValues + (loadBatchResult.IsSuccess && loadBatchResult.Value != null ? loadBatchResult.Value.Name : batchId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.Batch"), filterBatches.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.SowsGroupIds))
                        {
                            string filterSowsGroups = string.Empty;
                            foreach (var sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                var loadSowsGroupResult = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);

                                filterSowsGroups = filterSowsGroups + separatorBetweenValues + (loadSowsGroupResult.IsSuccess && loadSowsGroupResult.Value != null ? loadSowsGroupResult.Value.Name : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.Group"), filterSowsGroups.Substring(separatorBetweenValues.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.RecipientThirdIds))
                        {
                            string filterThirds = string.Empty;
                            foreach (var recipientThirdId in this.FilterModule.CurrentEntity.RecipientThirdIds)
                            {
                                // Recipient thirds are looked up within the context farm.
                                var loadThirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird((Guid)poContext.FarmId, recipientThirdId);

                                filterThirds = filterThirds + separatorBetweenValues + (loadThirdResult.IsSuccess && loadThirdResult.Value != null ? loadThirdResult.Value.Name : recipientThirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.RecipientThird"), filterThirds.Substring(separatorBetweenValues.Length));
                        }

                        // Invoice and voucher numbers are appended as typed when they are neither
                        // null nor empty.
                        if (!string.IsNullOrEmpty(FilterModule.CurrentEntity.InvoiceNumber))
                        {
                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.InvoiceNumber"), FilterModule.CurrentEntity.InvoiceNumber);
                        }

                        if (!string.IsNullOrEmpty(FilterModule.CurrentEntity.VoucherNumber))
                        {
                            string firstLineResourceId = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (string)fieldData.Value + ApplicationResources.Instance.GetString(firstLineResourceId, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.VoucherNumber"), FilterModule.CurrentEntity.VoucherNumber);
                        }

                        break;

                    case "UF_DETAIL_LINE3":
                        // Count line with FilteredCount and the sow and boar counts. A different
                        // resource is used when the farm inputs transfers.
                        if (BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ReportStatOutput", this.CurrentItems.FilteredCount, stats.NbSows, stats.NbBoars);
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ReportStat", this.CurrentItems.FilteredCount, stats.NbSows, stats.NbBoars);
                        }

                        break;

                    case "UF_DETAIL_LINE4":
                        // Leaving-mode counts joined by three spaces, in the same order and with
                        // the same resource as the screen statistics.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Sale"), stats.NbSoldToSlaugther);
                        fieldData.Value = (string)fieldData.Value + "   " + ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Death"), stats.NbDeads);
                        fieldData.Value = (string)fieldData.Value + "   " + ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.Euthanasia"), stats.NbEuthanizeds);
                        fieldData.Value = (string)fieldData.Value + "   " + ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", ApplicationResources.Instance.GetString("//Core.Breeding.LeavingMode.SaleAsBreeder"), stats.NbSoldsAsBreeder);

                        // The transfer count is appended under the same condition as
                        // NbOutputTransferRightType, so the report and the screen agree on when it
                        // appears.
                        if (BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer || (stats.nbOutputTransfer ?? 0) > 0)
                        {
                            fieldData.Value = (string)fieldData.Value + "   " + ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbByLeavingMode", EnumHelper.GetResourceString(BreedingEventNature.OutputTransfer), stats.nbOutputTransfer);    
                        }

                        break;

                    case "UF_APPNAME":
                        // Footer built from the application name and the Millesime of the running
                        // application.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;

                    case "UF_CHART1":
                        // Marks the chart field as taking its image from an image field.
                        // GetChartDataField supplies that chart for UF_CHART1.
                        if (fieldData is Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldData)
                        {
                            ((Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldData)fieldData).Source = Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldDataSource.ImageField;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Creates a ChartBreedingOutputControl whose DataContext is this module and returns its
        /// chart for UF_CHART1, so the printed chart binds to the module's current state. Any other
        /// field name gets null.
        /// </summary>
        protected override Visifire.Charts.Chart GetChartDataField(Lanlavik.Reporting.Data.Behaviors.NeedTileDataFieldEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            Visifire.Charts.Chart chart = null;

            string fieldName = e.ImageField.Name;
            switch (fieldName)
            {
                case "UF_CHART1":
                    chart = new ChartBreedingOutputControl { DataContext = this }.xLogBreedingOutputChart;
                    break;
            }

            return chart;
        }

        /// <summary>
        /// Result holder filled by ComputeStatistics. Averages are null when no output had the
        /// data, and nbOutputTransfer is nullable although ComputeStatistics always sets it.
        /// </summary>
        private class LogBreedingOutputStatistic
        {
            public int NbSows { get; set; }

            public int NbBoars { get; set; }

            public decimal? AvgOfParities { get; set; }

            public int NbSoldToSlaugther { get; set; }

            public int NbDeads { get; set; }

            public int NbEuthanizeds { get; set; }

            public int NbSoldsAsBreeder { get; set; }

            public decimal? AvgOfAges { get; set; }

            public decimal? AvgOfWeights { get; set; }

            public decimal? AvgOfIntervalsWithLastWeaning { get; set; }

            public int? nbOutputTransfer { get; set; }
        }
    }
}
