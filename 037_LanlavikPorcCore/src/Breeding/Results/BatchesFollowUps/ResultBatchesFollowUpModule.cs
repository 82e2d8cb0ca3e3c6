/*
 * Shows a breeding follow-up of batch results for one production unit. OnInitialized builds a
 * default filter from the navigation context, connects the view manager, report manager and filter
 * module, and the filter's apply, clear and refresh events all lead to LoadData. LoadData copies
 * the filter, gets criteria from the follow-up service, computes graph axis scales and target
 * series, and replaces CurrentEntity. When the follow-up view instance initializes, running
 * weaning totals are written onto the rows. Type-wide static handlers route filter and view events
 * to the owning module, and flipped boolean properties tell the preference-based properties to
 * recompute.
 */
using Lanlavik.Windows;
using Lanlavik.Porc.Common.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Windows.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Visifire.Charts;
using static Lanlavik.Math;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// The item type is UIBatchesFollowUp. The filter lives in a separate
    /// FilterBatchesFollowUpModule, which is reached through FilterModule and tied to this module
    /// by FilterModule.Initialize(this).
    /// </summary>
    public class ResultBatchesFollowUpModule : POItemModule<UIBatchesFollowUp, ResultBatchesFollowUp.UIBatchesFollowUpView>
    {
        #region IsGrid property

        /// <summary>
        /// Is Grid property
        /// </summary>
        public static readonly new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool> IsGridProperty =
           new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool>("IsGrid");

        /// <summary>
        ///  Gets or sets boolean value that indicates whether grid is shown.
        /// </summary>
        public bool IsGrid { get { return GetValue(IsGridProperty); } set { SetValue(IsGridProperty, value); } }

        #endregion IsGrid property

        #region Commands

        /// <summary>
        /// SaveToExcelCommand Property.
        /// Access with SaveToExcelCommand
        /// </summary>
        public static readonly new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewCommandProperty<ResultBatchesFollowUpModule> SaveToExcelCommandProperty = new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewCommandProperty<ResultBatchesFollowUpModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        /// <summary>
        /// Command to save as Excel file
        /// </summary>
        [DependOn("IsGrid")]
        public ViewCommand SaveToExcelCommand
        {
            // The CanExecute check reads IsGrid, which is why this command declares a DependOn on
            // it. The command's state is also refreshed by RefreshReportingContextualRibbon after
            // each load.
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        /// <summary>
        /// Delegates to the virtual OnSaveToExcelCanExecute, so a derived module can change the
        /// rule without replacing the static command property.
        /// </summary>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBatchesFollowUpModule> e)
        {
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchesFollowUpModule> e)
        {
            // The export itself runs in the form behind the ResultBatchesFollowUpFormProxy
            // singleton, not in this module.
            UIFormProxy<ResultBatchesFollowUpFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// The checks are ordered so that each null test guards the next dereference. The result is
        /// true only with a current item, the grid display, a loaded BatchesFollowUp and a criteria
        /// list that is not null or empty.
        /// </summary>
        public virtual bool OnSaveToExcelCanExecute()
        {
            return CurrentItem != null && IsGrid && CurrentItem.BatchesFollowUp != null &&
                !CurrentItem.BatchesFollowUp.BatchResultCriteria.IsNullOrEmpty();
        }

        /// <summary>
        /// ShowResultCommand Property.
        /// Access with ShowResultCommand
        /// </summary>
        public static readonly new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewCommandProperty<ResultBatchesFollowUpModule> ShowResultCommandProperty =
            new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewCommandProperty<ResultBatchesFollowUpModule>("ShowResultCommand",
                ShowResultCommandProperty_Execute, ShowResultCommandProperty_CanExecute);

        /// <summary>
        /// Command to show the result details of the current Batch Result in a window
        /// </summary>
        [DependOn("CurrentItem.BatchesFollowUp.BatchResultCriteria.CurrentPosition")]
        public ViewCommand ShowResultCommand { get { return GetValue(ShowResultCommandProperty); } }

        private static void ShowResultCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBatchesFollowUpModule> e)
        {
            // Needs a selected criterion row and write rights on the batch result ribbon function.
            // CurrentItem and its BatchesFollowUp are read directly here, so they must already be
            // set whenever the command is evaluated.
            e.CanExecute = e.EntityView.CurrentItem.BatchesFollowUp.BatchResultCriteria.CurrentItem != null &&
                FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultBatchResult").RightType == RightType.Write;
        }
        private static void ShowResultCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchesFollowUpModule> e)
        {
            // Repeats the selection test because Execute can be reached without a fresh CanExecute
            // evaluation. With no selected row, nothing is opened.
            if (e.EntityView.CurrentItem.BatchesFollowUp.BatchResultCriteria.CurrentItem != null)
                e.EntityView.ShowBatchResultForm(e.EntityView.CurrentItem.BatchesFollowUp.BatchResultCriteria.CurrentItem);
        }

        /// <summary>
        /// Called with the GroupId of a graph point. It only proceeds when the criteria list also
        /// has a current row. It then opens the row whose GroupId matches, not necessarily the
        /// selected row.
        /// </summary>
        internal void ShowResultGraphCommand(int groupId)
        {
            if (CurrentItem.BatchesFollowUp.BatchResultCriteria.CurrentItem != null)
            {
                // With rows for groups 1 to 5 and groupId 3, this picks the row with GroupId 3. If
                // no row matches, it gives null, and ShowBatchResultForm then opens no form.
                BatchResultCriterionView batchResultCriterionView = CurrentItem.BatchesFollowUp.BatchResultCriteria.FirstOrDefault(item => item.GroupId == groupId);
                ShowBatchResultForm(batchResultCriterionView);
            }
        }

        /// <summary>
        /// Checks write rights again, because ShowResultGraphCommand reaches this method without a
        /// command CanExecute. It then resolves a production unit, builds a FilterBatchResult from
        /// the row, and opens the batch result form with that filter.
        /// </summary>
        private void ShowBatchResultForm(BatchResultCriterionView batchResultCriterionView)
        {
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultBatchResult").RightType == RightType.Write)
            {
                // The unit chosen in the filter is used first. The current navigation context is
                // the fallback. When neither gives a unit, nothing happens.
                Guid? productionUnitId = FilterModule.CurrentItem.ProductionUnitId;
                if (productionUnitId == null)
                    productionUnitId = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
                if (productionUnitId != null)
                {
                    // The wait status is raised before the filter is built, even on the path where
                    // a null row leads to no form being shown.
                    Wait.ShowWaitStatus();
                    FilterBatchResult filterBatchResult = null;

                    if (batchResultCriterionView != null)
                    {
                        // How the batch result form locates the row depends on the unit's batch
                        // management mode. A managed mode identifies the row by BatchId and clears
                        // the dates. In None mode the row is a period, so it is identified by its
                        // StartDate and EndDate instead.
                        if (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
                        {
                            filterBatchResult = new FilterBatchResult
                            {
                                ProductionUnitId = (Guid)productionUnitId,
                                BatchId = batchResultCriterionView.BatchId,
                                StartDate = null,
                                EndDate = null
                            };

                        }
                        else
                        {
                            // For example, in None mode a period row from 1 to 28 of a month
                            // becomes a filter with BatchId null and that date range.
                            filterBatchResult = new FilterBatchResult
                            {
                                ProductionUnitId = (Guid)productionUnitId,
                                BatchId = null,
                                StartDate = batchResultCriterionView.StartDate,
                                EndDate = batchResultCriterionView.EndDate
                            };
                        }
                        // The form proxy receives the fully built filter. This module keeps no
                        // reference to the opened form.
                        UIFormProxy<Results.BatchResults.ResultBatchResultFormProxy>.Instance.Show(filterBatchResult);
                    }
                }
            }
        }

        #endregion Commands

        #region Context
        /// <summary>
        /// Event raised when the breeding preference context is modified.
        /// </summary>       
        public static readonly ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool> BreedingPreferenceContextChangedProperty =
           new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Event raised when the breeding preference context is modified.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // The value itself means nothing. Only its flips matter, because several properties
            // declare DependOn("BreedingPreferenceContextChanged") and recompute when it changes.
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// The breeding preference context property.
        /// </summary>
        private static readonly UIContextValueProperty<ItemOfEntity<UIBatchesFollowUp>, ResultBatchesFollowUpModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
            new UIContextValueProperty<ItemOfEntity<UIBatchesFollowUp>, ResultBatchesFollowUpModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Gets the breeding preference context used by module.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            // Read by every preference-based property below. It is set in the constructor, so it
            // has a value before OnInitialized runs.
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // The flag is flipped on every assignment, even when the same context is assigned
                // again. This forces dependent properties such as PreferenceBatchesManagement and
                // the RightType properties to refresh.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Event raised when the current production unit changed.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool> ProductionUnitChangedProperty =
            new ViewBase<ItemOfEntity<UIBatchesFollowUp>>.ViewValueProperty<ResultBatchesFollowUpModule, bool>("ProductionUnitChanged");

        /// <summary>
        /// Event raised when the current production unit changed.
        /// </summary>
        public bool ProductionUnitChanged
        {
            // Flipped by ProductionUnitChangedProperty_Changed after the filter's unit has
            // changed. Like BreedingPreferenceContextChanged, only the change counts and not the
            // value.
            get { return GetValue(ProductionUnitChangedProperty); }

            // Assigning through SetValue, rather than a plain field, is what lets properties that
            // declare DependOn("ProductionUnitChanged") see the flip.
            set { SetValue(ProductionUnitChangedProperty, value); }
        }

        /// <summary>
        /// Boolean value indicates that the Batch Management of current Production unit changed
        /// </summary>
        public bool PreferenceBatchesManagementChanged { get; set; }

        /// <summary>
        /// Gets a breeding <see cref="PreferenceBatchesManagement"/> for the current production unit.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Looks up the unit currently in the filter, so the result follows the filter and not
            // the navigation context.
            get
            {
                // The key is the filter's ProductionUnitId. Changing the unit therefore gives a
                // different preference object on the next read.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.ContainsKey(FilterModule.CurrentItem.ProductionUnitId))
                    return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements[FilterModule.CurrentItem.ProductionUnitId];
                // A unit with no stored entry gets a new default instance rather than a
                // missing-key exception. Callers can read BatchesManagementMode without a null
                // test on this path.
                return new PreferenceBatchesManagement();
            }
        }

        /// <summary>
        /// Gets a breeding <see cref="PreferenceTargetAlert"/> for the current production unit.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceTargetAlert PreferenceTargetAlert
        {
            get
            {
                // Same lookup as PreferenceBatchesManagement, over the target alert dictionary. It
                // feeds the weaning and farrowing targets used in LoadData and in the cumulative
                // totals.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceTargetAlerts.ContainsKey(FilterModule.CurrentItem.ProductionUnitId))
                    return BreedingPreferenceContext.BreedingPreference.PreferenceTargetAlerts[FilterModule.CurrentItem.ProductionUnitId];
                // With no entry for the unit, the defaults apply. A default instance's targets are
                // whatever PreferenceTargetAlert initializes them to, and a null target is treated
                // as 0 by its readers here.
                return new PreferenceTargetAlert();
            }
        }

        /// <summary>
        /// Gets a list of <see cref="PreferenceInputProductionUnit"/> for the current production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Feeds the six RightType properties that show or hide the optional birth input
                // columns.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.ContainsKey(FilterModule.CurrentItem.ProductionUnitId))
                    return BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits[FilterModule.CurrentItem.ProductionUnitId];
                // A unit without stored input preferences gets a default instance, so those
                // RightType properties still have flags to read.
                return new PreferenceInputProductionUnit();
            }
        }

        /// <summary>
        /// Registered once per type. Whenever the UI context reports a change, each module reloads
        /// the default breeding preference context through the property setter, which also raises
        /// the toggle notification. The view and filter handlers are registered once per type too,
        /// and run on the module that holds the view or that the filter module was initialized for.
        /// </summary>
        static ResultBatchesFollowUpModule()
        {
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;

            // Initialized fires for the BatchesFollowUpView instance of any module. The handler
            // filters it down to modules of this type.
            BatchesFollowUpView.BatchesFollowUpViewInstance.Initialized += OnBatchesFollowUpViewInstance_Initialized;

            // Changing is used here because it still carries both the old and the proposed unit
            // id. ProductionUnitIdProperty_Changing compares their management modes.
            FilterBatchesFollowUpView.ProductionUnitIdProperty.Changing += OnProductionUnitIdProperty_Changing;
            // This handler must run after the Changing handler for the same unit switch. It reads
            // the PreferenceBatchesManagementChanged flag that the Changing handler computed.
            FilterBatchesFollowUpModule.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
            // Reacts when the filter's last-batch option changes. It can put a default batch count
            // into the filter view.
            FilterBatchesFollowUpView.IsLastBatchSelectedProperty.Changed += OnIsLastBatchSelectedProperty_Changed;
        }

        private static void OnBatchesFollowUpViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BatchesFollowUp, BatchesFollowUpView> e)
        {
            // The as-cast ignores views whose module is another type, because the subscription is
            // shared by every instance of that view type.
            var module = e.EntityView.Module as ResultBatchesFollowUpModule;
            if (module != null)
            {
                module.BatchesFollowUpViewInstance_Initialized(sender, e);
            }
        }

        private static void OnProductionUnitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView, Guid> e)
        {
            // The event is raised on the filter view; the module its filter module was initialized
            // for reacts.
            var filterModule = e.EntityView.Module as FilterBatchesFollowUpModule;
            // A null filter module, or an owner of another type, ends the dispatch without error.
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultBatchesFollowUpModule;
            if (module != null)
            {
                module.ProductionUnitIdProperty_Changing(sender, e);
            }
        }

        private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterBatchesFollowUp>, POFilterBreedingNavigationModule<FilterBatchesFollowUp, FilterBatchesFollowUpView, NavigationManager>, bool> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultBatchesFollowUpModule;
            if (module != null)
            {
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        private static void OnIsLastBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView, bool?> e)
        {
            // Same routing as OnProductionUnitIdProperty_Changing: from the filter view, to its
            // filter module, to the owning result module.
            var filterModule = e.EntityView.Module as FilterBatchesFollowUpModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultBatchesFollowUpModule;
            if (module != null)
            {
                module.IsLastBatchSelectedProperty_Changed(sender, e);
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBatchesFollowUp>, ResultBatchesFollowUpModule, BreedingPreferenceContext> e)
        {
            // Assigning through the public setter, rather than SetValue alone, also flips
            // BreedingPreferenceContextChanged for this module.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        #endregion Context

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultBatchesFollowUpModule"/> class.
        /// </summary>
        public ResultBatchesFollowUpModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // A refresh reloads with the filter module's current values and then reapplies the
            // filters.
            Manager.RefreshExecuted += Manager_RefreshExecuted;
            // The context must be set before any preference-based property is read. Those getters
            // dereference BreedingPreferenceContext.BreedingPreference directly.
            BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Acts only when the option becomes true. False or null leaves BatchesNumber alone. The
        /// count comes first from the saved default filter, otherwise from the unit's batch
        /// schedule in a managed mode, and stays 0 in None mode.
        /// </summary>
        private void IsLastBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView, bool?> e)
        {
            // If we change the is last batch selected field, we put the batches number to 0
            if (e.CurrentValue.GetValueOrDefault())
            {
                // Resets first, so each branch below starts from 0. None mode, or a managed mode
                // with no saved count, ends with this 0 unless the schedule gives a number.
                e.EntityView.BatchesNumber = 0;
                if (DefaultFilterEntity.BatchesNumber != null)
                { 
                    // For example, a saved default of 6 puts 6 in the filter view. Note that 0 is
                    // not null, so a saved 0 is also copied.
                    e.EntityView.BatchesNumber = DefaultFilterEntity.BatchesNumber;
                }
                else
                {
                    if (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
                    {
                        // The schedule is looked up for the current user specification and the
                        // unit shown in the filter view.
                        var businessResult = InstanceFor(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId);
                        // A schedule GroupNumber of 7 gives 7. A null GroupNumber gives 0.
                        e.EntityView.BatchesNumber = (int)(businessResult.Value.GroupNumber != null ? businessResult.Value.GroupNumber : 0);
                    }
                }
            }
        }

        private void ProductionUnitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView, Guid> e)
        {
            // The batch management preferences of the old and the new production unit are compared. A
            // unit without stored preferences gets a default object, as in PreferenceBatchesManagement.
            var preferenceBatchesManagement = BreedingPreferenceContext.GetPreferenceBatchesManagement(e.CurrentValue) ?? new PreferenceBatchesManagement();
            var newPreferenceBatchesManagement = BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProposedValue) ?? new PreferenceBatchesManagement();
            // True only when the switch crosses the None boundary in either direction. For
            // example, a switch from None to ManagedByAI gives true. A switch from ManagedByAI to
            // CompleteBatchManagement gives false, because both are managed modes.
            PreferenceBatchesManagementChanged = ((preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None &&
                                                  newPreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None) ||
                                                    (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None &&
                                                  newPreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None));
        }

        /// <summary>
        /// Runs after the filter has taken the new unit. It reinitializes filter fields that make
        /// sense only for the new unit's management mode.
        /// </summary>
        private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterBatchesFollowUp>, POFilterBreedingNavigationModule<FilterBatchesFollowUp, FilterBatchesFollowUpView, NavigationManager>, bool> e)
        {
            // The flip comes first so that PreferenceBatchesManagement, read on the next line,
            // rereads the preferences for the new unit.
            ProductionUnitChanged = !ProductionUnitChanged;

            if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
            {
                // Asks for the last covering of the unit up to today.
                var businessResult = ServiceProviderHelper<IBatchesFollowUpService>.Instance.GetLastCovering(e.EntityView.CurrentItem.ProductionUnitId, DateTime.Today);
                // Edit mode starts before the assignments, whether or not the service call
                // succeeded. The covering group number is set even when the date lookup fails.
                e.EntityView.CurrentItem.BeginEdit();
                if (businessResult.IsSuccess)
                {
                    var lastCoveringDate = businessResult.Value;
                    e.EntityView.CurrentItem.LastCoveringDate = lastCoveringDate;
                }
                // A saved default of 4 gives 4. A default that is null or 0 falls back to
                // Common.Constants.CoveringGroupNumber.
                e.EntityView.CurrentItem.CoveringGroupNumber = DefaultFilterEntity.CoveringGroupNumber != null && DefaultFilterEntity.CoveringGroupNumber > 0 ? DefaultFilterEntity.CoveringGroupNumber : Common.Constants.CoveringGroupNumber;
            }
            else
            {
                // When the mode stays on the same side of the None boundary, the user's current
                // filter choices are kept unchanged.
                if (PreferenceBatchesManagementChanged)
                {
                    // This block only runs when the saved default has none of the three selection
                    // kinds. A saved selection kind is left for the filter defaults to restore.
                    if (!DefaultFilterEntity.IsLastBatchSelected && !DefaultFilterEntity.IsBatchSelected && !DefaultFilterEntity.IsWeanedSelected)
                    {
                        // The schedule is loaded before entering edit mode. Its GroupNumber is the
                        // fallback batch count.
                        var scheduleProductionUnit = InstanceFor(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.CurrentItem.ProductionUnitId);
                        e.EntityView.CurrentItem.BeginEdit();
                        e.EntityView.CurrentItem.IsLastBatchSelected = true;
                        // Covering is the event used when no default event was saved.
                        e.EntityView.CurrentItem.BatchesEvent = DefaultFilterEntity.BatchesEvent != null ? DefaultFilterEntity.BatchesEvent : BatchesFollowUpEvent.Covering;
                        // A default BatchesNumber of 0 or null falls back to the schedule. For
                        // example, a schedule GroupNumber of 5 gives 5, and a null GroupNumber
                        // gives 0.
                        e.EntityView.CurrentItem.BatchesNumber = DefaultFilterEntity.BatchesNumber != null && DefaultFilterEntity.BatchesNumber > 0 ? DefaultFilterEntity.BatchesNumber : (int)(scheduleProductionUnit.Value.GroupNumber != null ? scheduleProductionUnit.Value.GroupNumber : 0);
                    }
                }
            }
        }

        /// <summary>
        /// Writes running weaned totals, running targets and their gap onto each row, then stores
        /// the final figures on the module. The rows come from CurrentItem, so this must run once
        /// the item being shown is in place.
        /// </summary>
        private void BatchesFollowUpViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BatchesFollowUp, BatchesFollowUpView> e)
        {
            // result calc
            int? cumulativeGap = 0;
            // The running values start at 0, not null. When no row qualifies, the module totals
            // therefore end at 0 rather than null.
            int? cumulativeTarget = 0;
            int? cumulatedWeaned = 0;
            // The per-row target comes from the unit's preferences, and a null target counts as 0.
            int weanedTarget = PreferenceTargetAlert.BatchWeanedPigletsNumberTarget.GetValueOrDefault();

            foreach (var item in CurrentItem.BatchesFollowUp.BatchResultCriteria)
            {
                // Rows without WeaningWeanedByNumber or TotalWeanedByNumber add nothing and keep
                // their previous cumulative values. The running totals carry across them.
                if (item.WeaningWeanedByNumber != null && item.TotalWeanedByNumber != null)
                {
                    // With a target of 100 and rows weaning 90 then 120, the weaned totals run 90
                    // then 210. The targets run 100 then 200, and the gaps run -10 then 10.
                    cumulatedWeaned = cumulatedWeaned.GetValueOrDefault() + item.TotalWeanedByNumber.Value;
                    cumulativeTarget = cumulativeTarget.GetValueOrDefault() + weanedTarget;
                    cumulativeGap = cumulatedWeaned - cumulativeTarget;

                    // A running total that is still 0 is shown as empty rather than 0. For
                    // example, a first row weaning 0 has null cumulative weaned.
                    item.WeanedCumulative = cumulatedWeaned != null && cumulatedWeaned > 0 ? cumulatedWeaned : (int?)null;
                    // With a target of 0, every row's cumulative target stays 0 and is shown as
                    // null. The gap line below then becomes null as well.
                    item.TargetCumulative = cumulativeTarget != null && cumulativeTarget > 0 ? cumulativeTarget : (int?)null;
                    // The gap is shown only when both cumulative values are shown, so a negative
                    // gap appears only beside positive totals.
                    item.GapCumulative = item.WeanedCumulative != null && item.TargetCumulative != null ? cumulativeGap : (int?)null;
                    // Counted rows are cleared first. A skipped row keeps whatever IsLastView
                    // value it already had.
                    item.IsLastView = false;
                }
            }

            // The last row in the list is marked even if it was skipped in the totals.
            var lastBatchResultCriterionView = CurrentItem.BatchesFollowUp.BatchResultCriteria.LastOrDefault();
            if (lastBatchResultCriterionView != null)
                lastBatchResultCriterionView.IsLastView = true;

            // Unlike the row values, the module values are not changed to null when they are 0.
            TargetCumulative = cumulativeTarget;
            WeanedCumulative = cumulatedWeaned;
            GapCumulative = cumulativeGap;
        }

        /// <summary>
        /// The base initialization comes first. The default filter is then built and handed to the
        /// filter module, view and report callbacks are registered, and the filter module is
        /// initialized before its events are subscribed.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            //Default filter
            var navigationContext = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext;
            DefaultFilterEntity = new FilterBatchesFollowUp();
            // Uses .Value, so the navigation context must already have a production unit.
            // Nullable<Guid>.Value throws InvalidOperationException when it is empty.
            DefaultFilterEntity.ProductionUnitId = navigationContext.ProductionUnitId.Value;
            // The filter module gets the same object that GetFilterFromView later updates and that
            // the unit-change handlers read as saved defaults.
            FilterModule.SetDefaultFilter(DefaultFilterEntity);

            // GetViewValues receives the dictionary built from the live filter. SetViewValues
            // hands a stored dictionary back, which updates the defaults and reloads the data.
            ViewManager.GetViewValues = SendFilterToView;
            ViewManager.SetViewValues = GetFilterFromView;
            ViewManager.ChangedView += ViewManager_ChangedView;
            // Every applied format state is forced to the grid display mode before use.
            ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            // The report manager is resolved once here. Until this line, ReportManager is null,
            // which is why RefreshReportingContextualRibbon checks for it.
            ReportManager = InstanceFor(ReportManager.Description);
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.GetChartDataField = GetChartDataField;
            // All four report commands share a single enablement rule, OnReportCommandCanExecute.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            //Filter management
            FilterModule.Initialize(this);
            // The handlers are attached after Initialize, so they see filter events for the owner
            // set there.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;
        }

        /// <summary>
        /// Holds the user's saved filter choices for the current view. These are applied as
        /// fallbacks when the unit or the last-batch option changes.
        /// </summary>
        protected FilterBatchesFollowUp DefaultFilterEntity { get; set; }

        /// <summary>
        /// Serializes the live filter into string pairs keyed by filter property name.
        /// GetFilterFromView reads the same keys back.
        /// </summary>
        private Dictionary<string, string> SendFilterToView()
        {
            var data = new Dictionary<string, string>();
            data.Add(FilterBatchesFollowUpView.IsLastBatchSelectedProperty.Name,
                    FilterModule.CurrentItem.UpdatingEntity.IsLastBatchSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterBatchesFollowUpView.IsBatchSelectedProperty.Name,
                    FilterModule.CurrentItem.UpdatingEntity.IsBatchSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterBatchesFollowUpView.IsWeanedSelectedProperty.Name,
                    FilterModule.CurrentItem.UpdatingEntity.IsWeanedSelected.ToString(CultureInfo.InvariantCulture));
            data.Add(FilterBatchesFollowUpView.BatchesNumberProperty.Name,
                Convert.ToString(FilterModule.CurrentItem.UpdatingEntity.BatchesNumber, CultureInfo.InvariantCulture));
            data.Add(FilterBatchesFollowUpView.BatchesEventProperty.Name,
                EnumHelper.GetDataValue(FilterModule.CurrentItem.UpdatingEntity.BatchesEvent));

            return data;
        }

        /// <summary>
        /// Obtient le filtre depuis la vue.
        /// </summary>
        /// <param name="data">Les données.</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // On sauvegarde les données de filtre préférence de l'utilisateur
            // par rapport au fait d'avoir sélectionné Batch ou Group dans la préférence 
            if (DefaultFilterEntity != null)
            {
                // The selection kinds are restored only when the saved unit uses a managed batch
                // mode. In None mode all three selection flags are cleared instead.
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.None)
                {
                    if (data.ContainsKey(FilterBatchesFollowUpView.IsLastBatchSelectedProperty.Name))
                        DefaultFilterEntity.IsLastBatchSelected = bool.Parse(data[FilterBatchesFollowUpView.IsLastBatchSelectedProperty.Name]);

                    int batchesNumber;
                    // A value that is empty or not numeric is skipped instead of failing. For
                    // example, "12" sets 12 and "" keeps the previous count.
                    if (data.ContainsKey(FilterBatchesFollowUpView.BatchesNumberProperty.Name) && int.TryParse(data[FilterBatchesFollowUpView.BatchesNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out batchesNumber))
                        DefaultFilterEntity.BatchesNumber = batchesNumber;
                    if (data.ContainsKey(FilterBatchesFollowUpView.BatchesEventProperty.Name))
                        DefaultFilterEntity.BatchesEvent = EnumHelper.GetValueOfEnum<BatchesFollowUpEvent>(data[FilterBatchesFollowUpView.BatchesEventProperty.Name]);

                    if (data.ContainsKey(FilterBatchesFollowUpView.IsBatchSelectedProperty.Name))
                        DefaultFilterEntity.IsBatchSelected = bool.Parse(data[FilterBatchesFollowUpView.IsBatchSelectedProperty.Name]);

                    if (data.ContainsKey(FilterBatchesFollowUpView.IsWeanedSelectedProperty.Name))
                        DefaultFilterEntity.IsWeanedSelected = bool.Parse(data[FilterBatchesFollowUpView.IsWeanedSelectedProperty.Name]);
                }
                else
                {
                    DefaultFilterEntity.IsLastBatchSelected = false;
                    DefaultFilterEntity.IsBatchSelected = false;
                    DefaultFilterEntity.IsWeanedSelected = false;
                }
            }
            // Reloads even when DefaultFilterEntity is null. LoadData then falls back to the
            // filter module's updating entity.
            LoadData(DefaultFilterEntity);
        }

        private void ViewManager_ChangedView(object sender, View e)
        {
            // Each view carries its own printer orientation, and the report manager takes it when
            // the view changes.
            ReportManager.SetPrinterOrientation(e.PrinterOrientation);
        }

        private MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // The match is on the exact UIFormFormatState type, so a derived format state type is
            // not affected.
            var uiFormFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(UIFormFormatState)) as UIFormFormatState;
            if (uiFormFormatState != null)
                uiFormFormatState.CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid.Id;

            return formatState;
        }

        /// <summary>
        /// Builds a new UIBatchesFollowUp from a copy of the given filter, or from the filter
        /// module's updating entity when none is given. It computes target series and axis scales,
        /// and replaces CurrentEntity in every path, success or not.
        /// </summary>
        private void LoadData(FilterBatchesFollowUp filter = null)
        {
            Wait.ShowWaitStatus();
            var batchesFollowUp = new UIBatchesFollowUp();
            // A deep copy keeps the service call and the stored result from sharing the filter
            // object with the filter module or the saved defaults.
            FilterBatchesFollowUp currentFilter = CloneableManager.DeepCopy(filter == null ? FilterModule.CurrentItem.UpdatingEntity : filter);
            BusinessResult<BatchesFollowUp> businessResult = null;

            // Two incomplete filters skip the service: a batch selection with no batch ids, and a
            // weaned selection with neither date. They produce an empty result that carries the
            // filter.
            if ((currentFilter.IsBatchSelected && currentFilter.BatchIds.IsNullOrEmpty())
                || (currentFilter.IsWeanedSelected && !currentFilter.FirstDate.HasValue && !currentFilter.LastDate.HasValue))
            {
                businessResult = new BusinessResult<BatchesFollowUp>() { Value = new BatchesFollowUp() { Filter = currentFilter } };

            }
            else
                businessResult = ServiceProviderHelper<IBatchesFollowUpService>.Instance.LoadBatchesFollowUp(UserContext.Current.Specification.Id,
                                                                                            currentFilter, DateTime.Today);
            // A failed call, or a null value, leaves the empty item created earlier. That empty
            // item still becomes CurrentEntity below.
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                // Only the filter and criteria are copied into the new BatchesFollowUp. The totals
                // and averages go to separate item properties.
                batchesFollowUp = new UIBatchesFollowUp
                    {
                        BatchesFollowUp = new BatchesFollowUp
                        {
                            Filter = businessResult.Value.Filter,
                            BatchResultCriteria = businessResult.Value.BatchResultCriteria,
                        },
                        TotalCriteria = businessResult.Value.TotalAverageBatchResultCriterion,
                        AverageCriteria = businessResult.Value.AverageBatchResultCriterion
                    };

                if (batchesFollowUp.TargetCriteria == null)
                {
                    // Fills the target criteria from the unit's target alert preferences when the
                    // item has none.
                    batchesFollowUp.TargetCriteria = BatchesFollowUpRule.GetBatchResultCriteriaTarget(PreferenceTargetAlert);
                }

                // Null means no value seen yet. This lets the first value always win the
                // comparisons below.
                int? maxWeanedByLitter = null;
                int? maxTotalBorn = null;
                int? maxLossRate = null;
                int? minTotalBorn = null;

                #region Init graph targets
                // Missing preference targets draw flat target lines at 0.
                int targetWeanedByLitter = PreferenceTargetAlert.BatchWeanedPigletsNumberTarget != null ? (int)PreferenceTargetAlert.BatchWeanedPigletsNumberTarget : 0;
                int targetFarrowings = PreferenceTargetAlert.BatchFarrowingNumberTarget != null ? (int)PreferenceTargetAlert.BatchFarrowingNumberTarget : 0;

                foreach (var listView in batchesFollowUp.BatchesFollowUp.BatchResultCriteria)
                {
                    // One target point per row, with the same GroupId and GroupNameGraph, so the
                    // target series line up with the data series on the x axis.
                    batchesFollowUp.TargetWeanedCriteria.Add(new BatchResultCriterion()
                    {
                        GroupId = listView.GroupId,
                        GroupNameGraph = listView.GroupNameGraph,
                        WeaningWeanedByNumber = targetWeanedByLitter
                    });
                    batchesFollowUp.TargetFarrowingsCriteria.Add(new BatchResultCriterion()
                    {
                        GroupId = listView.GroupId,
                        GroupNameGraph = listView.GroupNameGraph,
                        FarrowingNumber = targetFarrowings
                    });

                    // calculate maxScale
                    maxWeanedByLitter = maxWeanedByLitter > listView.CoveringNumber.GetValueOrDefault(0) ? maxWeanedByLitter : listView.CoveringNumber.GetValueOrDefault(0);

                    // The born and weaned graph shares one range over three per-parity values,
                    // with the maximum rounded up and the minimum rounded down. For example, 12.3,
                    // 11.8 and 10.4 give a maximum of 13 and a minimum of 10.
                    if (listView.TotalBornByParity != null)
                    {
                        if (maxTotalBorn == null || (decimal)maxTotalBorn < listView.TotalBornByParity)
                            maxTotalBorn = (int)Round(RoundKind.ToCeiling, (decimal)listView.TotalBornByParity, 0);
                        if (minTotalBorn == null || (decimal)minTotalBorn >= listView.TotalBornByParity)
                            minTotalBorn = (int)Round(RoundKind.ToFloor, (decimal)listView.TotalBornByParity, 0);
                    }
                    if (listView.LivebornByParity != null)
                    {
                        if (maxTotalBorn == null || (decimal)maxTotalBorn < listView.LivebornByParity)
                            maxTotalBorn = (int)Round(RoundKind.ToCeiling, (decimal)listView.LivebornByParity, 0);
                        if (minTotalBorn == null || (decimal)minTotalBorn >= listView.LivebornByParity)
                            minTotalBorn = (int)Round(RoundKind.ToFloor, (decimal)listView.LivebornByParity, 0);
                    }
                    if (listView.TotalWeanedByByParity != null)
                    {
                        if (maxTotalBorn == null || (decimal)maxTotalBorn < listView.TotalWeanedByByParity)
                            maxTotalBorn = (int)Round(RoundKind.ToCeiling, (decimal)listView.TotalWeanedByByParity, 0);
                        if (minTotalBorn == null || (decimal)minTotalBorn >= listView.TotalWeanedByByParity)
                            minTotalBorn = (int)Round(RoundKind.ToFloor, (decimal)listView.TotalWeanedByByParity, 0);
                    }

                    // The loss graph takes its top from the higher of two rates, rounded up. For
                    // example, rates of 14.2 and 16.5 give 17.
                    if (listView.LossRateOnLiveborn != null &&
                        (maxLossRate == null || (decimal)maxLossRate < listView.LossRateOnLiveborn))
                        maxLossRate = (int)Round(RoundKind.ToCeiling, (decimal)listView.LossRateOnLiveborn, 0);
                    if (listView.StillbornOnTotalBornRate != null &&
                        (maxLossRate == null || (decimal)maxLossRate < listView.StillbornOnTotalBornRate))
                        maxLossRate = (int)Round(RoundKind.ToCeiling, (decimal)listView.StillbornOnTotalBornRate, 0);
                }

                // The axis ends are widened to multiples of 10. A maximum of 13 gives 20 and a
                // minimum of 10 gives 10. With no data the axis is 0 to 1.
                LivebornWeanedByLitterGraphMaxScale = maxTotalBorn != null ? (int)Round(RoundKind.ToCeiling, (decimal)maxTotalBorn / 10, 0) * 10 : 1;
                LivebornWeanedByLitterGraphMinScale = minTotalBorn != null ? (int)Round(RoundKind.ToFloor, (decimal)minTotalBorn / 10, 0) * 10 : 0;

                // Handles the case where all values are whole and equal, such as 12.0, which gives
                // a maximum and minimum of 12. The axis is then set to 2 to 22. When both are null
                // the lifted comparison is false and this is skipped.
                if (maxTotalBorn <= minTotalBorn)
                {
                    LivebornWeanedByLitterGraphMinScale = (int)minTotalBorn - 10;
                    LivebornWeanedByLitterGraphMaxScale = (int)maxTotalBorn + 10;
                }

                // A maximum of 17 gives 20. A rate of 0, or no rate, gives 1.
                LossRateGraphMaxScale = maxLossRate != null && maxLossRate > 0 ? (int)Round(RoundKind.ToCeiling, (decimal)maxLossRate / 10, 0) * 10 : 1;

                // Built from the largest CoveringNumber seen, with a missing value counted as 0.
                // It rounds up to tens, then doubles. For example, 23 gives 3 × 20 = 60.
                MaxScale = maxWeanedByLitter != null && maxWeanedByLitter > 0 ? (int)Round(RoundKind.ToCeiling, ((decimal)maxWeanedByLitter / 10), 0) * 20 : 1;
                #endregion



                //Filter with less info
                if (CurrentEntity == null)
                {
                    // Seeds the selection kinds from the service's resolved filter only when the
                    // user has not chosen any kind.
                    if (!FilterModule.CurrentEntity.IsLastBatchSelected && !FilterModule.CurrentEntity.IsBatchSelected && !FilterModule.CurrentEntity.IsWeanedSelected)
                    {
                        // SetValueWithoutEdit updates the filter view without putting the filter
                        // into a modifying state. Otherwise OnReportCommandCanExecute would report
                        // false.
                        FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.IsLastBatchSelectedProperty, businessResult.Value.Filter.IsLastBatchSelected);
                        FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.IsBatchSelectedProperty, businessResult.Value.Filter.IsBatchSelected);
                        FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.IsWeanedSelectedProperty, businessResult.Value.Filter.IsWeanedSelected);
                    }
                    // The covering, batch and date fields are always taken from the resolved
                    // filter on this first load.
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.LastCoveringDateProperty, businessResult.Value.Filter.LastCoveringDate);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.CoveringGroupNumberProperty, businessResult.Value.Filter.CoveringGroupNumber);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.BatchesNumberProperty, businessResult.Value.Filter.BatchesNumber);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.BatchesEventProperty, businessResult.Value.Filter.BatchesEvent);

                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.BatchIdsProperty, businessResult.Value.Filter.BatchIds);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.FirstDateProperty, businessResult.Value.Filter.FirstDate);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterBatchesFollowUpView.LastDateProperty, businessResult.Value.Filter.LastDate);
                }
            }
            // Replaced even after a failure, so a failed reload shows an empty follow-up rather
            // than the previous data.
            CurrentEntity = batchesFollowUp;

            // Export and report commands depend on the new rows, so their enablement is
            // re-evaluated after every load.
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Resolved through InstanceFor on every access instead of being cached in a field.
        /// </summary>
        public FilterBatchesFollowUpModule FilterModule { get { return InstanceFor(FilterBatchesFollowUpModule.Description); } }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // Loads with the filter module's current values. The filter module's apply command
            // then runs.
            LoadData();
            FilterModule.ApplyFiltersCommand.Execute(null);
        }

        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // While the filter is being modified the report commands are disabled, so the ribbon
            // is re-evaluated as soon as editing starts.
            RefreshReportingContextualRibbon();
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterBatchesFollowUp> e)
        {
            // Clearing reloads from the filter module's current entity, with no validation.
            LoadData();
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterBatchesFollowUp> e)
        {
            // The filter is validated against the unit's management mode, and data is loaded only
            // when CheckBusinessResult reports success.
            if (FilterModule.CheckBusinessResult(BatchesFollowUpRule.CheckFilterBatchesFollowUp(e.FilterEntity, PreferenceBatchesManagement.BatchesManagementMode)))
            {
                LoadData();
            }

        }

        #region Calculations concerning the graph of the evolution of the number of weaning
        /// <summary>
        ///  Gets or sets the cumulative result of the weaning number for all the results
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.BatchesFollowUp.BatchResultCriteria.Count")]
        public int? WeanedCumulative { get; set; }

        /// <summary>
        /// Gets or sets the cumulative target of the weaning number for all the results
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.BatchesFollowUp.BatchResultCriteria.Count")]
        public int? TargetCumulative { get; set; }

        /// <summary>
        /// Gets or sets the cumulative of the gap between the weaning number and its target, for all results
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.BatchesFollowUp.BatchResultCriteria.Count")]
        public int? GapCumulative { get; set; }

        /// <summary>
        /// Gets or sets the Y Scale in the graph of the evolution of the number of weaning
        /// </summary>
        public int MaxScale
        {
            // Set only by LoadData from the largest CoveringNumber. It holds 1 when there is no
            // covering data.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Y Scale(min) in the graph of the evolution of the live born and weaned by litter
        /// </summary>
        public int LivebornWeanedByLitterGraphMinScale { get; set; }

        /// <summary>
        /// Gets or sets the Y Scale(max) in the graph of the evolution of the number of weaning per litter
        /// </summary>
        public int LivebornWeanedByLitterGraphMaxScale
        {
            // Set by LoadData. It is always a multiple of 10, or 1 when there is no data, or the
            // narrow range's top plus 10.
            get;
            set;
        }

        /// <summary>
        /// Gets the x-axis title in the graph of the evolution of the number of weaning ("Groups" or "Batch")
        /// </summary>
        public string GraphParitiesXAxisLegend
        {
            // The axis title reads "period" in None mode and "batch" in every other mode.
            get
            {
                // if we are using the standard breeds group, we put the term "period" otherwise we put batch
                return PreferenceBatchesManagement != null && PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ?
                ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendPeriod") :
                ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendBatch");
            }
        }

        /// <summary>
        /// Gets or sets the Y Scale in the graph of the evolution of the loss rate
        /// </summary>
        public int LossRateGraphMaxScale
        {
            // Set by LoadData to the highest loss rate rounded up to tens, or 1 when no rate is
            // above 0.
            get;
            set;
        }


        #endregion Calculations concerning the graph of the evolution of the number of weaning

        #region Calculations concerning the graph of the evolution of the number of delivery per period
        /// <summary>
        /// Gets the Event Date header of the graph of the evolution of the number of delivery per period ("Covering date","Farrowing date")
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public string BatchEventDateHeader
        {
            get
            {
                // Each managed mode has its own date header: covering date for ManagedByAI,
                // farrowing date for CompleteBatchManagement, and weaning date for
                // OnlyOneWeaningStep. None mode and any other mode get an empty header.
                string dateHeader = string.Empty;
                if (PreferenceBatchesManagement == null || PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                    dateHeader = string.Empty;
                else if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.ManagedByAI)
                    dateHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.CoveringDate");
                else if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.CompleteBatchManagement)
                    dateHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FarrowingDate");
                else if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.OnlyOneWeaningStep)
                    dateHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.WeaningDate");

                return dateHeader;
            }
        }

        /// <summary>
        /// Gets the right of the button of the graph of the evolution of the number of delivery per period representing the graph of the number of delivery by batch
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchManagementRightType
        {
            // This is the complement of NoBatchManagementRightType, so exactly one of the two
            // graph buttons is visible for a given unit.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None); }
        }

        /// <summary>
        /// Gets the right of the button of the graph of the evolution of the number of delivery per period representing the graph of the number of delivery by batch
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType NoBatchManagementRightType
        {
            // Visible only in None mode, where rows are periods rather than batches.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None); }
        }

        #endregion Calculations concerning the graph of the evolution of the number of delivery per period

        #region Calculations concerning the graph of the evolution of the number of weaning

        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputStillborn
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType StillbornNumberRightType
        {
            // Each of these RightType properties turns one input preference flag of the current
            // unit into a visible or hidden right for the matching column.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputStillborn); }
        }


        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputTotalBorn
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TotalBornNumberRightType
        {
            // Total born is shown only for units that record it.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputTotalBorn); }
        }

        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputMaleLiveborn.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMaleLivebornNumberRightType
        {
            // Male liveborn is shown only for units that record it separately.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMaleLiveborn); }
        }

        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputFemaleLiveborn.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceFemaleLivebornNumberRightType
        {
            // Female liveborn follows its own input flag in the same way.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputFemaleLiveborn); }
        }

        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputKept.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceKeptNumberRightType
        {
            // The kept count is shown only when the unit records it.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputKept); }
        }

        /// <summary>
        /// Gets the right of PreferenceInputProductionUnit.IsInputMummified.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMummifiedNumberRightType
        {
            // Mummified is shown only when the unit records it.
            get { return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMummified); }
        }



        /// <summary>
        /// Gets or sets the reporting manager.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        private bool OnReportCommandCanExecute()
        {
            // Uses FilteredCount, so a grid filter that hides every row disables the report
            // commands even when data is loaded.
            return !FilterModule.CurrentItem.IsModifying && CurrentItem != null && CurrentItem.BatchesFollowUp != null && CurrentItem.BatchesFollowUp.BatchResultCriteria != null && CurrentItem.BatchesFollowUp.BatchResultCriteria.FilteredCount > 0;
        }


        private void RefreshReportingContextualRibbon()
        {
            // The export command is refreshed even before OnInitialized has set ReportManager.
            SaveToExcelCommand.Refresh();

            if (ReportManager != null)
                ReportManager.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Provides some field data of report.
        /// </summary>
        /// <param name="e">The instance containing the event data.</param>
        /// <exception cref="System.ArgumentNullException">Event data not define in event arg.</exception>
        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // Fills the report's fixed fields by name. Chart fields only get an image source here,
            // and the charts themselves come from GetChartDataField.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // The navigation context is read once and used for every farm field lookup.
            POContext context = InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // Provide the data of Fields
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        #region Farm name
                        // With no farm in context, continue skips to the next field and leaves
                        // this one unset.
                        if (context.FarmId == null)
                            continue;

                        var farm = InstanceFor(FarmDataProvider.Description).LoadFarm(context, (Guid)context.FarmId);
                        // When the farm cannot be loaded, its id is printed in "D" format in place
                        // of the name.
                        string farmName = !farm.IsSuccess || farm.Value == null ? context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : farm.Value.Name;
                        var sitenumber = new List<string>();
                        var productionUnit = InstanceFor(FarmDataProvider.Description).LoadProductionUnit(context, FilterModule.CurrentEntity.ProductionUnitId);
                        // Exactly one site number is passed. When the unit cannot be loaded, the
                        // unit id is printed instead.
                        sitenumber.Add(productionUnit.IsSuccess && productionUnit.Value != null ? productionUnit.Value.SiteNumber : FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture));
                        fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, sitenumber, ",");
                        break;
                        #endregion Farm name
                    case "UF_TITLE":
                        #region Title
                        // The form title resource is upper-cased with the current culture for the
                        // report heading.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                        #endregion Title
                    case "UF_SHOWTITLE":
                        #region ShowTitle
                        // Sets the show-title field to 1.
                        fieldData.Value = 1;
                        break;
                        #endregion ShowTitle
                    case "UF_DETAIL_LINE1":
                        #region Detail line
                        // In None mode the detail line reports the last covering date from the
                        // filter.
                        if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                            // In "groups" management, It's considered to be "from the last covering"
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.ReportCoveringGroupNumber", FilterModule.CurrentItem.LastCoveringDate);
                        else
                        {
                            // The selection kinds are checked in order: last batch, then selected
                            // batches, then weaned. A weaned selection with neither date leaves
                            // the field unset.
                            if (FilterModule.CurrentItem.IsLastBatchSelected.GetValueOrDefault())
                                fieldData.Value = EnumHelper.GetResourceString(FilterModule.CurrentItem.BatchesEvent);
                            else if (FilterModule.CurrentItem.IsBatchSelected.GetValueOrDefault())
                                fieldData.Value = string.Empty;
                            else if (FilterModule.CurrentItem.IsWeanedSelected.GetValueOrDefault())
                            {
                                if (FilterModule.CurrentItem.FirstDate != null && FilterModule.CurrentItem.LastDate != null)
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.ReportWeanedSelectedFromTo", FilterModule.CurrentItem.FirstDate.Value, FilterModule.CurrentItem.LastDate.Value);
                                else if (FilterModule.CurrentItem.FirstDate != null)
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.ReportWeanedSelectedFrom", FilterModule.CurrentItem.FirstDate.Value);
                                else if (FilterModule.CurrentItem.LastDate != null)
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.ReportWeanedSelectedTo", FilterModule.CurrentItem.LastDate.Value);
                            }
                        }

                        break;
                        #endregion Detail line
                    case "UF_APPNAME":
                        #region Application name
                        // The footer combines the application name resource with the application's
                        // Millesime value.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter",
                            ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);
                        break;
                    #endregion Application name
                    // These are the same four names that GetChartDataField builds charts for. Only
                    // image fields have their source switched to Control.
                    case "UF_CHART1":
                    case "UF_CHART2":
                    case "UF_CHART3":
                    case "UF_CHART4":
                        // Select good method to apply the good source
                        if (fieldData is ImageFieldData)
                        {
                            (fieldData as ImageFieldData).Source = ImageFieldDataSource.Control;
                        }
                        break;
                    default:
                        //nothing
                        break;
                }
            }
        }

        /// <summary>
        /// Provide the chart to insert in BIRT report
        /// </summary>
        /// <param name="e">The <see cref="NeedTileDataFieldEventArgs"/> instance containing the event data.</param>
        /// <exception cref="System.ArgumentNullException">Event Data not define.</exception>
        protected Chart GetChartDataField(NeedTileDataFieldEventArgs e)
        {
            // Returns the chart for one report image field. Names other than the four chart fields
            // give null.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            Chart chart = null;
            switch (e.ImageField.Name)
            {
                case "UF_CHART1":
                    // Each call creates a new chart control bound to the current item, so the
                    // chart shows the data loaded at report time.
                    chart = new ChartFertilityAndFarrowingRateControl() { DataContext = CurrentItem }.xChartFertilityAndFarrowingRate;
                    break;
                case "UF_CHART2":
                    chart = new ChartBornAndWeanedByParityControl() { DataContext = CurrentItem }.xChartBornAndWeanedByParity;
                    break;
                case "UF_CHART3":
                    chart = new ChartLossPercentageControl() { DataContext = CurrentItem }.xChartLossPercentage;
                    break;
                case "UF_CHART4":
                    chart = new ChartTotalWeanedControl() { DataContext = CurrentItem }.xChartTotalWeaned;
                    break;
                default:
                    break;
            }

            // The chart is taken from inside the new control and is returned without the control
            // being shown on screen.
            return chart;
        }

        #endregion Calculations concerning the graph of the evolution of the number of weaning
    }
}
