/*
 * Drives a list screen of animal entry log records. It loads entries either for the current
 * production unit or for a user filter, and groups rows by production unit when the filter spans
 * several units. It also keeps summary figures (sow and boar counts, average entry weights,
 * average age at entry, transfer count) in string properties for the view. ComputeStatistics fills
 * a LogBreedingEntryStatistic from the entities of the filtered rows, and RefreshStatistics turns
 * it into display strings; both run when the filtered collection or the breeding preferences
 * change. RightType properties show or hide grid columns from farm-level and per-production-unit
 * input preferences, and NeedUniqueFieldsData fills report header and footer fields from the
 * current filter and the same statistics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Application = Lanlavik.Progiciel.Windows.Application;

namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    /// <summary>
    /// Module pour les entrées d'animaux.
    /// </summary>
    public class ResultLogBreedingEntryModule : POLogListModule<LogBreedingEntry, LogBreedingEntryView, FilterLogBreedingEntry, FilterLogBreedingEntryView, FilterLogBreedingEntryModule>
    {
        #region Membres

        #region NbSows

        /// <summary>
        /// Cette dépendance représente le nombre de truies.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingEntryModule, string> NbSowsProperty = new ViewValueProperty<ResultLogBreedingEntryModule, string>("NbSows");

        #endregion

        #region NbBoars

        /// <summary>
        /// Cette dépendance représente le nombre de verrats.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingEntryModule, string> NbBoarsProperty = new ViewValueProperty<ResultLogBreedingEntryModule, string>("NbBoars");
        #endregion

        #region SowsAvgOfWeights

        /// <summary>
        /// Cette dépendance représente la moyenne pondérale des truies.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingEntryModule, string> SowsAvgOfWeightsProperty = new ViewValueProperty<ResultLogBreedingEntryModule, string>("SowsAvgOfWeights");
        #endregion

        #region BoarsAvgOfWeights

        /// <summary>
        /// Cette dépendance représente la moyenne pondérale des verrats.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingEntryModule, string> BoarsAvgOfWeightsProperty = new ViewValueProperty<ResultLogBreedingEntryModule, string>("BoarsAvgOfWeights");
        #endregion

        #region AvgOfAges

        /// <summary>
        /// Cette dépendance représente l'age moyen des animaux.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreedingEntryModule, string> AvgOfAgesProperty = new ViewValueProperty<ResultLogBreedingEntryModule, string>("AvgOfAges");
        #endregion

        #region ShowSowCareerSheetPreviewCommand

        /// <summary>
        /// Cette dépendance représente l'apercu de la carrière de la truie.
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogBreedingEntryModule> ShowSowCareerSheetPreviewCommandProperty =
            new ViewCommandProperty<ResultLogBreedingEntryModule>(
                "ShowSowCareerSheetPreviewCommand",
                ShowSowCareerSheetPreviewCommandProperty_Execute, new IExtendedInputGesture[] { });

        #endregion        
        #endregion

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultLogBreedingEntryModule"/> class.
        /// </summary>
        public ResultLogBreedingEntryModule()
            : this(new UIModuleOption[] { })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultLogBreedingEntryModule"/> class.
        /// </summary>
        /// <param name="moduleOptions">Les options pour le module.</param>
        public ResultLogBreedingEntryModule(UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Handles the OnInitialized event.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs before anything is wired here. After that, three separate
            // hookups follow: the format-state callback, the preference-change handler and the
            // filtered-collection handler.
            base.OnInitialized();

            // code pour formater les données avant l'applications des états des formats
            ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            // A preference change can switch breeder weight input on or off, and RefreshStatistics
            // checks that flag, so the summary strings are rebuilt when preferences change.
            BreedingPreferenceContextChangedProperty.Changed += BreedingPreferenceContextChangedProperty_Changed;

            // The summary follows the rows that pass the current view filter, not every loaded
            // entity, so any change to that filtered set triggers a recomputation.
            CurrentItems.FilteredCollectionChanged += CurrentItems_FilteredCollectionChanged;
        }

        /// <summary>
        /// Handles the <see cref="E:System.Collections.Specialized.INotifyCollectionChanged.CollectionChanged" /> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void CurrentItems_FilteredCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A fresh statistics object is filled on every call, so no counts carry over from an
            // earlier refresh. With 10 loaded entries of which 4 are hidden by a grid filter, the
            // figures cover only the 6 visible ones.
            LogBreedingEntryStatistic ss = new LogBreedingEntryStatistic();
            ComputeStatistics(CurrentItems.GetFilteredCollection().Select(item => item.Entity).ToList(), ss);
            RefreshStatistics(ss);
            // Unlike the preference handler, this one also refreshes the contextual reporting
            // ribbon, because the set of rows a report would cover has changed.
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Recalcule les statistiques lorsque les préférences de saisie changent.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<LogBreedingEntry>, POLogModule<ListOfEntities<LogBreedingEntry>, FilterLogBreedingEntry, FilterLogBreedingEntryView, FilterLogBreedingEntryModule>, bool> e)
        {
            // Same computation as on a filtering change, but the reporting ribbon is left alone,
            // since the rows themselves have not changed.
            LogBreedingEntryStatistic stats = new LogBreedingEntryStatistic();
            ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);
            RefreshStatistics(stats);
        }

        /// <summary>
        /// Applique le filtre donné.
        /// </summary>
        /// <param name="filter">Filtre à appliquer.</param>
        internal void ApplyFilter(FilterLogBreedingEntry filter)
        {
            // Lets other types in this assembly reload the list with a given filter. It goes
            // straight to OnApplyFilters, so the null check, loading and grouping all happen
            // there.
            OnApplyFilters(filter);
        }

        /// <summary>
        /// Retire le regroupement par unité de production avant l'application des états des formats.
        /// </summary>
        /// <param name="formatState">L'état des formats.</param>
        /// <returns>L'état des formats.</returns>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Assigned to ViewManager.BeforeApplyFormatState in OnInitialized, so it gets each
            // format state before that state is applied. A null state is rejected with
            // ArgumentNullException rather than passed through.
            if (formatState == null)
            {
                throw new ArgumentNullException("formatState");
            }

            // Only a format state whose runtime type is exactly ExtendedDataGridFormatState
            // matches, because the GetType comparison skips derived types. If none matches, or its
            // group list is null or empty, the state is returned unchanged.
            ExtendedDataGridFormatState gridFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
            if (gridFormatState != null && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(gridFormatState.GroupDescriptions))
            {
                // Dropping a saved ProductionUnitId grouping leaves that grouping to Load and
                // OnApplyFilters, which insert it only when the filter covers more than one
                // production unit. Other saved groupings are kept.
                gridFormatState.GroupDescriptions.Remove("ProductionUnitId");
            }

            return formatState;
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="ProductionUnitColumnRightType"/>.
        /// </summary>
        /// <value>The production unit column right type.</value>
        public RightType ProductionUnitColumnRightType
        {
            get
            {
                // Read from the current navigation context on every access. The production unit
                // column is visible only when that context reports several breeding production
                // units; with a single unit it is hidden.
                if (InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
                {
                    return RightType.Visible;
                }

                return RightType.Invisible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="AdditionalNumberColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get
            {
                // Farm-level preference: one flag for the whole farm decides this column.
                if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="SpecificNoColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo)
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="EntryParityColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType EntryParityColumnRightType
        {
            get
            {
                // Per-unit preference: the column becomes visible as soon as at least one
                // production unit has the flag set. It stays hidden when none does, including when
                // the unit list is empty, since Any then returns false.
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputParityAtEntry))
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="CoveringDateColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType CoveringDateColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputFullSowAtEntry))
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="BreedColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="BirthThirdIdsColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BirthThirdIdsColumnRightType
        {
            get
            {
                // Unlike the columns that return Visible, this one returns Write when enabled, as
                // do the origin third, genealogy and entry nature columns.
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth))
                {
                    return RightType.Invisible;
                }
                else
                {
                    return RightType.Write;
                }
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="OriginThirdIdsColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OriginThirdIdsColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin))
                {
                    return RightType.Invisible;
                }
                else
                {
                    return RightType.Write;
                }
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="AdditionalNoFatherMotherColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoFatherMotherColumnRightType
        {
            get
            {
                // Visible as soon as one production unit inputs genealogy; the result is Write, as
                // with the third-party columns above.
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputGenealogy))
                {
                    return RightType.Invisible;
                }
                else
                {
                    return RightType.Write;
                }
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="DepartureInformationColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType DepartureInformationColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputDepartureInformation))
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="EntryWeightColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType EntryWeightColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight))
                {
                    return RightType.Invisible;
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="EntryNatureColumnRightType"/>.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType EntryNatureColumnRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer)
                {
                    return RightType.Invisible;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="ShowSowCareerSheetPreviewCommand"/>.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // Read-only access to the command registered in the static
            // ShowSowCareerSheetPreviewCommandProperty, whose handler is
            // ShowSowCareerSheetPreviewCommandProperty_Execute.
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }
        #endregion

        /// <summary>
        /// nombre de truies, verrats
        /// </summary>       
        #region Chargement des vues

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="NbSows"/>.
        /// Cette dépendance représente le nombre de truie
        /// </summary>
        public string NbSows
        {
            // Holds display text built by RefreshStatistics from a localized resource format and
            // the sow count, not a bare number.
            get { return GetValue(NbSowsProperty); }
            set { SetValue(NbSowsProperty, value); }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="NbBoars"/>.
        /// Cette dépendance représente le nombre de verrats.
        /// </summary>
        public string NbBoars
        {
            get { return GetValue(NbBoarsProperty); }
            set { SetValue(NbBoarsProperty, value); }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="SowsAvgOfWeights"/>.
        /// Cette dépendance représente la moyenne pondérale des truies.
        /// </summary>
        public string SowsAvgOfWeights
        {
            // Empty when no production unit inputs breeder weight; otherwise a formatted average,
            // or "0" when no sow was weighed.
            get
            {
                return GetValue(SowsAvgOfWeightsProperty);
            }

            set
            {
                SetValue(SowsAvgOfWeightsProperty, value);
            }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="BoarsAvgOfWeights"/>.
        /// Cette dépendance représente la moyenne pondérale des verrats.
        /// </summary>
        public string BoarsAvgOfWeights
        {
            get { return GetValue(BoarsAvgOfWeightsProperty); }
            set { SetValue(BoarsAvgOfWeightsProperty, value); }
        }

        /// <summary>
        /// Obtient la dépendance de la propriété <see cref="AvgOfAges"/>.
        /// Cette dépendance représente l'age moyen des animaux.
        /// </summary>
        public string AvgOfAges
        {
            // Average age at entry in whole days, rounded to 0 decimals. It is an empty string
            // when no counted entry has a birth date.
            get { return GetValue(AvgOfAgesProperty); }
            set { SetValue(AvgOfAgesProperty, value); }
        }

        /// <summary>
        /// Walks the entities once and fills stats in place, so callers pass a new instance. Each
        /// entry counts toward sows or boars by Sex, and any other Sex value is counted in neither.
        /// Ages and weights have their own denominators, so entries without a birth date or a
        /// usable weight don't dilute those averages.
        /// </summary>
        private static void ComputeStatistics(IEnumerable<LogBreedingEntry> logBreedingEntries, LogBreedingEntryStatistic stats)
        {
            int nbSows = 0;
            int nbBoars = 0;
            int nbWeighedSows = 0;
            int nbWeighedBoars = 0;
            int nbValidBirthDate = 0;
            int sumAge = 0;

            decimal sumSowsWeight = 0;
            decimal sumBoarsWeight = 0;

            // Both preference flags are read once from the default BreedingPreferenceContext
            // before the loop, so the whole pass uses one value for each.
            var hasRightToManageBreederWeight = Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight);
            var isInputTransfer = Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputTransfer;
            var nbTransfert = 0;
            foreach (var lbe in logBreedingEntries)
            {
                switch (lbe.Sex)
                {
                    case Sex.Female:
                        nbSows++;
                        break;
                    case Sex.Male:
                        nbBoars++;
                        break;
                }

                if (lbe.BirthDate.HasValue)
                {
                    nbValidBirthDate++;
                    // Age at entry in whole days: TimeSpan.Days drops the fractional part. An
                    // entry date earlier than the birth date gives a negative age, which lowers
                    // the sum.
                    sumAge += (lbe.EntryDate.Subtract(lbe.BirthDate.Value).Days);
                }

                if (hasRightToManageBreederWeight)
                {
                    var currentWeight = lbe.EntryWeight;
                    // Missing, zero and negative weights are skipped, so they don't pull the
                    // average down. Sows weighing 120.4, 130.0 and 0 give 250.4 / 2 = 125.2, not
                    // 250.4 / 3.
                    if (currentWeight.HasValue && currentWeight.Value > decimal.Zero)
                    {
                        switch (lbe.Sex)
                        {
                            case Sex.Female:
                                nbWeighedSows++;
                                sumSowsWeight += lbe.EntryWeight.Value;
                                break;
                            case Sex.Male:
                                nbWeighedBoars++;
                                sumBoarsWeight += lbe.EntryWeight.Value;
                                break;
                        }
                    }
                }

                if (isInputTransfer)
                {
                    // Transfers are counted only when the farm transfer preference is on. With it
                    // off, the count stays 0 even if some entries are transfers.
                    if (lbe.BreedingEntryNature == BreedingEventNature.Transfer)
                    {
                        nbTransfert++;
                    }
                }
            }
            stats.NbSows = nbSows;
            stats.NbBoars = nbBoars;
            // An average is null, not zero, when nothing of that sex was weighed, so
            // RefreshStatistics can show its own placeholder. Weight averages are rounded to one
            // decimal with the HalfAwayFromZero kind.
            stats.SowsAvgOfWeights = (nbWeighedSows != 0) ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.HalfAwayFromZero, sumSowsWeight / nbWeighedSows, 1) : null;
            stats.BoarsAvgOfWeights = (nbWeighedBoars != 0) ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.HalfAwayFromZero, sumBoarsWeight / nbWeighedBoars, 1) : null;
            // The sum is cast to decimal before dividing, so integer division doesn't truncate.
            // Ages of 200, 203 and 205 days give 608 / 3 = 202.67, which rounds to 203 at 0
            // decimals.
            stats.AvgOfAges = (nbValidBirthDate != 0) ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.HalfAwayFromZero, (decimal)sumAge / nbValidBirthDate, 0) : null;
            stats.EntryTransfertNumber = nbTransfert;
        }
        private void RefreshStatistics(LogBreedingEntryStatistic stats)
        {
            // Counts always appear, formatted through localized resource strings with the count as
            // the argument.
            NbSows = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbSows", stats.NbSows);
            NbBoars = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.StatsNbBoars", stats.NbBoars);

            // Weight summaries appear only when at least one production unit inputs breeder
            // weight. A null average is then shown as "0" in current-culture form, while with the
            // preference off both strings are emptied.
            if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight))
            {
                SowsAvgOfWeights = ApplicationResources.Instance.GetString(
                        "//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.StatsSowsAvgOfWeights",
                        stats.SowsAvgOfWeights.HasValue
                            ? stats.SowsAvgOfWeights.Value.ToString(CultureInfo.CurrentCulture)
                            : "0");
                BoarsAvgOfWeights = ApplicationResources.Instance.GetString(
                        "//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.StatsBoarsAvgOfWeights",
                        stats.BoarsAvgOfWeights.HasValue
                            ? stats.BoarsAvgOfWeights.Value.ToString(CultureInfo.CurrentCulture)
                            : "0");
            }
            else
            {
                SowsAvgOfWeights = string.Empty;
                BoarsAvgOfWeights = string.Empty;
            }
            // Age has no preference gate: it is shown whenever some entry had a birth date and is
            // blank otherwise.
            AvgOfAges = stats.AvgOfAges.HasValue ? stats.AvgOfAges.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
        }

        public override FilterLogBreedingEntryModule FilterModule
        {
            // Resolved through InstanceFor on each access. Load, OnApplyFilters and
            // NeedUniqueFieldsData all read or set the filter through this property.
            get { return InstanceFor<FilterLogBreedingEntryModule>(); }
        }

        /// <summary>
        /// Loads this module.
        /// </summary>
        protected override void Load()
        {
            // With a current production unit, the service returns both a filter and entries, using
            // today's date. Without one, nothing is loaded and only a default filter is set,
            // covering the three months up to today.
            if (InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.HasValue)
            {
                Wait.ShowWaitStatus();
                BusinessResult<LogBreedingEntryLoaded> result = ServiceProviderHelper<ILogBreedingEntryService>.Instance.LoadLogBreedingEntryLoaded(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value, DateTime.Today);
                // The returned filter must pass LogBreedingEntryRule before it is used. If the
                // load fails or the filter is rejected, this method sets neither the filter nor
                // the entries and leaves the list untouched.
                if (result.IsSuccess && LogBreedingEntryRule.CheckLogBreedingEntryFilter(result.Value.Filter).IsSuccess)
                {
                    FilterModule.SetDefaultFilter(result.Value.Filter);

                    // Previewed remark values for breeding entries are loaded and merged into the
                    // main result. result.IsSuccess is checked again after the merge, so remark
                    // completion runs only when the merged result reports success.
                    BusinessResult<List<PreviewedRemarkValue>> resPreview = InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding, RemarkSubConceptKind.Entry);
                    result.Merge(resPreview);

                    if (result.IsSuccess)
                    {
                        foreach (LogBreedingEntry lbe in result.Value.Values)
                        {
                            RemarkValuesView.CompleteRemarkValues(lbe.RemarkValues, resPreview.Value);
                        }
                    }

                    // Selecting the first row gives the current-item-based command a target right
                    // after loading. An empty list has nothing to select.
                    CurrentEntities.LoadFrom(result.Value.Values);
                    if (CurrentEntities.Count > 0)
                    {
                        CurrentItems.MoveCurrentToFirst();
                    }

                    // Any existing ProductionUnitId grouping is removed first, so the insert below
                    // can't add it twice. Grouping then goes back at position 0 only when the
                    // filter names more than one production unit: two units give grouped rows, one
                    // unit gives a flat list.
                    System.ComponentModel.GroupDescription groupDescription = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as System.Windows.Data.PropertyGroupDescription).PropertyName == "ProductionUnitId");
                    if (groupDescription != null)
                    {
                        CurrentItems.GroupDescriptions.Remove(groupDescription);
                    }

                    if (result.Value.Filter.ProductionUnitIds.Count > 1)
                    {
                        CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                    }
                }
            }
            else
            {
                // No production unit in the navigation context: the filter screen gets a
                // three-month window ending today, and no entries are loaded here.
                FilterModule.SetDefaultFilter(new FilterLogBreedingEntry()
                {
                    DateTo = DateTime.Today,
                    DateFrom = DateTime.Today.AddMonths(-3)
                });
            }
        }

        /// <summary>
        /// Call when OnClearFilters method is called.
        /// </summary>
        protected override void OnClearFilters()
        {
            // Clearing empties the list and resets the summary from an empty statistics object.
            // Counts become 0 and the age string blank, and the weight strings show "0" or are
            // blank depending on the weight preference.
            Wait.ShowWaitStatus();
            CurrentEntities.LoadFrom(new List<LogBreedingEntry>());

            // raz statistic
            RefreshStatistics(new LogBreedingEntryStatistic());
        }

        /// <summary>
        /// Called when OnApplyFilters method is called.
        /// </summary>
        /// <param name="filterEntity">Filter to apply.</param>
        protected override void OnApplyFilters(FilterLogBreedingEntry filterEntity)
        {
            // Same flow as Load, but with the caller's filter instead of a service-supplied one. A
            // null filter is rejected before anything is shown or loaded.
            if (filterEntity == null)
            {
                throw new ArgumentNullException("filterEntity");
            }

            Wait.ShowWaitStatus();
            BusinessResult<List<LogBreedingEntry>> result = ServiceProviderHelper<ILogBreedingEntryService>.Instance.LoadLogBreedingEntries(filterEntity);
            // CheckBusinessResult decides whether to go on. Only when it accepts the result do
            // remark completion, list loading, first-row selection and grouping follow, in the
            // same order as in Load.
            if (CheckBusinessResult(result))
            {
                BusinessResult<List<PreviewedRemarkValue>> resPreview = InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding, RemarkSubConceptKind.Entry);
                result.Merge(resPreview);

                if (result.IsSuccess)
                {
                    foreach (LogBreedingEntry lbe in result.Value)
                    {
                        RemarkValuesView.CompleteRemarkValues(lbe.RemarkValues, resPreview.Value);
                    }
                }

                CurrentEntities.LoadFrom(result.Value);
                if (CurrentEntities.Count > 0)
                {
                    CurrentItems.MoveCurrentToFirst();
                }

                System.ComponentModel.GroupDescription groupDescription = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as System.Windows.Data.PropertyGroupDescription).PropertyName == "ProductionUnitId");
                if (groupDescription != null)
                {
                    CurrentItems.GroupDescriptions.Remove(groupDescription);
                }

                // Grouping follows the filter passed in, whereas Load uses the filter the service
                // returned.
                if (filterEntity.ProductionUnitIds.Count > 1)
                {
                    CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                }
            }
        }

        #endregion

        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingEntryModule> e)
        {
            // The preview runs only when all of these hold: the life-history report function has
            // RightType Write, the list has items, a row is current, and that row is female.
            // Otherwise the command does nothing.
            Lanlavik.Rights.Function function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard");
            if (function.RightType == RightType.Write
                && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems)
                && (e.EntityView.CurrentItems.CurrentItem != null)
                && (e.EntityView.CurrentItems.CurrentItem.Sex == Sex.Female))
            {
                // The report receives a list holding just the current row's BreederId, and its
                // result goes through the module's CheckBusinessResult.
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.LifeHistoryOfSow, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.BreederId }));
            }
        }

        /// <summary>
        /// Method called when fields data are required.
        /// </summary>
        /// <param name="e">Summarized all required fields datas.</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Statistics are computed once from the filtered rows before the field loop, so every
            // field uses the same figures. Fields whose names the switch doesn't handle keep
            // whatever value they already had.
            var poContext = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
            // Localized separator placed between the values of one criterion in the detail lines.
            string listSeparator = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            LogBreedingEntryStatistic stats = new LogBreedingEntryStatistic();
            ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);

            foreach (var fieldData in e.FieldsData)
            {
                string fieldName = fieldData.Field.Name;
                switch (fieldName)
                {
                    // Nom de l'exploitant / du site courant
                    case "UF_FARMNAME":
                        // Without a farm in the context this field is left unchanged.
                        if (poContext.FarmId.HasValue)
                        {
                            string farmName;
                            BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>().LoadFarm(poContext, poContext.FarmId.Value);
                            CheckBusinessResult(farmResult);
                            // A failed or empty farm load falls back to the farm id in "D" GUID
                            // form, so the header still shows an identifier.
                            if (!farmResult.IsSuccess || farmResult.Value == null)
                            {
                                farmName = poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                farmName = farmResult.Value.Name;
                            }

                            // si tout les sites sont sélectionné on cache leurs cote rule
                            if (Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.ProductionUnitIds))
                            {
                                fieldData.Value = farmName;
                            }
                            else
                            {
                                // A non-empty production unit list means specific sites were
                                // chosen. Each unit is loaded for its site number, falling back to
                                // its id, and ReportRule combines the numbers with the farm name
                                // using "," as separator.
                                List<string> siteNumbers = new List<string>();
                                foreach (Guid productionUnitId in FilterModule.CurrentEntity.ProductionUnitIds)
                                {
                                    BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>().LoadProductionUnit(poContext, productionUnitId);
                                    CheckBusinessResult(productionUnitResult);

                                    siteNumbers.Add(productionUnitResult.IsSuccess && productionUnitResult.Value != null ? productionUnitResult.Value.SiteNumber : productionUnitId.ToString("D", CultureInfo.CurrentCulture));
                                }

                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
                            }
                        }

                        break;
                    case "UF_TITLE":
                        // The localized form title is upper-cased with the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1": // Affichage de la période
                        // Three period wordings: both bounds, start only, or end only, each date
                        // in the culture's short date form. With no bound the line is empty.
                        if (FilterModule.CurrentEntity.DateFrom != null)
                        {
                            if (FilterModule.CurrentEntity.DateTo != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodFromTo", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodFrom", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else if (FilterModule.CurrentEntity.DateTo != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterPeriodTo", FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        }
                        else
                        {
                            fieldData.Value = string.Empty;
                        }

                        break;
                    case "UF_DETAIL_LINE2": // affichage des autres critères
                        // The line starts empty and each criterion with a value is appended to it.
                        // The first clause uses the FilterListFirstElement format and later ones
                        // FilterListNextElement, chosen by whether the line is still empty at that
                        // point.
                        fieldData.Value = string.Empty;

                        // sexes
                        if (!Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.Sex))
                        {
                            string sexes = string.Empty;
                            foreach (Sex sex in FilterModule.CurrentEntity.Sex)
                            {
                                // Each value is prefixed with the separator, and the leading one
                                // is cut off by Substring(listSeparator.Length). With separator S
                                // and sexes a and b, the loop builds SaSb and the clause shows
                                // aSb.
                                sexes += listSeparator + Lanlavik.Data.EnumHelper.GetResourceString(sex);
                            }

                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.Sex"), sexes.Substring(listSeparator.Length));
                        }

                        // races
                        if (!Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.BreedIds))
                        {
                            string breedIds = string.Empty;
                            foreach (Guid breedId in FilterModule.CurrentEntity.BreedIds)
                            {
                                BusinessResult<Breed> breedResult = InstanceFor<BreedDataProvider>().LoadBreed(breedId);
                                CheckBusinessResult(breedResult);

                                // Breeds are shown by code, falling back to the breed id when the
                                // load fails or returns nothing.
                                breedIds += listSeparator + (breedResult.IsSuccess && breedResult.Value != null ? breedResult.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.Breed"), breedIds.Substring(listSeparator.Length));
                        }

                        // fournisseurs de naissance
                        if (!Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.BirthThirdIds))
                        {
                            string birthIds = string.Empty;
                            foreach (Guid thirdId in FilterModule.CurrentEntity.BirthThirdIds)
                            {
                                // Birth suppliers are loaded for the context farm and shown by
                                // name, falling back to their id.
                                BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>().LoadThird(poContext.FarmId.Value, thirdId);
                                CheckBusinessResult(thirdResult);

                                birthIds += listSeparator + (thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.BirthThird"), birthIds.Substring(listSeparator.Length));
                        }

                        // fournisseurs d'origine
                        if (!Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.OriginThirdIds))
                        {
                            string originIds = string.Empty;
                            foreach (Guid thirdId in FilterModule.CurrentEntity.OriginThirdIds)
                            {
                                BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>().LoadThird(poContext.FarmId.Value, thirdId);
                                CheckBusinessResult(thirdResult);

                                originIds += listSeparator + (thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.OriginThird"), originIds.Substring(listSeparator.Length));
                        }

                        // Groupes de truies
                        if (!Lanlavik.Data.EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.SowsGroupIds))
                        {
                            string sowsGroupIds = string.Empty;
                            foreach (Guid sowsGroupId in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // GetValueOrDefault passes Guid.Empty when the context has no
                                // production unit. A group that doesn't load is shown by its id.
                                BusinessResult<SowsGroup> sowsGroupResult = InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
                                CheckBusinessResult(sowsGroupResult);

                                sowsGroupIds += listSeparator + (sowsGroupResult.IsSuccess && sowsGroupResult.Value != null ? sowsGroupResult.Value.Name : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.Group"), sowsGroupIds.Substring(listSeparator.Length));
                        }

                        // Number de facture
                        if (!string.IsNullOrEmpty(FilterModule.CurrentEntity.InvoiceNumber))
                        {
                            // Invoice and voucher numbers are text criteria, appended as entered
                            // with no lookup.
                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.InvoiceNumber"), FilterModule.CurrentEntity.InvoiceNumber);
                        }

                        // Bon de livraison
                        if (!string.IsNullOrEmpty(FilterModule.CurrentEntity.VoucherNumber))
                        {
                            string stringFormat = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(stringFormat, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.VoucherNumber"), FilterModule.CurrentEntity.VoucherNumber);
                        }

                        break;
                    case "UF_DETAIL_LINE3": // nb de femelles /male
                        // The total is the filtered row count, next to the sow and boar counts
                        // from the same statistics. When the farm transfer preference is on, the
                        // transfer count is appended after three spaces.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.ReportStat", CurrentItems.FilteredCount, stats.NbSows, stats.NbBoars);
                        if (BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer)
                        {
                            fieldData.Value += "   " + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.ReportStatTransfer", stats.EntryTransfertNumber);
                        }

                        break;
                    case "UF_DETAIL_LINE4": // pds
                        if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight))
                        {
                            // Here the nullable averages go straight into the resource format,
                            // whereas RefreshStatistics puts "0" in place of a missing one. The
                            // two weight texts are separated by three spaces.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.StatsSowsAvgOfWeights", stats.SowsAvgOfWeights);

                            fieldData.Value += "   " + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.StatsBoarsAvgOfWeights", stats.BoarsAvgOfWeights);
                        }

                        break;

                    case "UF_APPNAME":
                        // Footer built from the localized application name and the running
                        // application's Millesime.
                        fieldData.Value = ApplicationResources.Instance.GetString(
                            "//Application.Main.ReportFooter",
                            ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"),
                            Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// Cette classe permet de stocker les statistiques de mouvements
        /// </summary>
        private class LogBreedingEntryStatistic
        {
            /// <summary>
            /// Carries figures from ComputeStatistics to RefreshStatistics and the report fields. A
            /// new instance has zero counts and null averages and transfer count, and
            /// OnClearFilters relies on that to reset the summary.
            /// </summary>
            public int NbSows
            {
                get;
                set;
            }

            public int NbBoars
            {
                get;
                set;
            }

            public decimal? SowsAvgOfWeights
            {
                get;
                set;
            }

            public decimal? BoarsAvgOfWeights
            {
                get;
                set;
            }

            public decimal? AvgOfAges
            {
                get;
                set;
            }

            /// <summary>
            /// Nullable, but ComputeStatistics always sets it, even to 0. It is null only on an
            /// instance that was never computed.
            /// </summary>
            public int? EntryTransfertNumber
            {
                get;
                set;
            }
        }
    }
}
