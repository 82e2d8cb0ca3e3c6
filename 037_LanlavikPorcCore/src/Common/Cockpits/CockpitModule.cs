/*
 * Runs a breeding cockpit screen: it keeps the chosen production unit, period and notes, loads a
 * Cockpit from ICockpitService in RefreshData, and offers commands that page through weekly work
 * entries or open filtered worksheet and input-delay forms. RefreshData runs on a manager refresh,
 * on a navigation change and on a Period change, though the Period hook is only attached inside
 * InitDataFromView. SaveDataIntoView and InitDataFromView turn the period, criterion, chart and
 * notes into strings and back for the ViewManager. ProductionUnitChanged and RefreshExecuted are
 * flipped, not set, so that properties marked with DependOn are evaluated again. OnInitialized
 * must run first, because the getters, commands and RefreshData read the NavigationManager it
 * creates.
 */
namespace Lanlavik.Porc.Core.Common.Cockpits
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.Administration;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
    using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
    using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings;
    using Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies;
    using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings;
    using Lanlavik.Porc.Core.Common.Cockpits.CockpitViews;
    using Lanlavik.Porc.Core.Common.Results;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// Module for a single Cockpit item shown through CockpitView; most commands are static
    /// handlers that reach the module and its current item through e.EntityView.
    /// </summary>
    public class CockpitModule : POItemModule<Cockpit, CockpitView>
    {
        /// <summary>
        /// Fixed date passed as Today to the service and to every filter; while it is null,
        /// DateTime.Today is used in each place.
        /// </summary>
        private static DateTime? _today = null;

        /// <summary>
        /// Holds the selected production unit; it is null until OnInitialized creates it, so
        /// members that read it must not run before then.
        /// </summary>
        public NavigationManager NavigationManager { get; set; }

        #region ProductionUnitChanged + ProductionUnitName
        /// <summary>
        /// Only the flip matters: NavigationManager_ChangeExecute inverts this value so that
        /// ProductionUnitName and IsInputCoveringEvent, which depend on it, are read again.
        /// </summary>
        public static readonly ViewValueProperty<CockpitModule, bool> ProductionUnitChangedProperty =
            new ViewValueProperty<CockpitModule, bool>("ProductionUnitChanged");

        public bool ProductionUnitChanged
        {
            get { return this.GetValue(ProductionUnitChangedProperty); }
            set { this.SetValue(ProductionUnitChangedProperty, value); }
        }

        [DependOn("ProductionUnitChanged")]
        public string ProductionUnitName
        {
            // Loads the production unit from FarmDataProvider on every read, so the name follows
            // the current navigation id; the result is an empty string when there is no id, when
            // the load fails or when it returns no value.
            get 
            {
                string productionUnitName = string.Empty;

                if (this.NavigationManager.ProductionUnitId != null)
                {
                    BusinessResult<ProductionUnit> pu = this.InstanceFor<FarmDataProvider>().LoadProductionUnit(null, (Guid)this.NavigationManager.ProductionUnitId);
                    
                    if (pu.IsSuccess && pu.Value != null)
                    {
                        // With many breeding units only the name is shown; otherwise the site
                        // number is added first, e.g. site 12 and name North give "12 - North".
                        if (this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
                        {
                            productionUnitName = pu.Value.Name;
                        }
                        else
                        {
                            productionUnitName = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", pu.Value.SiteNumber, pu.Value.Name);
                        }
                    }
                }

                return productionUnitName; 
            }
        }
        #endregion

        #region Period
        /// <summary>
        /// OnInitialized sets the default, InitDataFromView may restore a saved value, and later
        /// changes reload the cockpit through PeriodProperty_Changed.
        /// </summary>
        public static readonly ViewValueProperty<CockpitModule, CockpitPeriod> PeriodProperty = new ViewValueProperty<CockpitModule, CockpitPeriod>("Period");

        public CockpitPeriod Period
        {
            get { return this.GetValue(PeriodProperty); }
            set { this.SetValue(PeriodProperty, value); }
        }
        #endregion

        #region SowInputDelaysShowCommand
        public static readonly ViewCommandProperty<CockpitModule> SowInputDelaysShowCommandProperty =
            new ViewCommandProperty<CockpitModule>("SowInputDelaysShowCommand", SowInputDelaysShowCommandProperty_Execute);
        public ViewCommand SowInputDelaysShowCommand
        {
            get { return this.GetValue(SowInputDelaysShowCommandProperty); }
        }

        /// <summary>
        /// Does nothing unless the parameter is an InputDelayKind; the count for that kind decides
        /// between a message and the delay list.
        /// </summary>
        private static void SowInputDelaysShowCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {

            if (e.Parameter is InputDelayKind)
            {
                int coveringNumber = 0;

                InputDelayKind kind = (InputDelayKind)e.Parameter;
                // Any kind other than these three leaves the count at 0, so the no-data message is
                // shown; the explicit casts need the nullable counts to have a value.
                switch (kind)
                {
                    case InputDelayKind.Covering:
                        coveringNumber = (int)e.EntityView.CurrentItem.InputDelayCoveringNumber;
                        break;
                    case InputDelayKind.Farrowing:
                        coveringNumber = (int)e.EntityView.CurrentItem.InputDelayFarrowingNumber;
                        break;
                    case InputDelayKind.Weaning:
                        coveringNumber = (int)e.EntityView.CurrentItem.InputDelayWeaningNumber;
                        break;
                }

                //Display Message box
                if (coveringNumber == 0)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitAlertControl.NoDataMessage"), MessageBoxButton.OK);
                }
                else
                {
                    // Filters on the global navigation unit, which NavigationManager_ChangeExecute
                    // keeps up to date, and uses Guid.Empty when none is set.
                    FilterSowInputDelay filter = new FilterSowInputDelay
                    {
                        ProductionUnitId = NavigationDataProvider.GlobalNavigationContext.ProductionUnitId ?? Guid.Empty ,
                        Kind = (InputDelayKind)e.Parameter,
                        Today = _today ?? DateTime.Today
                    };

                    ResultSowInputDelayFormProxy.Instance.Show(filter);
                }
            }
        }
        #endregion

        #region PreviousWeekWorkCommand
        public static readonly ViewCommandProperty<CockpitModule> PreviousWeekWorkCommandProperty =
            new ViewCommandProperty<CockpitModule>("PreviousWeekWorkCommand", PreviousWeekWorkCommandProperty_Execute);

        public ViewCommand PreviousWeekWorkCommand
        {
            get { return this.GetValue(PreviousWeekWorkCommandProperty); }
        }

        /// <summary>
        /// Steps one week back and stops at index 0, so repeated clicks never give a negative
        /// index.
        /// </summary>
        private static void PreviousWeekWorkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            if (e.EntityView.CurrentItem.CockpitWeekWorkIndex > 0)
            {
                e.EntityView.CurrentItem.CockpitWeekWorkIndex--;
            }
        }
        #endregion

        #region NextWeekWorkCommand
        public static readonly ViewCommandProperty<CockpitModule> NextWeekWorkCommandProperty =
            new ViewCommandProperty<CockpitModule>("NextWeekWorkCommand", NextWeekWorkCommandProperty_Execute);

        public ViewCommand NextWeekWorkCommand
        {
            get { return this.GetValue(NextWeekWorkCommandProperty); }
        }

        private static void NextWeekWorkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            // Stops at the last entry: with 3 weeks the index goes no higher than 2, and with an
            // empty list Count - 1 is -1 so nothing changes.
            if (e.EntityView.CurrentItem.CockpitWeekWorkIndex < e.EntityView.CurrentItem.CockpitWeeksWorks.Count - 1)
            {
                e.EntityView.CurrentItem.CockpitWeekWorkIndex++;
            }
        }
        #endregion

        #region ShowResultWorkSheetBreedingCoveringCommand
        public static readonly ViewCommandProperty<CockpitModule> ShowResultWorkSheetBreedingCoveringCommandProperty =
            new ViewCommandProperty<CockpitModule>("ShowResultWorkSheetBreedingCoveringCommand", ShowResultWorkSheetBreedingCoveringCommandProperty_Execute);

        public ViewCommand ShowResultWorkSheetBreedingCoveringCommand
        {
            get { return this.GetValue(ShowResultWorkSheetBreedingCoveringCommandProperty); }
        }

        /// <summary>
        /// Opens the covering worksheet for the current week entry, but only when the user's right
        /// on the matching ribbon function is Update and a number of sows to cover is known; in any
        /// other case it does nothing.
        /// </summary>
        private static void ShowResultWorkSheetBreedingCoveringCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            CockpitWeekWorkView currentCockpitWeekWork = e.EntityView.CurrentItem.CurrentCockpitWeekWork;

            Function function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultWorkSheetBreedingCovering");

            if (function.RightType == RightType.Update)
            {
                if (currentCockpitWeekWork.SowsNumberToCover != null)
                {
                    // The wait status is shown before the filter is built and the form opened.
                    Wait.ShowWaitStatus();

                    // Starts from a broad filter: every gilt and sow status, no delay exclusion
                    // and no sow groups, with neither batch nor week selected yet; the next branch
                    // picks exactly one of them.
                    FilterWorkSheetBreedingCovering filter = new FilterWorkSheetBreedingCovering
                    {
                        ProductionUnitId = (Guid)e.EntityView.NavigationManager.ProductionUnitId,
                        CountryCode = ClientContext.Current.InstalledLicence.Country,
                        IsBatchSelected = false,
                        BatchIds = new List<Guid>(),
                        IsWeekSelected = false,
                        WeekIds = new List<string>(),
                        IsPeriodSelected = false,
                        DateFrom = null,
                        DateTo = null,
                        WeanedSowsFrom = null,
                        IsNoCycleGiltsStatus = true,
                        IsCycleGiltsStatus = true,
                        IsGiltsStatus = true,
                        IsSowsStatus = true,
                        ExcludedDelay = false,
                        DelayExceedingTo = 0,
                        FreeLineNumber = 0,
                        SowsGroupIds = new List<Guid>(),
                        Today = _today ?? DateTime.Today
                    };

                    // A batch is used only when batch management is not Disabled for the unit and
                    // the week entry names a batch to cover; otherwise the entry's week is used,
                    // numbered by the licence country's rules, which needs StartDate to have a
                    // value.
                    if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement((Guid)e.EntityView.NavigationManager.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Disabled
                        && currentCockpitWeekWork.BatchIdToCover != null)
                    {
                        filter.IsBatchSelected = true;
                        filter.BatchIds.Add((Guid)currentCockpitWeekWork.BatchIdToCover);
                    }
                    else
                    {
                        filter.IsWeekSelected = true;
                        filter.WeekIds.Add(PODateHelper.GetWeekNumber((DateTime)currentCockpitWeekWork.StartDate, ClientContext.Current.InstalledLicence.Country));
                    }

                    ResultWorkSheetBreedingCoveringFormProxy.Instance.Show(filter);
                }
            }
        }
        #endregion

        #region ShowResultWorkSheetBreedingUltrasonographyCommand
        public static readonly ViewCommandProperty<CockpitModule> ShowResultWorkSheetBreedingUltrasonographyCommandProperty =
            new ViewCommandProperty<CockpitModule>("ShowResultWorkSheetBreedingUltrasonographyCommand", ShowResultWorkSheetBreedingUltrasonographyCommandProperty_Execute);

        public ViewCommand ShowResultWorkSheetBreedingUltrasonographyCommand
        {
            get { return this.GetValue(ShowResultWorkSheetBreedingUltrasonographyCommandProperty); }
        }

        /// <summary>
        /// Same flow as the covering command, gated on the ultrasonography ribbon right and on a
        /// known number of sows that need ultrasonography.
        /// </summary>
        private static void ShowResultWorkSheetBreedingUltrasonographyCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            CockpitWeekWorkView currentCockpitWeekWork = e.EntityView.CurrentItem.CurrentCockpitWeekWork;

            Function function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultWorkSheetBreedingUltrasonography");

            if (function.RightType == RightType.Update)
            {
                if (currentCockpitWeekWork.SowsNumberWhichNeedUltrasonography != null)
                {
                    Wait.ShowWaitStatus();

                    // Includes sows with no ultrasonography and those with a doubtful one, and
                    // sets no covering-to-farrowing bounds.
                    FilterWorkSheetBreedingUltrasonography filter = new FilterWorkSheetBreedingUltrasonography
                    {
                        ProductionUnitId = (Guid)e.EntityView.NavigationManager.ProductionUnitId,
                        CountryCode = ClientContext.Current.InstalledLicence.Country,
                        IsBatchSelected = false,
                        BatchIds = new List<Guid>(),
                        IsWeekSelected = false,
                        WeekIds = new List<string>(),
                        IsPeriodSelected = false,
                        DateFrom = null,
                        DateTo = null,
                        CoveringFarrowingValueMin = null,
                        CoveringFarrowingValueMax = null,
                        IsNoUltrasonography = true,
                        IsUltrasonographyDoubtful = true,
                        ExcludedDelay = false,
                        DelayExceedingTo = 0,
                        FreeLineNumber = 0,
                        SowsGroupIds = new List<Guid>(),
                        Today = _today ?? DateTime.Today
                    };

                    // Batch or week choice follows the same rule as for coverings, using the batch
                    // that needs ultrasonography.
                    if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement((Guid)e.EntityView.NavigationManager.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Disabled
                        && currentCockpitWeekWork.BatchIdWhichNeedUltrasonography != null)
                    {
                        filter.IsBatchSelected = true;
                        filter.BatchIds.Add((Guid)currentCockpitWeekWork.BatchIdWhichNeedUltrasonography);
                    }
                    else
                    {
                        filter.IsWeekSelected = true;
                        filter.WeekIds.Add(PODateHelper.GetWeekNumber((DateTime)currentCockpitWeekWork.StartDate, ClientContext.Current.InstalledLicence.Country));
                    }

                    ResultWorkSheetBreedingUltrasonographyFormProxy.Instance.Show(filter);
                }
            }
        }
        #endregion

        #region ShowResultWorkSheetBreedingFarrowingCommand
        public static readonly ViewCommandProperty<CockpitModule> ShowResultWorkSheetBreedingFarrowingCommandProperty =
            new ViewCommandProperty<CockpitModule>("ShowResultWorkSheetBreedingFarrowingCommand", ShowResultWorkSheetBreedingFarrowingCommandProperty_Execute);

        public ViewCommand ShowResultWorkSheetBreedingFarrowingCommand
        {
            get { return this.GetValue(ShowResultWorkSheetBreedingFarrowingCommandProperty); }
        }

        /// <summary>
        /// Same flow again for farrowings, gated on the farrowing ribbon right and a known number
        /// of sows to farrow.
        /// </summary>
        private static void ShowResultWorkSheetBreedingFarrowingCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            CockpitWeekWorkView currentCockpitWeekWork = e.EntityView.CurrentItem.CurrentCockpitWeekWork;

            Function function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultWorkSheetBreedingFarrowing");

            if (function.RightType == RightType.Update)
            {
                if (currentCockpitWeekWork.SowsNumberToFarrow != null)
                {
                    Wait.ShowWaitStatus();

                    // Sets no covering-to-farrowing lower bound and no locations, so the week or
                    // batch chosen below is the only restriction.
                    FilterWorkSheetBreedingFarrowing filter = new FilterWorkSheetBreedingFarrowing
                    {
                        ProductionUnitId = (Guid)e.EntityView.NavigationManager.ProductionUnitId,
                        CountryCode = ClientContext.Current.InstalledLicence.Country,
                        IsBatchSelected = false,
                        BatchIds = new List<Guid>(),
                        IsWeekSelected = false,
                        WeekIds = new List<string>(),
                        IsPeriodSelected = false,
                        DateFrom = null,
                        DateTo = null,
                        CoveringFarrowingValueFrom = null,
                        ExcludedDelay = false,
                        DelayExceedingTo = 0,
                        FreeLineNumber = 0,
                        SowsGroupIds = new List<Guid>(),
                        LocalizationIds = new List<Guid>(),
                        Today = _today ?? DateTime.Today
                    };

                    if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement((Guid)e.EntityView.NavigationManager.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Disabled
                        && currentCockpitWeekWork.BatchIdToFarrow != null)
                    {
                        filter.IsBatchSelected = true;
                        filter.BatchIds.Add((Guid)currentCockpitWeekWork.BatchIdToFarrow);
                    }
                    else
                    {
                        filter.IsWeekSelected = true;
                        filter.WeekIds.Add(PODateHelper.GetWeekNumber((DateTime)currentCockpitWeekWork.StartDate, ClientContext.Current.InstalledLicence.Country));
                    }

                    ResultWorkSheetBreedingFarrowingFormProxy.Instance.Show(filter);
                }
            }
        }
        #endregion

        #region ShowResultWorkSheetBreedingWeaningCommand
        public static readonly ViewCommandProperty<CockpitModule> ShowResultWorkSheetBreedingWeaningCommandProperty =
            new ViewCommandProperty<CockpitModule>("ShowResultWorkSheetBreedingWeaningCommand", ShowResultWorkSheetBreedingWeaningCommandProperty_Execute);

        public ViewCommand ShowResultWorkSheetBreedingWeaningCommand
        {
            get { return this.GetValue(ShowResultWorkSheetBreedingWeaningCommandProperty); }
        }

        /// <summary>
        /// Same flow for weanings, gated on the weaning ribbon right and a known number of sows to
        /// wean.
        /// </summary>
        private static void ShowResultWorkSheetBreedingWeaningCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CockpitModule> e)
        {
            CockpitWeekWorkView currentCockpitWeekWork = e.EntityView.CurrentItem.CurrentCockpitWeekWork;

            Function function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultWorkSheetBreedingWeaning");

            if (function.RightType == RightType.Update)
            {
                if (currentCockpitWeekWork.SowsNumberToWean != null)
                {
                    Wait.ShowWaitStatus();

                    // Sets no lower bound on lactation length and no locations; the batch to wean
                    // or the entry's week decides the selection.
                    FilterWorkSheetBreedingWeaning filter = new FilterWorkSheetBreedingWeaning
                    {
                        ProductionUnitId = (Guid)e.EntityView.NavigationManager.ProductionUnitId,
                        CountryCode = ClientContext.Current.InstalledLicence.Country,
                        IsBatchSelected = false,
                        BatchIds = new List<Guid>(),
                        IsWeekSelected = false,
                        WeekIds = new List<string>(),
                        IsPeriodSelected = false,
                        DateFrom = null,
                        DateTo = null,
                        LactationDurationFrom = null,
                        ExcludedDelay = false,
                        DelayExceedingTo = 0,
                        FreeLineNumber = 0,
                        SowsGroupIds = new List<Guid>(),
                        LocalizationIds = new List<Guid>(),
                        Today = _today ?? DateTime.Today
                    };

                    if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement((Guid)e.EntityView.NavigationManager.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Disabled
                        && currentCockpitWeekWork.BatchIdToWean != null)
                    {
                        filter.IsBatchSelected = true;
                        filter.BatchIds.Add((Guid)currentCockpitWeekWork.BatchIdToWean);
                    }
                    else
                    {
                        filter.IsWeekSelected = true;
                        filter.WeekIds.Add(PODateHelper.GetWeekNumber((DateTime)currentCockpitWeekWork.StartDate, ClientContext.Current.InstalledLicence.Country));
                    }

                    ResultWorkSheetBreedingWeaningFormProxy.Instance.Show(filter);
                }
            }
        }
        #endregion

        #region Notes
        public static readonly ViewValueProperty<CockpitModule, string> NotesProperty = new ViewValueProperty<CockpitModule, string>("Notes");

        public string Notes
        {
            get { return this.GetValue(NotesProperty); }
            set { this.SetValue(NotesProperty, value); }
        }
        #endregion

        #region IsInputCoveringEvent
        [DependOn("ProductionUnitChanged")]
        [DependOn("RefreshExecuted")]
        public bool IsInputCoveringEvent
        {
            // Reads the unit's input preference again each time ProductionUnitChanged or
            // RefreshExecuted flips; it is false when no unit id is set.
            get 
            {
                bool isInputCoveringEvent = false;

                if (this.NavigationManager.ProductionUnitId != null)
                {
                    isInputCoveringEvent = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit((Guid)this.NavigationManager.ProductionUnitId).IsInputCoveringEvent;
                }

                return isInputCoveringEvent;
            }
        }
        #endregion

        #region RefreshExecuted
        /// <summary>
        /// Flipped at the start of every RefreshData call, even when no unit is set, so that
        /// IsInputCoveringEvent is read again.
        /// </summary>
        public static readonly ViewValueProperty<CockpitModule, bool> RefreshExecutedProperty = new ViewValueProperty<CockpitModule, bool>("RefreshExecuted");

        public bool RefreshExecuted
        {
            get { return this.GetValue(RefreshExecutedProperty); }
            set { this.SetValue(RefreshExecutedProperty, value); }
        }
        #endregion
        #region HasMobileSyncModule
        /// <summary>
        /// Static and read from the installed licence on every access; true when any licence module
        /// code maps to Mobility.
        /// </summary>
        public static bool HasMobileSyncModule
        {
            get
            {
                return ClientContext.Current.InstalledLicence.Modules.Any(module => module.Code.GetValueOfEnum<LicenseModule>() == LicenseModule.Mobility);
            }
        }
        #endregion

        #region HasSanitaryModule
        /// <summary>
        /// Same check as HasMobileSyncModule, for the ReproductionSanitaire module.
        /// </summary>
        public static bool HasSanitaryModule
        {
            get
            {
                return ClientContext.Current.InstalledLicence.Modules.Any(module => module.Code.GetValueOfEnum<LicenseModule>() == LicenseModule.ReproductionSanitaire);
            }
        }
        #endregion

        #region HasGenetic Module
        /// <summary>
        /// Unlike the two checks above, this asks the licence directly through HasLicenseModule.
        /// </summary>
        public static bool HasGeneticModule
        {
            get { return ClientContext.Current.InstalledLicence.HasLicenseModule(LicenseModule.Genetic); }
        }
        #endregion

        #region Add some event
        /// <summary>
        /// Raised only from RefreshData's error path, so the host form can close after a failed
        /// load.
        /// </summary>
        public event EventHandler CloseForm;
        #endregion

        /// <summary>
        /// Subscribes to events on shared static objects, the criterion view instance and the chart
        /// lookup, so these handlers run for every criterion view and chart lookup that gets
        /// initialized.
        /// </summary>
        public CockpitModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            CockpitCriterionView.CockpitCriterionViewInstance.Initialized += this.CockpitCriterionViewInstance_Initialized;

            LookupCockpitChartModule.LookupEvents[CockpitView.CockpitChartIdProperty].Initialize += this.LookupCockpitChart_Initialize;
        }

        /// <summary>
        /// Builds the navigation state and wires the events; the default period is set here, before
        /// the Period change hook exists, so it does not trigger a reload.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            this.NavigationManager = new NavigationManager();
            // The production unit can be changed only when the context has many breeding units;
            // otherwise navigation is read-only.
            this.NavigationManager.NavigationRightType = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Update : RightType.Read;
            this.NavigationManager.ProductionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId ?? Guid.Empty;
            this.NavigationManager.ChangeExecute += this.NavigationManager_ChangeExecute;

            this.Manager.RefreshExecuted += this.Manager_RefreshExecuted;

            // The ViewManager calls these delegates to store and restore the screen state as
            // string pairs.
            this.ViewManager.GetViewValues = this.SaveDataIntoView;
            this.ViewManager.SetViewValues = this.InitDataFromView;

            // Default value.
            this.Period = CockpitPeriod.HundredDays;
        }

        /// <summary>
        /// Works out the trend of a criterion from the current period, its period average, its last
        /// sequence value and the criterion's standard deviation and direction.
        /// </summary>
        void CockpitCriterionViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CockpitCriterion, CockpitCriterionView> e)
        {
            int trend = CockpitRule.GetCriterionTrend(this.Period, e.EntityView.PeriodAverageValue, e.EntityView.LastSequenceValue,
                                                                    e.EntityView.Criterion.StandardDeviation, e.EntityView.Criterion.StandardDeviationDirection);

            // A positive trend sets up, a negative one sets down, and 0 sets neither flag.
            e.EntityView.IsTrendUp = trend > 0;
            e.EntityView.IsTrendDown = trend < 0;
        }

        /// <summary>
        /// Passes every chart entity of the current item, the chart theme and the unit's batch
        /// management state to the chart lookup; it needs a current item and a unit id to be
        /// present.
        /// </summary>
        void LookupCockpitChart_Initialize(object sender, InitializeLookupModuleEventArgs<CockpitChartParams> e)
        {
            e.Params.Charts = CurrentItem.CockpitCharts.Select(view => view.Entity).ToList();

            e.Params.Themes = CockpitChartTheme.RECockpitChart;

            e.Params.IsBatchManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement((Guid)this.NavigationManager.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Disabled;
        }


        #region Manage the saveData and initData from the view.
        /// <summary>
        /// Writes each value as an invariant-culture string, with enums stored by their numeric
        /// value so that InitDataFromView can parse them back; Notes is stored as it is.
        /// </summary>
        private Dictionary<string, string> SaveDataIntoView()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            result.Add(PeriodProperty.Name, EnumHelper.GetNumericValue((Enum)this.Period).ToString(CultureInfo.InvariantCulture));
            result.Add(CockpitView.CockpitCriterionIdProperty.Name, EnumHelper.GetNumericValue((Enum)this.CurrentItem.CockpitCriterionId).ToString(CultureInfo.InvariantCulture));
            result.Add(CockpitView.CockpitChartIdProperty.Name, this.CurrentItem.CockpitChartId.ToString(CultureInfo.InvariantCulture));
            result.Add(NotesProperty.Name, this.Notes);

            return result;
        }

        /// <summary>
        /// Keys that are missing leave the current values as they are; a value that is not a number
        /// makes int.Parse throw.
        /// </summary>
        private void InitDataFromView(Dictionary<string, string> data)
        {
            if (data.ContainsKey(NotesProperty.Name))
            {
                this.Notes = data[NotesProperty.Name];
            }

            // Period is restored before the Changed hook is attached, so restoring it does not
            // start a second reload.
            if (data.ContainsKey(PeriodProperty.Name))
            {
                this.Period = EnumHelper.GetValueOfEnum<CockpitPeriod>(int.Parse(data[PeriodProperty.Name], CultureInfo.InvariantCulture));
            }

            // Attaches the Period hook and then loads once; the criterion and chart are restored
            // afterwards, because RefreshData replaces the current item.
            PeriodProperty.Changed += this.PeriodProperty_Changed;
            this.RefreshData();

            // On the first load CurrentItem is null before RefreshData, so the values applied here
            // replace the defaults RefreshData picked.
            if (this.CurrentItem != null)
            {
                if (data.ContainsKey(CockpitView.CockpitCriterionIdProperty.Name))
                {
                    this.CurrentItem.CockpitCriterionId = EnumHelper.GetValueOfEnum<Result>(int.Parse(data[CockpitView.CockpitCriterionIdProperty.Name], CultureInfo.InvariantCulture));
                }

                if (data.ContainsKey(CockpitView.CockpitChartIdProperty.Name))
                {
                    this.CurrentItem.CockpitChartId = int.Parse(data[CockpitView.CockpitChartIdProperty.Name], CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion

        #region Event

        void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Writes the chosen unit into the current navigation context and pushes it to the global
        /// context, which the input-delay command reads, before flipping the flag and reloading.
        /// </summary>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            var navigationDataProvider = this.InstanceFor<NavigationDataProvider>();

            navigationDataProvider.CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
            navigationDataProvider.UpdateGlobalNavigationContext(navigationDataProvider.CurrentNavigationContext);
            this.ProductionUnitChanged = !this.ProductionUnitChanged;

            this.RefreshData();
        }

        /// <summary>
        /// Reloads the cockpit when the period changes; this hook is attached only in
        /// InitDataFromView.
        /// </summary>
        void PeriodProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<Cockpit>, CockpitModule, CockpitPeriod> e)
        {
            this.RefreshData();
        }
        #endregion

        /// <summary>
        /// Reloads the cockpit for the current user, navigation context, period and date, keeping
        /// the user's criterion, chart and week selections across the reload.
        /// </summary>
        private void RefreshData()
        {
            this.RefreshExecuted = !this.RefreshExecuted;
            if (this.NavigationManager.ProductionUnitId != null)
            {
                Wait.ShowWaitStatus();
                try
                {
                    // The service reads the user's specification id and breeding calculation, the
                    // POContext of the current navigation and the selected period.
                    ICockpitService cockpitService = ServiceProviderHelper<ICockpitService>.Instance;
                    int userSpecificationId = UserContext.Current.Specification.Id;
                    POContext poContext = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
                    CockpitPeriod period = this.Period;
                    var breedingCalculation = UserContext.Current.Specification.BreedingCalculation;
                    BusinessResult<Cockpit> result = cockpitService.LoadCockpit(userSpecificationId, poContext, period, breedingCalculation, _today ?? DateTime.Today);
                    // When the result is not accepted or has no value, the current item is left as
                    // it was.
                    if (this.CheckBusinessResult(result) && result.Value != null)
                    {
                        // The selections are read before MoveCurrentTo replaces the current item;
                        // on the first load Result.Toxicity and the cockpit's default chart are
                        // used.
                        Result criterionId = this.CurrentItem == null ? Result.Toxicity : this.CurrentItem.CockpitCriterionId;
                        int chartId = this.CurrentItem == null ? result.Value.DefaultCockpitChatId : this.CurrentItem.CockpitChartId;
                        int currentCockpitWeekWorkIndex = this.CurrentItem == null ? 0 : this.CurrentItem.CockpitWeekWorkIndex;

                        this.Manager.MoveCurrentTo(result.Value);

                        this.CurrentItem.CockpitCriterionId = criterionId;
                        this.CurrentItem.CockpitChartId = chartId;
                        // A saved week index that does not fit the new list goes back to 0, e.g.
                        // index 4 with only 3 weeks becomes 0.
                        this.CurrentItem.CockpitWeekWorkIndex = currentCockpitWeekWorkIndex < this.CurrentItem.CockpitWeeksWorks.Count
                                                                        ? currentCockpitWeekWorkIndex
                                                                        : 0;
                    }
                }
                catch (Exception exception)
                {
                    // Any exception is traced, reported in a message box, and ends in CloseForm
                    // when the form has subscribed to it.
                    Trace.Write(exception);

                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.ErrorWhenLaunched"), MessageBoxButton.OK);

                    if (this.CloseForm != null)
                    {
                        this.CloseForm(this, new EventArgs());
                    }
                }
            }
        }
    }
}
