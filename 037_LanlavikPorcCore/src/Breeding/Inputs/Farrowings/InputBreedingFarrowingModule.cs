/*
 * Runs a farrowing entry grid for one production unit. It loads farrowings that match a period or
 * batch filter, lets the user add rows by hand or in bulk from sow lookups, and fills each new row
 * from stored per-user defaults. Added, updated and deleted rows are saved through the farrowing
 * service after rule and batch checks. Which fields show depends on the unit's input preferences,
 * taken from BreedingPreferenceContext and re-evaluated whenever the
 * BreedingPreferenceContextChanged toggle flips. Change handlers on the shared farrowing view
 * derive parity, sows groups, localization, batch and liveborn weight, while named states mark
 * open dialogs and in-progress updates so that notifications and checks skip those moments.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Class InputBreedingFarrowingModule
    /// </summary>
    public class InputBreedingFarrowingModule : POInputListModule<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView>
    {
        #region Public Properties

        /// <summary>
        /// ShowSowCareerSheetPreviewCommandProperty
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        #region ShowSowCareerSheetPreviewCommand

        /// <summary>
        /// Fiche carrière des truies de la mise bas sélectionnées
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get
            {
                // The command object lives under the static
                // ShowSowCareerSheetPreviewCommandProperty, which also binds
                // ShowSowCareerSheetPreviewCommandProperty_Execute as its handler.
                return GetValue<ViewCommand>(ShowSowCareerSheetPreviewCommandProperty);
            }
        }

        /// <summary>
        /// Execute the show sow career sheet preview command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{InputBreedingFarrowingModule}"/> instance containing the event data.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            #region Preconditions

            // When the grid has no items, the command does nothing and no report is requested.
            if (!e.EntityView.CurrentItems.IsNullOrEmpty())
            {
                // Selected rows whose Sow is still null are ignored. If none of the selected rows
                // has a sow, no preview opens.
                if (e.EntityView.CurrentItems.SelectedItems.Any(item => item.Sow != null))
                {
                    #endregion

                    // The ids of the selected rows' sows go to the SowCareerSheet report preview
                    // in selection order, and the returned business result is handed to
                    // CheckBusinessResult. A sow that appears on two selected rows is passed
                    // twice.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet, e.EntityView.CurrentItems.SelectedItems.Where(item => item.Sow != null).Select(item => item.Sow.Id).ToList(), null, true, false, null));
                }
            }
        }
        #endregion
        #endregion

        #region Ctor

        /// <summary>
        /// Passes EnableNavigation to the base module. The module reads its production unit, farm
        /// and user from CurrentNavigationContext, and OnNavigationContextChanged resets filters
        /// and defaults when that context changes.
        /// </summary>
        public InputBreedingFarrowingModule()
            : base(POModuleOptions.EnableNavigation)
        {
        }

        /// <summary>
        /// The handlers attached in this static constructor are static methods registered once for
        /// the type, unlike the instance handlers wired in OnInitialized.
        /// </summary>
        static InputBreedingFarrowingModule()
        {
            // Every sows-group lookup opened for the SowsGroupIds column goes through
            // SowsGroupLookup_Initialize, which limits it to active groups.
            LookupSowsGroupModule.LookupEvents[InputBreedingFarrowing.BreedingFarrowingView.SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(SowsGroupLookup_Initialize);

            // Listens to the context value property itself, so that a reset signalled on it is
            // answered by BreedingPreferenceContextProperty_Changed.
            _breedingPreferenceContextProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingFarrowing>, InputBreedingFarrowingModule, BreedingPreferenceContext>>(BreedingPreferenceContextProperty_Changed);
        }
        #endregion
        #region OnInitialized

        /// <summary>
        /// Wires the instance handlers onto the farrowing view's property descriptors, the filter,
        /// the save manager and the UI notifiers, then loads defaults and registers column totals.
        /// base.OnInitialized runs last, so all of this is in place before the base class finishes
        /// initialising.
        /// </summary>
        public override void OnInitialized()
        {
            // Rows created by the grid get their defaults through this event, which calls
            // CopyDefaultValue and then InitializeRemarkValues. Rows built in ShowListSows call
            // the same two methods directly.
            InputBreedingFarrowing.BreedingFarrowingView.BreedingFarrowingViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView>>(BreedingFarrowingViewInstance_SetDefaultValues);

            #region InputIdentification

            // PreviewEdit blocks editing an existing row whose sow is already taken by another
            // pending row.
            InputBreedingFarrowing.BreedingFarrowingView.BreedingFarrowingViewInstance.PreviewEdit += new EventHandler<EntityInstancePropertyBaseEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView>>(BreedingFarrowingViewInstance_PreviewEdit);
            // Changing checks a proposed sow against the other pending rows. Changed then derives
            // parity, groups, localization and the cull flag from the sow that was chosen.
            InputBreedingFarrowing.BreedingFarrowingView.SowIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.Guid>>(SowIdProperty_Changing);
            InputBreedingFarrowing.BreedingFarrowingView.SowIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.Guid>>(SowIdProperty_Changed);

            #endregion

            #region InputFarrowingNumbers

            // Recomputes LivebornTotalWeight from the liveborn count and the default average
            // weight.
            InputBreedingFarrowing.BreedingFarrowingView.LivebornNumberProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, int?>>(LivebornNumberProperty_Changed);
            #endregion

            #region InputSituation

            // Changing reports batch problems for the proposed date, and Changed assigns the
            // computed default batch.
            InputBreedingFarrowing.BreedingFarrowingView.FarrowingDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, DateTime?>>(FarrowingDateProperty_Changing);
            InputBreedingFarrowing.BreedingFarrowingView.FarrowingDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, DateTime?>>(FarrowingDateProperty_Changed);
            // Checks single-place localizations for occupation before the value is accepted.
            InputBreedingFarrowing.BreedingFarrowingView.LocalizationIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, Guid?>>(LocalizationIdProperty_Changing);
            // Limits the operator lookup to visible employees and contacts of the current farm.
            LookupThirdModule.LookupEvents[InputBreedingFarrowing.BreedingFarrowingView.OperatorIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(ThirdLookup_Initialize);
            // When a third is created elsewhere, AddThird_Notified sets it as the operator of the
            // current row.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
            #endregion

            #region Filter
            // Both filter events save pending changes first. Applying a filter then reloads from
            // the service, and clearing it empties the grid.
            FilterModule.ClearFilters += new EventHandler<ClearFiltersEventArgs<FilterPeriod>>(FilterModule_ClearFilters);
            FilterModule.ApplyFilters += new EventHandler<ApplyFiltersEventArgs<FilterPeriod>>(FilterModule_ApplyFilters);
            #endregion

            // Must run before anything reads InputDefaultValue or SowToFarrowParamsDefaultValue.
            // CopyDefaultValue and the sows-to-farrow lookup handlers dereference both without
            // null checks.
            LoadDefaultValues();

            // Registers the totals that AfterLoad initialises and that LivebornTotalWeightAverage
            // and LivebornAverageWeightAverage read by name.
            InitDataTotal();
            // After each save, every row recomputes its preference-driven values.
            Manager.AfterSaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_AfterSaveExecuted);

            #region Gestion des mortalités

            // A mortality cause created elsewhere is written into the current mortality line
            // through AddPigletMortality_Notified.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<PigletMortality>>>(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<PigletMortality>>(AddPigletMortality_Notified);

            #endregion

            #region Remarques

            // A remark created elsewhere is written into the current remark line of the current
            // row through AddRemark_Notified.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Remark>>(AddRemark_Notified);

            #endregion

            base.OnInitialized();
        }
        #endregion

        #region FilterModule

        /// <summary>
        /// Gets the filter module.
        /// </summary>
        /// <value>The filter module.</value>
        public FilterPeriodModule FilterModule
        {
            get
            {
                // Resolves the FilterPeriodModule by its description. Its CurrentItem (dates and
                // batch) decides in Load whether anything is queried.
                return InstanceFor<FilterPeriodModule>(FilterPeriodModule.Description);
            }
        }

        /// <summary>
        /// Handles the ApplyFilters event of the FilterModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ApplyFiltersEventArgs{FilterPeriod}"/> instance containing the event data.</param>
        private void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            // Save the changements before refresh
            if (Manager.SaveExecutedDefault(this))
            {
                // The reload runs only when the save succeeded. After a failed save, the edited
                // rows stay on screen and are not replaced by freshly loaded ones.
                Manager.LoadExecutedDefault(this);
            }
        }

        /// <summary>
        /// Handles the ClearFilters event of the FilterModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ClearFiltersEventArgs{FilterPeriod}"/> instance containing the event data.</param>
        private void FilterModule_ClearFilters(object sender, EventArgs e)
        {
            // Save the changements before clear
            if (Manager.SaveExecutedDefault(this))
            {
                // Loading an empty list clears the grid without calling the farrowing service.
                var clear = new List<BreedingFarrowing>();
                CurrentEntities.LoadFrom(clear);
            }
        }

        /// <summary>
        /// Called when NavigationContext changed.
        /// </summary>
        protected override void OnNavigationContextChanged()
        {
            // Clears the filters, then reloads the defaults, because LoadDefaultValues keys them
            // on the production unit and user of the new navigation context.
            FilterModule.ClearFiltersCommand.Execute(null);
            LoadDefaultValues();
        }
        #endregion

        #region BreedingPreferenceContext

        /// <summary>
        /// Gets or sets the breeding preference context.
        /// </summary>
        /// <value>
        /// The breeding preference context.
        /// </value>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                // Read from the UI context value property.
                // BreedingPreferenceContextProperty_Changed replaces it with DefaultContext when a
                // reset is signalled.
                return GetValue(_breedingPreferenceContextProperty);
            }

            set
            {
                // After the context is stored, the BreedingPreferenceContextChanged flag is
                // flipped. The flag's own value means nothing: every preference-based property
                // carries DependOn("BreedingPreferenceContextChanged"), so any flip, either way,
                // makes them re-evaluate against the new context.
                SetValue(_breedingPreferenceContextProperty, value);
                RaisePropertyChanged("BreedingPreferenceContext");
                //Indique que la valeur de BreedingPreferenceContext a changé
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary> 
        /// <para> Property __BreedingPreferenceContext__. Signal a reset of the BreedingPreferenceContext context. </para>
        /// <para> The context consists of the preference of the farm and its production units. May be null if reset caught </para>
        /// </summary> 
        private static readonly UIContextValueProperty<ListOfEntities<BreedingFarrowing>, InputBreedingFarrowingModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<BreedingFarrowing>, InputBreedingFarrowingModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Property signaling that the breeding preference context has changed.
        /// </summary>
        public static readonly ViewValueProperty<InputBreedingFarrowingModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputBreedingFarrowingModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Handles the Changed event of the BreedingPreferenceContextProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{ListOfEntities.BreedingFarrowing, InputBreedingFarrowingModule, BreedingPreferenceContext}"/> instance containing the event data.</param>
        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingFarrowing>, InputBreedingFarrowingModule, BreedingPreferenceContext> e)
        {
            // Answers a reset by assigning DefaultContext through the public setter. That setter
            // toggles BreedingPreferenceContextChanged, so all dependent right types refresh.
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Gets the preference input production unit.
        /// </summary>
        /// <value>The preference input production unit.</value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Requires a production unit in the navigation context, because
                // ProductionUnitId.Value throws InvalidOperationException when it is null. The
                // value is re-read when ProductionUnitChanged or BreedingPreferenceContextChanged
                // is raised.
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                // Same lookup for the batch management preferences. BatchRightType and the
                // GetDefaultBatch calls read BatchesManagementMode from it.
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                // Average-value preferences of the current unit, passed to
                // BatchHelper.GetDefaultBatch and to BreedingFarrowingRule.Check in Save.
                return BreedingPreferenceContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Propriété basculant à chaque changement de BreedingPreferenceContext
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // Backing toggle for the preference context. Only the BreedingPreferenceContext setter
            // flips it, and its value is only used as a change signal.
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Gets the right type for entry and modification of batch
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchRightType
        {
            get
            {
                // Batch input shows unless the unit's BatchesManagementMode is Forbidden. Every
                // other mode shows it.
                return RightTypeHelper.VisibilityToRightType(PreferenceBatchesManagement.BatchesManagementMode != Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode.Forbidden);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of operator
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType OperatorRightType
        {
            get
            {
                // IsInputEventOperator is compared with true, so a null preference counts as off
                // and hides the operator. The same pattern is used by the right types below.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputEventOperator == true);
            }
        }
        /// <summary>
        /// Gets the right type for entry and modification of sowsgroup
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupRightType
        {
            get
            {
                // The sows group column shows only when IsInputSowGroup is exactly true.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputSowGroup == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of stillborn number
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType StillbornNumberRightType
        {
            get
            {
                // The stillborn count shows only when IsInputStillborn is true. Unlike the kept or
                // mummified fields, it has no exception for existing rows.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputStillborn == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of total born number.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TotalBornNumberRightType
        {
            get
            {
                // The total born count follows IsInputTotalBorn alone, with null treated as off.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputTotalBorn == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of liveborn number male
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMaleLivebornNumberRightType
        {
            get
            {
                // Preference-only variant for grid columns. MaleLivebornNumberRightType adds the
                // per-row exception for the current item.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMaleLiveborn == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of liveborn number male
        /// </summary>
        /// <remarks>NB: This property should only be used for binding with the currentItem</remarks>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType MaleLivebornNumberRightType
        {
            get
            {
                // An existing row keeps the male field visible when it was saved with a male count
                // and IsInputFemaleLiveborn is false, even if male input is now off. For example,
                // with InitialMaleLivebornNumber 6, male off and female false, the field shows. If
                // the female preference is null, the comparison with false fails and only the male
                // preference counts. Rows being added follow the preference alone.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                                        ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMaleLiveborn == true || (CurrentItems.CurrentItem.InitialMaleLivebornNumber != null && PreferenceInputProductionUnit.IsInputFemaleLiveborn == false))
                                        : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMaleLiveborn == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of liveborn number female
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceFemaleLivebornNumberRightType
        {
            get
            {
                // The female liveborn field follows IsInputFemaleLiveborn alone.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputFemaleLiveborn == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of kept number are visible
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceKeptNumberRightType
        {
            get
            {
                // Column-level kept visibility, driven only by IsInputKept.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputKept == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of kept number are visible (for input item)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType KeptNumberRightType
        {
            get
            {
                // An existing row with an InitialKeptNumber keeps the kept field visible after the
                // preference is switched off, so the stored value stays reachable. New or adding
                // rows, or no current row, follow the preference only.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                                   ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputKept == true || CurrentItems.CurrentItem.InitialKeptNumber != null)
                                   : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputKept == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of mummified number are visible
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMummifiedNumberRightType
        {
            get
            {
                // Column-level mummified visibility from IsInputMummified.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMummified == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of mummified number
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType MummifiedNumberRightType
        {
            get
            {
                // Same rule as kept: an existing row with an InitialMummifiedNumber keeps the
                // field. For example, with the preference off and an initial value of 1, the field
                // is visible for that row only.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                                 ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMummified == true || CurrentItems.CurrentItem.InitialMummifiedNumber != null)
                                 : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputMummified == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of liveborn weight
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceLivebornWeightRightType
        {
            get
            {
                // Column-level liveborn weight visibility from IsInputLivebornWeight.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputLivebornWeight == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of liveborn weight (for input item)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LivebornWeightRightType
        {
            get
            {
                // An existing row with an InitialLivebornTotalWeight keeps the weight field after
                // the preference is turned off. New rows follow the preference.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                                      ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputLivebornWeight == true || CurrentItems.CurrentItem.InitialLivebornTotalWeight != null)
                                      : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputLivebornWeight == true);
            }
        }

        /// <summary>
        /// Gets the farrowing last event right type.
        /// </summary>
        /// <value>The farrowing last event right type.</value>
        [DependOn("CurrentItems.CurrentItem.IsAdding")]
        [DependOn("CurrentItems.CurrentItem.IsAdded")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarrowingLastEventRightType
        {
            get
            {
                // The last-event area shows only for a row that is being added or was added in
                // this session. Existing rows, and the case with no current row, hide it.
                return RightTypeHelper.VisibilityToRightType(CurrentItems.CurrentItem != null && (CurrentItems.CurrentItem.IsAdding || CurrentItems.CurrentItem.IsAdded));
            }
        }

        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType PigletsMortalitiesRightType
        {
            get
            {
                // GetValueOrDefault(false) treats an unset preference as off. The area still shows
                // for a current row that already has mortality values, for example two lines with
                // the preference off, so stored values remain visible.
                return RightTypeHelper.VisibilityToRightType((PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false)) || (CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty()));
            }
        }

        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public ButtonKinds PigletsMortalitiesButtonKinds
        {
            get
            {
                // Selects Save as the mortality button set when dead-piglet input is on, and
                // Cancel when it is off or unset.
                return (PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false)) ? ButtonKinds.Save : ButtonKinds.Cancel;
            }
        }

        /// <summary>
        /// Gets the sows to farrow right type.
        /// </summary>
        /// <value>The sows to farrow right type.</value>     
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsToFarrowRightType
        {
            get
            {
                // Visibility of the sows-to-farrow selection follows IsInputCoveringEvent.
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputCoveringEvent);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of Localization.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LocalizationRightType
        {
            get
            {
                // An existing row with a LocalizationId keeps the localization field even when the
                // preference is off. Rows being added depend only on IsInputLocalization.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                    ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputLocalization == true || CurrentItems.CurrentItem.LocalizationId != null)
                    : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputLocalization == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of event operator event
        /// localization.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType EventOperatorLocalizationRightType
        {
            get
            {
                // The combined operator and localization area shows when either preference is on.
                // For an existing row, it also shows when the row already has a localization.
                return CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsAdded && !CurrentItems.CurrentItem.IsAdding
                    ? RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputEventOperator == true || PreferenceInputProductionUnit.IsInputLocalization == true || CurrentItems.CurrentItem.LocalizationId != null)
                    : RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputEventOperator == true || PreferenceInputProductionUnit.IsInputLocalization == true);
            }
        }

        /// <summary>
        /// Gets the right type for entry and modification of tattooing.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TattooingRightType
        {
            get
            {
                // Combines the right of the tattooing ribbon function with the ShowTattooingNumber
                // flag of the unit's tattooing preference and keeps the more restrictive of the
                // two. Neither the function right nor the preference alone can widen access.
                return RightTypeHelper.GetMoreRestritive(
                    FunctionManager.Instance.GetFunction("Ribbon_Re_Genetic_InputTattooingFarrowing").RightType,
                    RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.ShowTattooingNumber)));

            }
        }
        #endregion

        #region SowToFarrowParams

        /// <summary>
        /// State active while preloaded farrowings are added to the list.
        /// </summary>
        public static readonly State PreLoadState = new State("PreLoad");

        /// <summary>
        /// Gets or sets the sow to farrow params default value.
        /// </summary>
        /// <value>The sow to farrow params default value.</value>
        public SowToFarrowParams SowToFarrowParamsDefaultValue
        {
            // Remembered parameters for the sows-to-farrow lookup. LoadDefaultValues sets or keeps
            // them, and SowsToFarrowModuleLookup_Close updates the minimum interval after each
            // use.
            get;
            set;
        }

        /// <summary>
        /// Gets the sows to farrow command.
        /// </summary>
        /// <value>The sows to farrow command.</value>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> SowsToFarrowCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("SowsToFarrowCommand", SowsToFarrowCommandProperty_Execute);

        /// <summary>
        /// Gets the sows to farrow command.
        /// </summary>
        /// <value>The sows to farrow command.</value>
        public ViewCommand SowsToFarrowCommand
        {
            get
            {
                // Returns the command stored under SowsToFarrowCommandProperty, whose handler
                // opens the sows-to-farrow preload.
                return GetValue(SowsToFarrowCommandProperty);
            }
        }

        /// <summary>
        /// Executes the sows to farrow command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{InputBreedingFarrowingModule}"/> instance containing the event data.</param>
        private static void SowsToFarrowCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // Save the changements before import
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // The preload starts only after pending edits have been saved. If the save fails,
                // the lookup is not opened.
                ShowListSows(e.EntityView, PreloadKind.SowsToFarrow);
            }
        }

        /// <summary>
        /// Gets the sows batch command.
        /// </summary>
        /// <value>The sows batch command.</value>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> SowsBatchCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("SowsBatchCommand", SowsBatchCommandProperty_Execute);

        /// <summary>
        /// Gets the sows batch command.
        /// </summary>
        /// <value>The sows batch command.</value>
        public ViewCommand SowsBatchCommand
        {
            get
            {
                // Returns the command bound to SowsBatchCommandProperty_Execute.
                return GetValue(SowsBatchCommandProperty);
            }
        }

        /// <summary>
        /// Executes the sows batch command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{InputBreedingFarrowingModule}"/> instance containing the event data.</param>
        private static void SowsBatchCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // Save the changements before import
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Same save-then-preload sequence, using the batch lookup.
                ShowListSows(e.EntityView, PreloadKind.SowsBatch);
            }
        }

        /// <summary>
        /// Other selection command.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> OtherSelectionCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("OtherSelectionCommand", OtherSelectionCommandProperty_Execute);

        /// <summary>
        /// Other selection
        /// </summary>
        public ViewCommand OtherSelectionCommand
        {
            get
            {
                // Returns the command bound to OtherSelectionCommandProperty_Execute.
                return GetValue(OtherSelectionCommandProperty);
            }
        }

        /// <summary>
        /// Command to view another selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OtherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // Save the changements before import
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Same save-then-preload sequence, using the other-selection lookup restricted to
                // the current unit.
                ShowListSows(e.EntityView, PreloadKind.OtherSelection);
            }
        }

        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> SowInputDelayCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("SowInputDelayCommand", SowInputDelayCommandProperty_Execute);

        /// <summary>
        /// Sow input delay
        /// </summary>
        public ViewCommand SowInputDelayCommand
        {
            get
            {
                // Returns the command bound to SowInputDelayCommandProperty_Execute.
                return GetValue(SowInputDelayCommandProperty);
            }
        }

        /// <summary>
        /// Command to view sows from the input delay lookup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void SowInputDelayCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // The wait status is shown before the save here, unlike in the other three preload
            // commands, so it also covers the save.
            Wait.ShowWaitStatus();
            // Save the changements before import
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Opens the input-delay preload only after a successful save.
                ShowListSows(e.EntityView, PreloadKind.SowInputDelay);
            }
        }

        /// <summary>
        /// Enumeration PreloadKind
        /// </summary>
        private enum PreloadKind
        {
            /// <summary>
            /// Preload none
            /// </summary>
            none,

            /// <summary>
            /// Preload sows to farrow
            /// </summary>
            SowsToFarrow,

            /// <summary>
            /// Preload sows of a batch
            /// </summary>
            SowsBatch,

            /// <summary>
            /// Preload other selection
            /// </summary>
            OtherSelection,

            /// <summary>
            /// Preload delays input
            /// </summary>
            SowInputDelay
        }

        /// <summary>
        /// Shows the list sows.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="preloadKind">Kind of the preload.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        private static void ShowListSows(InputBreedingFarrowingModule module, PreloadKind preloadKind)
        {
            // The helper is created per call, and handlers are attached through
            // LookupEvents[lookupHelper], so they are keyed to this helper instance only.
            var lookupHelper = LookupHelper.CreateHelper(module);

            switch (preloadKind)
            {
                case PreloadKind.SowsToFarrow:
                    // KindId names the lookup to open. The sows-to-farrow lookup also gets
                    // initialise and close handlers that feed it and then remember the minimum
                    // covering-to-farrowing interval.
                    lookupHelper.KindId = "SowsToFarrowModalLookup";
                    LookupSowsToFarrowModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowToFarrowParams>>(module.SowsToFarrowModuleLookup_Initialize);
                    LookupSowsToFarrowModule.LookupEvents[lookupHelper].Close += new EventHandler<CloseLookupModuleEventArgs<SowToFarrowParams>>(module.SowsToFarrowModuleLookup_Close);
                    break;
                case PreloadKind.SowsBatch:
                    // The batch lookup gets no extra handlers.
                    lookupHelper.KindId = "SowsBatchModalLookup";
                    break;
                case PreloadKind.OtherSelection:
                    lookupHelper.KindId = "SowOtherSelectionLookup";
                    // The other-selection lookup is restricted to the current production unit by
                    // LookupOtherSelection_Initialize.
                    LookupSowsOtherSelectionModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowFilter>>(module.LookupOtherSelection_Initialize);
                    break;
                case PreloadKind.SowInputDelay:
                    lookupHelper.KindId = "SowInputDelayModalLookup";
                    // The input-delay lookup is fixed to covering input delays by
                    // SowInputDelayLookup_Initialize.
                    LookupSowInputDelayModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowInputDelayParams>>(SowInputDelayLookup_Initialize);
                    break;
                default:
                    // PreloadKind.none, or any value not listed, throws NotSupportedException
                    // before a lookup opens.
                    throw new NotSupportedException();
            }
            // Single selection applies only when ShowTattooingNumber is set and the licence
            // includes the Breeding module. If either condition is missing, the lookup allows
            // several sows at once.
            lookupHelper.IsMultiSelection = !module.PreferenceInputProductionUnit.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.ShowTattooingNumber)
                                             || !LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.Breeding);

            // Nothing is built if the dialog is cancelled or OK is pressed with no key selected.
            if (lookupHelper.ShowDialog() == DialogResult.Ok && lookupHelper.SelectedKeys.Count > 0)
            {
                Wait.ShowWaitStatus();

                // brResult gathers every problem for one final report. farrowingSows collects the
                // sows that cannot receive a farrowing, and newEntities holds the rows to add.
                var brResult = new BusinessResult();
                var newEntities = new List<BreedingFarrowing>();
                var newEntity = new BreedingFarrowing();
                var farrowingSows = new List<FarrowingSow>();

                // Loads the chosen sows for the current unit. The lookup keys are objects and are
                // cast to Guid, so any non-Guid key throws here.
                var brSows = module.InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSows(module.CurrentNavigationContext.ProductionUnitId.Value, lookupHelper.SelectedKeys.Cast<Guid>().ToList());
                brResult.Merge(brSows);

                // If the sow load fails, no row is built, but the failure still reaches the
                // CheckBusinessResult call at the end.
                if (brResult.IsSuccess)
                {
                    // Only a grid sort on RegisterNoForSort (name compared case-insensitively)
                    // makes new rows be inserted in register order. Without one, PropertyName is
                    // empty and the rows are appended in load order.
                    var sortDescription = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName.Equals("RegisterNoForSort", StringComparison.InvariantCultureIgnoreCase));

                    foreach (var sow in brSows.Value)
                    {
                        // CanAddFarrowing gets the sow's events and its presence on the current
                        // unit. That presence is null when there is none, because FirstOrDefault
                        // is used. Rejected sows produce no row and are listed in one error
                        // afterwards.
                        if (!BreedingFarrowingRule.CanAddFarrowing(sow.Events, sow.Presences.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, module.CurrentNavigationContext.ProductionUnitId.Value))))
                        {
                            farrowingSows.Add(sow);
                        }
                        else
                        {
                            // The presence on the current unit supplies EntryParity, which is used
                            // only when the sow has no last event in its last parity.
                            var rangePresence = BreederRule.GetPresence(module.CurrentNavigationContext.ProductionUnitId.Value, sow.Presences);

                            // Parity is copied from the last event of the last parity. For
                            // example, a last event with parity 3 gives a row with parity 3.
                            // SowIdProperty_Changed computes parity differently, through
                            // SowRule.CalculateNewParity.
                            var lastEvent = BreedingFarrowingRule.GetLastEventLastParity(sow.Events);

                            newEntity = new BreedingFarrowing
                            {
                                Id = Guid.NewGuid()
                                ,
                                SowId = sow.Id
                                ,
                                Parity = lastEvent == null ? rangePresence.EntryParity : lastEvent.Parity.Value
                                ,
                                SowsGroupIds = sow.SowsGroupIds
                                ,
                                ToCull = sow.ToCull
                            };

                            // valeurs par défauts
                            module.CopyDefaultValue(newEntity);

                            // Farrowing numbers are initialised from the unit's input preferences
                            // after the defaults are copied, so they do not depend on the default
                            // values.
                            BreedingFarrowingRule.InitializeFarrowingNumbers(newEntity, module.PreferenceInputProductionUnit);

                            // Init RemarksValue and SowsGroupValue of newEntities
                            module.InitializeRemarkValues(newEntity);

                            // Init Localization
                            if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.LocalizationId) && sow != null)
                            {
                                if (!GuidHelper.IsNullOrEmpty(sow.LocalizationId))
                                {
                                    var localizationDataProvider = module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description);
                                    var brLocalization = localizationDataProvider.LoadLocalization(sow.LocalizationId.Value);

                                    if (module.CheckBusinessResult(brLocalization))
                                    {
                                        // The sow's localization is kept only when its substage
                                        // type accepts a farrowing event. Otherwise the row stays
                                        // without a localization.
                                        if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Farrowing, brLocalization.Value.SubStageType))
                                        {
                                            newEntity.LocalizationId = sow.LocalizationId;
                                        }
                                    }
                                }
                            }

                            // check
                            brResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => newEntity.SowId, BreedingFarrowingRule.CheckSow(sow)));


                            // Insertion sort on register number. Each new row is placed before the
                            // first already-built row that should follow it.
                            if (!string.IsNullOrEmpty(sortDescription.PropertyName))
                            {
                                // Starts at the end of the list, which is the position used when
                                // no existing row should come after the new sow.
                                int index = newEntities.Count;

                                for (int i = 0; i < newEntities.Count; i++)
                                {
                                    // newEntities only carries SowId, so each comparison reloads
                                    // the earlier row's sow from the provider to read its register
                                    // number.
                                    var oldSow = module.InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow(module.CurrentNavigationContext.ProductionUnitId.Value, newEntities[i].SowId);

                                    var oldRegisterNo = BreederRule.RegisterNoForSort(oldSow.RegisterNo);
                                    var newRegisterNo = BreederRule.RegisterNoForSort(sow.RegisterNo);

                                    // Ascending example with sort keys A10 and A30 already placed
                                    // and a new A20: A10 against A20 is not greater, A30 against
                                    // A20 is greater, so the index is 1 and the order becomes A10,
                                    // A20, A30. Descending uses the opposite test, and equal keys
                                    // keep arrival order.
                                    if ((sortDescription.Direction == System.ComponentModel.ListSortDirection.Ascending && string.Compare(oldRegisterNo, newRegisterNo, StringComparison.CurrentCultureIgnoreCase) > 0)
                                        || (sortDescription.Direction == System.ComponentModel.ListSortDirection.Descending && string.Compare(oldRegisterNo, newRegisterNo, StringComparison.CurrentCultureIgnoreCase) < 0))
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                // Inserts at the index found above. When the loop did not break,
                                // this is the end of the list.
                                newEntities.Insert(index, newEntity);
                            }
                            else
                            {
                                newEntities.Add(newEntity);
                            }
                        }
                    }
                }

                // add all entity
                if (newEntities.Any())
                {
                    // PreLoadState marks the bulk add. The finally block removes the state even
                    // when adding throws.
                    module.States.Include(PreLoadState);
                    try
                    {
                        // Adds all built rows in one call, in the order prepared above.
                        module.CurrentItems.AddRangeEntityWithoutMove(newEntities);
                    }
                    finally
                    {
                        module.States.Exclude(PreLoadState);
                    }
                }

                if (!farrowingSows.IsNullOrEmpty())
                {
                    // The message depends on the count. One refused sow is named by its register
                    // number. Two to five are listed one per line as a tab, a dash, the number and
                    // CRLF, so three sows give three such lines. More than five only give the
                    // count.
                    if (farrowingSows.Count == 1)
                    {
                        brResult.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing1", farrowingSows[0].RegisterNo);
                    }
                    else if (farrowingSows.Count > 1 && farrowingSows.Count <= 5)
                    {
                        var sows = string.Empty;
                        foreach (var farrowingSow in farrowingSows)
                        {
                            sows += "\t- " + farrowingSow.RegisterNo + "\r\n";
                        }
                        brResult.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing2", sows);
                    }
                    else if (farrowingSows.Count > 5)
                    {
                        brResult.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing3", farrowingSows.Count);
                    }
                }

                // One CheckBusinessResult call reports everything gathered: load errors, sow check
                // violations mapped onto SowId, and refused sows. The accepted rows are already in
                // the grid by then.
                module.CheckBusinessResult(brResult);
            }
        }

        /// <summary>
        /// Handles the Initialize event of the other selection lookup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{SowFilter}"/> instance containing the event data.</param>
        private void LookupOtherSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
        {
            // The cast throws InvalidOperationException when the navigation context has no
            // production unit.
            e.Params.ProductionUnitId = (Guid)CurrentNavigationContext.ProductionUnitId;
        }

        /// <summary>
        /// Handles the Initialize event of the SowInputDelayLookup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{SowInputDelayParams}"/> instance containing the event data.</param>
        private static void SowInputDelayLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowInputDelayParams> e)
        {
            // The input-delay preload always lists covering input delays, whatever kind the lookup
            // had before.
            e.Params.Kind = InputDelayKind.CoveringInputDelay;
        }

        /// <summary>
        /// Sows to farrow module lookup_ initialize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{SowToFarrowParams}"/> instance containing the event data.</param>
        private void SowsToFarrowModuleLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowToFarrowParams> e)
        {
            // Every opening starts without batch, sows group or localization filters, whatever the
            // lookup kept from an earlier use.
            e.Params.BatchId = null;
            e.Params.SowsGroupIds.Clear();
            e.Params.LocalizationIds.Clear();
            // The minimum interval comes from the remembered SowToFarrowParamsDefaultValue and
            // falls back to the preference limit only when none is remembered. DateFrom is the
            // default farrowing date, or today when there is none.
            e.Params.CoveringFarrowingIntervalMin = SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin != null ? SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin.Value : BreedingPreferenceContext.PreferenceLimit.CoveringFarrowingIntervalMin;
            e.Params.DateFrom = InputDefaultValue.FarrowingDate != null ? InputDefaultValue.FarrowingDate : DateTime.Today;
        }

        /// <summary>
        /// Sows to farrow module lookup_ close.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CloseLookupModuleEventArgs{SowToFarrowParams}"/> instance containing the event data.</param>
        private void SowsToFarrowModuleLookup_Close(object sender, CloseLookupModuleEventArgs<SowToFarrowParams> e)
        {
            // Stores the interval the user left in the lookup, so the next opening in this module
            // starts from it.
            SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin = e.Params.CoveringFarrowingIntervalMin;
        }

        /// <summary>
        /// Handles the Initialize event of the ThirdLookup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{ThirdParam}"/> instance containing the event data.</param>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // The cast throws when no farm is set. Employee and Contact are the same types
            // AddThird_Notified accepts.
            e.Params.FarmId = (Guid)CurrentNavigationContext.FarmId;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Employee, ThirdType.Contact };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Handles the Initialize event of the SowsGroupLookup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs{SowsGroupParams}"/> instance containing the event data.</param>
        private static void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // Only active sows groups are offered for the SowsGroupIds column.
            e.Params.IsActive = true;
        }
        #endregion

        #region DefaultValue

        /// <summary>
        /// Get the default value for  this module
        /// </summary>
        public DefaultValueBreedingFarrowing InputDefaultValue
        {
            // Defaults for new rows. LoadDefaultValues replaces the object, the default value form
            // edits it, and DefaultValueCommandProperty_Execute saves it. After LoadDefaultValues
            // it is never null.
            get;
            set;
        }

        /// <summary>
        /// Gets the default Value command.
        /// </summary>
        /// <value>The default Value command.</value>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> DefaultValueCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);

        /// <summary>
        /// Gets the Default Value command.
        /// </summary>
        /// <value>The Default Value command.</value>
        public ViewCommand DefaultValueCommand
        {
            get
            {
                // Returns the command that opens the default value form.
                return GetValue(DefaultValueCommandProperty);
            }
        }

        ///<summary>
        /// Keep a state for saving 'open default value form'
        ///</summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Executes the default value command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{InputBreedingFarrowingModule}"/> instance containing the event data.</param>
        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // The form receives the module itself, and the using block disposes it once the dialog
            // and any save are done.
            using (var form = new InputDefaultValueBreedingFarrowingForm(e.EntityView))
            {
                DialogResult res = DialogResult.Cancel;
                // While the form is open, _isOpenDefaultValueForm makes AddRemark_Notified and
                // AddThird_Notified ignore new remarks and thirds, so they do not land in the
                // grid's current row. The finally block clears the state even if ShowDialog
                // throws.
                e.EntityView.States.Include(_isOpenDefaultValueForm);
                try
                {
                    res = form.ShowDialog();
                }
                finally
                {
                    e.EntityView.States.Exclude(_isOpenDefaultValueForm);
                }

                if (res == DialogResult.Ok)
                {
                    // Saves the defaults only on OK, keyed on the same production unit and user
                    // that LoadDefaultValues reads.
                    BusinessResult businessResultDefaultValue = ServiceProviderHelper<IBreedingFarrowingService>.Instance.SaveDefaultValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.CurrentNavigationContext.POContext.UserId, e.EntityView.InputDefaultValue);

                    e.EntityView.CheckBusinessResult(businessResultDefaultValue);

                    // Runs the manager's CancelExecutedDefault for the module after the save
                    // attempt, whether CheckBusinessResult reported an error or not.
                    e.EntityView.Manager.CancelExecutedDefault(e.EntityView);
                }
            }

            // Whatever the dialog result, an empty grid receives one new row through
            // AddDispatched.
            if (e.EntityView.CurrentItems.IsEmpty())
            {
                e.EntityView.CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// Copies the default value.
        /// </summary>
        /// <param name="breedingFarrowing">The breeding farrowing.</param>
        private void CopyDefaultValue(BreedingFarrowing breedingFarrowing)
        {
            // FarrowingDate
            if (InputDefaultValue.FarrowingDate != null)
            {
                // Batch defaulting happens only with a default farrowing date. Without one,
                // neither the date nor the batch is touched.
                breedingFarrowing.FarrowingDate = InputDefaultValue.FarrowingDate.Value;

                BreedingEvent fertilizeCovering = null;
                // A row without a sow gets a batch computed from the farrowing date alone, with no
                // covering date or covering batch.
                if (!GuidHelper.IsNullOrEmpty(breedingFarrowing.SowId))
                {
                    fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(breedingFarrowing, InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, breedingFarrowing.SowId));
                }

                // Passes the fertilising covering's date and batch when one is found, otherwise
                // null. The event is a real farrowing, and no current batch (null) is given.
                BusinessResult<Guid?> businessResult = BatchHelper.GetDefaultBatch(
                    this,
                    UserContext.Current.Specification.Id,
                    (Guid)CurrentNavigationContext.ProductionUnitId,
                    fertilizeCovering != null ? fertilizeCovering.EventDate : null,
                    breedingFarrowing.FarrowingDate,
                    null,
                    BreedingEventKind.Farrowing,
                    BreedingEventNature.Real,
                    null,
                    (fertilizeCovering != null) ? fertilizeCovering.BatchId : null,
                    this.BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode,
                    this.BreedingPreferenceContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value),
                    ClientContext.Current.InstalledLicence.Country);

                // A failed batch computation is reported and leaves BatchId as it was, while the
                // default date stays set.
                if (CheckBusinessResult(businessResult))
                {
                    breedingFarrowing.BatchId = businessResult.Value;
                }
            }

            // operator
            if (InputDefaultValue.OperatorId.HasValue)
            {
                // The operator is copied only when a default exists, so an operator already on the
                // row is kept otherwise.
                breedingFarrowing.OperatorId = InputDefaultValue.OperatorId;
            }

            // sows groups
            if (InputDefaultValue.SowsGroupIds.Any())
            {
                // Non-empty default groups replace the row's groups entirely. An empty default
                // list leaves the row's groups untouched.
                breedingFarrowing.SowsGroupIds.Clear();
                breedingFarrowing.SowsGroupIds.AddRange(InputDefaultValue.SowsGroupIds);
            }

            if (InputDefaultValue.LocalizationId.HasValue)
            {
                // The default localization is copied without the occupancy check, because that
                // check runs only on the Changing event of the view property.
                breedingFarrowing.LocalizationId = InputDefaultValue.LocalizationId;
            }
        }

        /// <summary>
        /// Loads the default values of the current production unit and user.
        /// </summary>
        private void LoadDefaultValues()
        {
            // A fresh empty default object is set first, so InputDefaultValue is never null even
            // if the service fails or returns nothing. SowToFarrowParamsDefaultValue gets an empty
            // object only when it has none yet, and otherwise keeps its previous value.
            InputDefaultValue = new DefaultValueBreedingFarrowing();
            if (SowToFarrowParamsDefaultValue == null)
            {
                SowToFarrowParamsDefaultValue = new SowToFarrowParams();
            }

            // Defaults are stored per production unit and user. Both ids come from the current
            // navigation context, and a missing unit throws here.
            var brDefaultValues = ServiceProviderHelper<IBreedingFarrowingService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            // Each part of the answer is taken on its own. For example, a result carrying only
            // SowToFarrowParams leaves InputDefaultValue as the empty object created above.
            if (CheckBusinessResult(brDefaultValues) && brDefaultValues.Value != null)
            {
                if (brDefaultValues.Value.DefaultValueBreedingFarrowing != null)
                {
                    InputDefaultValue = brDefaultValues.Value.DefaultValueBreedingFarrowing;
                }

                if (brDefaultValues.Value.SowToFarrowParams != null)
                {
                    SowToFarrowParamsDefaultValue = brDefaultValues.Value.SowToFarrowParams;
                }
            }
        }
        #endregion

        #region InputIdentification

        /// <summary>
        /// Handles the PreviewEdit event of the BreedingFarrowingViewInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EntityInstancePropertyBaseEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView}"/> instance containing the event data.</param>
        private void BreedingFarrowingViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView> e)
        {
            // Only rows that are neither being added nor added are checked. Blocking sets
            // e.Handled and shows the violation messages.
            if (!e.EntityView.IsAdding && !e.EntityView.IsAdded)
            {
                if (!CheckSowAllreadyUsed(e.EntityView, e.EntityView.SowId).IsSuccess)
                {
                    DialogBox.ShowInformation(CheckSowAllreadyUsed(e.EntityView, e.EntityView.SowId).GetAllViolationMessages());
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles the Changing event of the SowIdProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView, System.Guid}"/> instance containing the event data.</param>
        void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.Guid> e)
        {
            // An empty Guid means no sow is chosen, so there is nothing to check. A conflicting
            // sow is reported through the row's CheckBusinessResult.
            if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                e.EntityView.CheckBusinessResult(CheckSowAllreadyUsed(e.EntityView, e.ProposedValue));
            }

        }

        /// <summary>
        /// Handles the Changed event of the SowIdProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView, System.Guid}"/> instance containing the event data.</param>
        private void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.Guid> e)
        {
            // Derived values are set only when a sow is chosen. Clearing the sow leaves parity,
            // groups and localization as they were.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                // Get the sow
                var sow = e.EntityView.Sow;

                #region Parity
                // Get the lastEvent
                var lastEvent = BreedingFarrowingRule.GetLastEventLastParity(sow.Events);

                // Get last event of Weaning
                var lastWeaning = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Weaning);

                // The presence on the current unit gives EntryParity, the starting point when the
                // sow has no event in its last parity.
                var rangePresence = BreederRule.GetPresence(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, sow.Presences);

                // With a last event, its kind, nature, date and parity feed the calculation, and
                // without one only the entry parity does. The last weaning date and
                // CoveringAbortionNewParityIntervalMin (0 when unset) come from DefaultContext,
                // not from the module's current context.
                var parity = lastEvent == null
                                ? SowRule.CalculateNewParity(rangePresence.EntryParity, null, null, null, null, BreedingEventKind.Farrowing, lastWeaning == null ? null : lastWeaning.EventDate, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault())
                                : SowRule.CalculateNewParity(rangePresence.EntryParity, lastEvent.Kind, lastEvent.Nature, lastEvent.EventDate, lastEvent.Parity, BreedingEventKind.Farrowing, lastWeaning == null ? null : lastWeaning.EventDate, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault());

                // A computed parity of 0 is stored as 1, so this handler never writes parity 0.
                if (parity == 0)
                {
                    parity = 1;
                }

                // Parity is written through SetValueWithoutEdit rather than the view's Parity
                // setter.
                e.EntityView.SetValueWithoutEdit(InputBreedingFarrowing.BreedingFarrowingView.ParityProperty, parity);
                #endregion

                // Groups are rebuilt on every sow change. Default groups take priority over the
                // sow's own groups, and with neither the list stays empty.
                e.EntityView.SowsGroupIds.Clear();
                if (InputDefaultValue.SowsGroupIds.Any())
                {
                    foreach (var sowsGroupId in InputDefaultValue.SowsGroupIds)
                    {
                        e.EntityView.SowsGroupIds.Add(sowsGroupId);
                    }
                }
                else if (e.EntityView.Sow.SowsGroupIds.Any())
                {
                    foreach (var sowsGroupId in e.EntityView.Sow.SowsGroupIds)
                    {
                        e.EntityView.SowsGroupIds.Add(sowsGroupId);
                    }
                }

                // _changeRegisterNo makes LocalizationIdProperty_Changing return at once while the
                // localization is reassigned below. The occupancy prompt therefore does not open
                // for a value derived from defaults or from the sow.
                States.Include(_changeRegisterNo);

                // Cleared first so that a localization left by a previously chosen sow does not
                // remain when neither the defaults nor the new sow provide one.
                e.EntityView.LocalizationId = null;

                if (!GuidHelper.IsNullOrEmpty(InputDefaultValue.LocalizationId))
                {
                    e.EntityView.LocalizationId = InputDefaultValue.LocalizationId;
                }
                else if (!GuidHelper.IsNullOrEmpty(e.EntityView.Sow.LocalizationId))
                {
                    var localizationDataProvider = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description);
                    var brLocalization = localizationDataProvider.LoadLocalization(e.EntityView.Sow.LocalizationId.Value);

                    if (e.EntityView.CheckBusinessResult(brLocalization))
                    {
                        // The sow's current localization is used only when its substage type
                        // accepts a farrowing.
                        if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Farrowing, brLocalization.Value.SubStageType))
                        {
                            e.EntityView.LocalizationId = e.EntityView.Sow.LocalizationId;
                        }
                    }
                }


                // The cull flag always follows the chosen sow.
                e.EntityView.ToCull = e.EntityView.Sow.ToCull;

                States.Exclude(_changeRegisterNo);
            }
        }

        /// <summary>
        /// Active only while SowIdProperty_Changed assigns the localization and the cull flag, and
        /// read only by LocalizationIdProperty_Changing.
        /// </summary>
        private readonly static State _changeRegisterNo = new State("ChangeRegisterNo");

        /// <summary>
        /// Check if the sow is allready used
        /// </summary>
        /// <param name="currentSowId">Sow to check id</param>
        /// <param name="currentView">The current view</param>
        /// <returns></returns>
        private BusinessResult CheckSowAllreadyUsed(InputBreedingFarrowing.BreedingFarrowingView currentView, Guid currentSowId)
        {
            var brResult = new BusinessResult();

            // A sow counts as used when another row (different Id) that is being added, added,
            // being modified or modified has the same SowId. Unchanged loaded rows do not count.
            // For example, with sow S on added row A, choosing S on row B fails, but choosing S
            // again on A passes.
            if (CurrentItems.Any(item => (item.IsAdding || item.IsAdded || item.IsModifying || item.IsModified) && !GuidHelper.IsEqual(currentView.Id, item.Id) && GuidHelper.IsEqual(currentSowId, item.SowId)))
            {
                brResult.AddError(BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Errors.BreederAllreadyUsed");
            }
            return brResult;
        }

        /// <summary>
        /// Handles the SetDefaultValues event of the BreedingFarrowingViewInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EntityInstancePropertySetDefaultValuesEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView}"/> instance containing the event data.</param>
        private void BreedingFarrowingViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView> e)
        {
            // valeurs par défauts
            CopyDefaultValue(e.NewEntity);

            // Init RemarksValue and SowsGroupValue of newEntities
            InitializeRemarkValues(e.NewEntity);
        }

        /// <summary>
        /// Initializes the remarks values.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void InitializeRemarkValues(BreedingFarrowing entity)
        {
            // InitializeRemarksValue
            entity.FarrowingRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Farrowing, SubConceptKind = RemarkSubConceptKind.BreedingFarrowing };
            // Both remark sets are created fresh, then completed with the previewed remarks of
            // their concept. The piglet set is loaded only when the farrowing set loaded
            // successfully.
            entity.PigletsRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Pigs, SubConceptKind = RemarkSubConceptKind.BreedingFarrowing };
            var brResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.BreedingFarrowing);
            if (CheckBusinessResult(brResult))
            {
                RemarkValuesView.CompleteRemarkValues(entity.FarrowingRemarkValues, brResult.Value);
                // InitializeSowsGroupValue
                var brResultPiglet = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Pigs, RemarkSubConceptKind.BreedingFarrowing);

                if (CheckBusinessResult(brResultPiglet))
                {
                    RemarkValuesView.CompleteRemarkValues(entity.PigletsRemarkValues, brResultPiglet.Value);
                }
            }
        }

        /// <summary>
        /// Handles the notified event of the AddRemark control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UINotifierAddedEventArgs{Remark}" /> instance containing the event data.</param>
        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            // Ignored while the default value form is open. A caller property and a current row
            // are also required.
            if (!States.IsActive(_isOpenDefaultValueForm))
            {
                if (e.PropertyCaller != null && CurrentItems.CurrentItem != null)
                {
                    // A Pigs remark goes into the piglet remark line, and any other concept goes
                    // into the farrowing remark line. An edit is opened on the current line before
                    // its remark id and value kind are set.
                    if (e.Value.ConceptKind == RemarkConceptKind.Pigs)
                    {
                        CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.BeginEdit();
                        CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
                        CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
                    }
                    else
                    {
                        CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.BeginEdit();
                        CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
                        CurrentItems.CurrentItem.FarrowingRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
                    }
                }
            }
        }
        #endregion

        #region InputFarrowingNumbers
        /// <summary>
        /// Handles the Manager AfterSaveExecuted event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/> instance containing the event data.</param>
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs on every row in the grid, not only on the rows that were saved.
            foreach (var breedingFarrowing in CurrentItems)
            {
                breedingFarrowing.InitializeValuesWithPreference();
            }
        }

        /// <summary>
        /// Handles the LivebornNumberProperty Changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{BreedingFarrowing, Int32?}" /> instance containing the event data.</param>
        private void LivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, int?> e)
        {
            var livebornNumber = e.CurrentValue;
            if (livebornNumber != null && InputDefaultValue != null && InputDefaultValue.LivebornAverageWeight != null)
            {
                // The total weight is the liveborn count times the default average weight. For
                // example, 12 liveborn at 1.4 gives 16.8. Without a count or a default average
                // weight, the stored weight is left unchanged.
                e.EntityView.LivebornTotalWeight = (decimal?)e.CurrentValue * InputDefaultValue.LivebornAverageWeight;
            }
        }
        #endregion

        #region InputSituation

        #region FarrowingDate
        /// <summary>
        /// Handles the Changed event of the FarrowingDateProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView,System.Nullable{System.DateTime}}"/> instance containing the event data.</param>
        private void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.DateTime?> e)
        {
            BreedingEvent lastCovering = null;
            if (e.EntityView.Sow != null)
            {
                // The covering is looked up from the row's UpdatingEntity and its sow. A row
                // without a sow gets no covering date or covering batch.
                lastCovering = BreedingFarrowingRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
            }

            // The covering date is passed only when a covering exists and
            // IsCoveringDateRecalculateFromFarrowingDate is off. The covering's batch is passed
            // whenever a covering exists, together with the row's current BatchId.
            var brResult = BatchHelper.GetDefaultBatch(
                this,
                UserContext.Current.Specification.Id,
                (Guid)CurrentNavigationContext.ProductionUnitId,
                (lastCovering != null && !this.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate) ? lastCovering.EventDate : null,
                e.CurrentValue,
                null,
                BreedingEventKind.Farrowing,
                BreedingEventNature.Real,
                e.EntityView.BatchId,
                (lastCovering != null) ? lastCovering.BatchId : null,
                PreferenceBatchesManagement.BatchesManagementMode,
                PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country);

            // A failure here just leaves BatchId unchanged. The Changing handler has already
            // reported the result of the same computation for this date.
            if (brResult.IsSuccess)
            {
                e.EntityView.BatchId = brResult.Value;
            }
        }

        /// <summary>
        /// Handles the Changing event of the FarrowingDateProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{BreedingFarrowing,InputBreedingFarrowing.BreedingFarrowingView,System.Nullable{System.DateTime}}"/> instance containing the event data.</param>
        private void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, System.DateTime?> e)
        {
            BreedingEvent lastCovering = null;
            if (e.EntityView.Sow != null)
            {
                lastCovering = BreedingFarrowingRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
            }

            // Only reports the batch computation for the proposed date. The batch itself is
            // assigned later, in FarrowingDateProperty_Changed.
            e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(
                this,
                UserContext.Current.Specification.Id,
                (Guid)CurrentNavigationContext.ProductionUnitId,
                (lastCovering != null && !this.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate) ? lastCovering.EventDate : null,
                e.ProposedValue,
                null,
                BreedingEventKind.Farrowing,
                BreedingEventNature.Real,
                e.EntityView.BatchId,
                (lastCovering != null) ? lastCovering.BatchId : null,
                PreferenceBatchesManagement.BatchesManagementMode,
                PreferenceAverageValue,
                ClientContext.Current.InstalledLicence.Country));
        }
        #endregion

        #region InputLocation

        /// <summary>
        /// Localizations the id property_ changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{BreedingFarrowing, Guid?}"/> instance containing the event data.</param>
        private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingFarrowing, InputBreedingFarrowing.BreedingFarrowingView, Guid?> e)
        {
            // Skipped while SowIdProperty_Changed sets the localization derived from defaults or
            // the sow.
            if (States.IsActive(_changeRegisterNo))
            {
                return;
            }

            // Clearing the localization (null) needs no occupancy check.
            if (e.ProposedValue.HasValue)
            {
                var brResult = new BusinessResult();
                var registerNo = string.Empty;
                bool uniqueSow = false;
                var brPlaceUniqueResult = new BusinessResult<List<ProductionUnitBreeder>>();

                var brLocalization = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                brResult.Merge(brLocalization);
                if (brLocalization != null && brLocalization.IsSuccess)
                {
                    // Only single-place localizations (PlaceNumber 1) are checked. Multi-place
                    // ones are accepted without a question.
                    if (brLocalization.Value.PlaceNumber == 1)
                    {
                        // Asks the localization service which breeders occupy that place.
                        brPlaceUniqueResult = ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(e.ProposedValue.Value);

                        brResult.Merge(brPlaceUniqueResult);
                        if (brResult.IsSuccess)
                        {
                            // Other editable grid rows that are pending (adding, added, modifying
                            // or modified) and already point at the proposed localization.
                            var uniqueSows = CurrentItems.Where(item => !item.IsReadOnly &&
                                     !GuidHelper.IsNullOrEmpty(item.LocalizationId) &&
                                    (GuidHelper.IsEqual(item.LocalizationId, e.ProposedValue.Value)) &&
                                    (item.IsAdding || item.IsAdded || item.IsModified || item.IsModifying)
                                    ).ToList();

                            if (!uniqueSows.IsNullOrEmpty())
                            {
                                // A grid occupant's register number is preferred for the message
                                // over the one returned by the service.
                                registerNo = uniqueSows[0].Sow.RegisterNo;
                            }

                            if (brPlaceUniqueResult.IsSuccess && !brPlaceUniqueResult.Value.IsNullOrEmpty())
                            {
                                // The place counts as occupied when any occupant is not this row's
                                // sow, or when there is more than one occupant. For example, if
                                // only this sow is there, the place is free. If this sow and
                                // another are there, it is occupied.
                                if (brPlaceUniqueResult.Value.Exists(item => !GuidHelper.IsEqual(item.Id, e.EntityView.SowId)) || brPlaceUniqueResult.Value.Count > 1)
                                {
                                    uniqueSow = true;
                                    if (StringHelper.IsNullOrEmpty(registerNo))
                                    {
                                        registerNo = brPlaceUniqueResult.Value[0].RegisterNo;
                                    }
                                }
                            }
                            if (!StringHelper.IsNullOrEmpty(registerNo))
                            {
                                // The confirmation names the place's full path code and the
                                // occupant. On OK, competing grid rows lose their localization,
                                // and occupants known to the service are freed through
                                // SetFreeSowsLocalization.
                                if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode(e.ProposedValue.Value), registerNo)) == MessageBoxResult.OK)
                                {

                                    // obligation d'enlever la précedente localisation
                                    if (uniqueSows != null && uniqueSows.Any())
                                    {
                                        foreach (var item in uniqueSows)
                                        {
                                            item.SetValueWithoutEdit(InputBreedingFarrowing.BreedingFarrowingView.LocalizationIdProperty, null);
                                        }
                                    }

                                    if (uniqueSow)
                                    {
                                        var brAffect = ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
                                        brResult.Merge(brAffect);
                                    }
                                }
                                else
                                {
                                    // On refusal, LocalizationOccupied is recorded on the change's
                                    // own business result, with the occupant's register number.
                                    e.BusinessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo);
                                }
                            }
                        }
                        // Reports the merged result: localization load, occupancy query and any
                        // freeing call.
                        e.EntityView.CheckBusinessResult(brResult);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the localization full path code.
        /// </summary>
        /// <param name="localizationId">The localization id.</param>
        /// <returns>string localization code</returns>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            // Reports a failed path lookup and then returns null instead of a code.
            var brResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
            CheckBusinessResult(brResult);
            if (!brResult.IsSuccess)
            {
                return null;
            }
            return brResult.Value;
        }

        #endregion

        #region operator

        /// <summary>
        /// Executes when add a third.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UINotifierAddedEventArgs{Third}"/> instance containing the event data.</param>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (!States.IsActive(_isOpenDefaultValueForm))
            {
                if (CurrentItems.CurrentItem != null)
                {
                    // Only Employee and Contact thirds become operators, matching the types
                    // offered by the operator lookup.
                    if (e.Value.ThirdType == ThirdType.Employee || e.Value.ThirdType == ThirdType.Contact)
                    {
                        CurrentItems.CurrentItem.BeginEdit();
                        CurrentItems.CurrentItem.OperatorId = e.Value.Id;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Save

        protected override BusinessResult<IList<BreedingFarrowing>> Load()
        {
            Wait.ShowWaitStatus();
            var result = new BusinessResult<IList<BreedingFarrowing>>();

            // Queries only when DateFrom, DateTo or BatchId is set. Otherwise an empty list is
            // returned without a service call, so an unfiltered grid starts empty.
            if (FilterModule.CurrentItem.DateFrom != null || FilterModule.CurrentItem.DateTo != null || !GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.BatchId))
            {
                // One service call returns the farrowings of the filter together with their sows.
                var brResult = ServiceProviderHelper<IBreedingFarrowingService>.Instance.LoadFarrowings((Guid)CurrentNavigationContext.ProductionUnitId, FilterModule.CurrentEntity);

                result.Merge(brResult);
                if (result.IsSuccess && brResult.Value != null)
                {
                    result.Value = brResult.Value.Farrowings;
                    if (!brResult.Value.Sows.IsNullOrEmpty())
                    {
                        foreach (var sow in brResult.Value.Sows)
                        {
                            // Sows are added to the provider's cache, which later LoadSow calls in
                            // Save, EntityToText and the sort insertion read.
                            InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).AddToCache((Guid)CurrentNavigationContext.ProductionUnitId, sow);
                        }

                        // Remark values of both concepts are completed only inside this branch,
                        // that is, when the service returned sows.
                        var brRemarks = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.BreedingFarrowing);
                        result.Merge(brRemarks);
                        if (result.IsSuccess)
                        {
                            foreach (var farrowing in result.Value)
                            {
                                RemarkValuesView.CompleteRemarkValues(farrowing.FarrowingRemarkValues, brRemarks.Value);
                            }
                            // Reuses brRemarks for the piglet concept. A failure stops completion
                            // and fails the whole load result.
                            brRemarks = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Pigs, RemarkSubConceptKind.BreedingFarrowing);
                            result.Merge(brRemarks);

                            if (result.IsSuccess)
                            {
                                foreach (var farrowing in result.Value)
                                {
                                    RemarkValuesView.CompleteRemarkValues(farrowing.PigletsRemarkValues, brRemarks.Value);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // No filter criteria: an empty list, which still counts as a successful load.
                result.Value = new List<BreedingFarrowing>();
            }

            return result;
        }

        protected override void AfterLoad()
        {
            base.AfterLoad();
            // Totals are recomputed from the freshly loaded rows after the base processing, using
            // the sums registered in InitDataTotal.
            CurrentItems.DataTotal.InitTotals(CurrentItems);
        }

        /// <summary>
        /// Saves the specified added entities.
        /// </summary>
        /// <param name="addedEntities">The added entities.</param>
        /// <param name="updatedEntities">The updated entities.</param>
        /// <param name="deletedEntities">The deleted entities.</param>
        /// <returns>Business result</returns>
        protected override BusinessResult<IList<BreedingFarrowing>> Save(IList<BreedingFarrowing> addedEntities, IList<BreedingFarrowing> updatedEntities, IList<BreedingFarrowing> deletedEntities)
        {
            if (addedEntities == null)
            {
                // Only addedEntities is checked for null. The updated and deleted lists are
                // dereferenced later without a check.
                throw new ArgumentNullException("addedEntities");
            }

            var brResult = new BusinessResult<IList<BreedingFarrowing>>();

            // Check
            if (brResult.IsSuccess)
            {
                foreach (var entity in addedEntities)
                {
                    // recupérer la truie
                    var sow = Data.CloneableManager.DeepCopy(InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow((Guid)CurrentNavigationContext.ProductionUnitId, entity.SowId));

                    // Liste des sites sur lesquels on doit obtenir les lots
                    var batchSchedules = new Dictionary<Guid, BatchSchedule>();
                    // Batch schedules are collected for every unit where the sow has events, plus
                    // the current one. Distinct and the Contains test keep the keys unique,
                    // because Dictionary.Add throws on a duplicate. For example, events on U1, U1
                    // and U2 with current unit U3 give U1, U2 and U3.
                    var productionUnitIds = sow.Events.Select(item => item.ProductionUnitId).Distinct().ToList();
                    if (!productionUnitIds.Contains(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault()))
                    {
                        productionUnitIds.Add(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                    }

                    foreach (var productionUnitId in productionUnitIds)
                    {
                        var brBatchSchedule = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
                        brResult.Merge(brBatchSchedule);
                        // A failed schedule load is merged into the errors, and a null schedule is
                        // just left out of the dictionary.
                        if (brBatchSchedule.IsSuccess && brBatchSchedule.Value != null)
                        {
                            batchSchedules.Add(productionUnitId, brBatchSchedule.Value);
                        }
                    }

                    // Each added row is checked against its sow, the unit's preferences, limits
                    // and averages, and the schedules collected above.
                    brResult.Merge(BreedingFarrowingRule.Check(entity, sow, CurrentNavigationContext.ProductionUnitId.Value, PreferenceInputProductionUnit, BreedingPreferenceContext.PreferenceLimit, PreferenceAverageValue, batchSchedules, false));
                }
            }

            // Check on current item when business rule change coveringDate when FarrowingDate changing
            if (brResult.IsSuccess)
            {
                // The second pass covers every grid row flagged added or modified, not only
                // addedEntities. Rows without a farrowing date are skipped.
                foreach (var entity in CurrentItems)
                {
                    if (entity.IsAdded || entity.IsModified)
                    {
                        if (entity.FarrowingDate != null)
                        {
                            var fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(entity.UpdatingEntity, entity.Sow);
                            BatchBreedingEventParams batchParams = null;
                            // Without a fertilising covering, the check gets no covering date and
                            // no previous batch. With one, its date and batch are passed.
                            if (fertilizeCovering == null)
                            {
                                batchParams = new BatchBreedingEventParams
                                {
                                    Id = entity.Id,
                                    Kind = BreedingEventKind.Farrowing,
                                    Nature = BreedingEventNature.Real,
                                    BatchId = entity.BatchId,
                                    CoveringDate = null,
                                    FarrowingDate = entity.FarrowingDate,
                                    WeaningDate = null,
                                    PreviousBatchId = null
                                };
                            }
                            else
                            {
                                batchParams = new BatchBreedingEventParams
                                {
                                    Id = entity.Id,
                                    Kind = BreedingEventKind.Farrowing,
                                    Nature = BreedingEventNature.Real,
                                    BatchId = entity.BatchId,
                                    CoveringDate = fertilizeCovering.EventDate,
                                    FarrowingDate = entity.FarrowingDate,
                                    WeaningDate = null,
                                    PreviousBatchId = fertilizeCovering.BatchId
                                };
                            }
                            var plannedEventParams = new List<BatchBreedingEventParams>() { batchParams };
                            // Each row is checked alone as a one-element list, and its violations
                            // are mapped onto BatchId.
                            var brPlannedEvents = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), plannedEventParams);
                            brResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entity.BatchId, brPlannedEvents));
                        }
                    }
                }
            }

            // Save
            if (brResult.IsSuccess)
            {
                // Added and updated rows are sent whole, and deleted rows by id only.
                var brSave = ServiceProviderHelper<IBreedingFarrowingService>.Instance.SaveFarrowings(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, addedEntities.ToList(), updatedEntities.ToList(), deletedEntities.Select(item => item.Id).ToList());
                brResult.Merge(brSave);

                // The returned Value holds only the deletions the server refused. For example,
                // deleting three rows with one refused returns a list with that one entity.
                if (brResult.IsSuccess && brSave.Value != null)
                {
                    // Return the entities that could not be deleted
                    brResult.Value = deletedEntities.Where(entity => brSave.Value.NotDeletedIds.Contains(entity.Id)).ToList();

                    // Add sows to cache
                    foreach (var sow in brSave.Value.Sows)
                    {
                        // Sows returned by the save are added to the cache, so later lookups read
                        // their state after the save.
                        InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, sow);
                    }

                    // Refresh Views
                    foreach (var entityView in CurrentItems)
                    {
                        // Every view in the grid is refreshed, not only the saved ones.
                        entityView.Refresh();
                    }
                }
            }

            if (brResult.IsSuccess)
            {
                // Statistics are updated only after a fully successful save, and the result of
                // this asynchronous call is not waited for here.
                InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
            }

            return brResult;
        }

        protected override string GetNotDeleteOneMessageResourceId
        {
            get
            {
                // Returns the resolved text, not a resource key. The three properties below do the
                // same.
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeletedOne");
            }
        }

        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeletedLimited1");
            }
        }

        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeletedLimited2");
            }
        }

        protected override string GetNotDeleteMoreMessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeletedMore");
            }
        }

        /// <summary>
        /// Gets the delete many items request message resource id.
        /// </summary>
        /// <param name="views">The views.</param>
        /// <returns></returns>
        protected override string GetDeleteManyItemsRequestMessageResourceId(IEnumerable<InputBreedingFarrowing.BreedingFarrowingView> views)
        {
            var deleteMsg = false;
            // The row count is inserted into the base message. views is enumerated again by each
            // Any and Count call.
            var messageDelete = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.ManyDeleteRequestMessage", views.Count());

            // A row counts as tattooed when its female, male and stillborn tattooing numbers add
            // up to more than zero, for example 0, 0 and 2. It counts as treated when
            // MinPigletHealthTreatmentDate is set.
            var tattooing = views.Any(item => (item.FemalesTattooingNumber + item.MalesTattooingNumber + item.StillbornsTattooingNumber) > 0);
            var pigletTreatment = views.Any(item => item.MinPigletHealthTreatmentDate != null);

            if (tattooing)
            {
                deleteMsg = true;
                messageDelete += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.ManyDeleteRequestMessageWithTattooing", views.Count());
            }
            if (pigletTreatment)
            {
                deleteMsg = true;
                messageDelete += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.ManyDeleteRequestMessageWithPigletTreatment", views.Count());
            }
            // Returns an empty string when no row is tattooed or treated. The warning text is
            // built only for those cases.
            if (!deleteMsg)
            {
                return string.Empty;
            }
            return messageDelete;
        }

        /// <summary>
        /// Gets the delete request message resource id.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>Return is delete is valid.</returns>
        protected override string GetDeleteRequestMessageResourceId(InputBreedingFarrowing.BreedingFarrowingView view)
        {
            if (view == null)
            {
                // A null view throws ArgumentNullException.
                throw new ArgumentNullException("view");
            }
            var deleteMsg = false;

            // Same tattooing and treatment tests as the many-row version, applied to one row.
            var tattooing = (view.FemalesTattooingNumber + view.MalesTattooingNumber + view.StillbornsTattooingNumber) > 0;
            var pigletTreatment = view.MinPigletHealthTreatmentDate != null;

            var messageDelete = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.DeleteRequestMessage");

            if (tattooing)
            {
                deleteMsg = true;
                messageDelete += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.DeleteRequestMessageWithTattooing");
            }
            if (pigletTreatment)
            {
                deleteMsg = true;
                messageDelete += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.DeleteRequestMessageWithPigletTreatment");
            }
            if (!deleteMsg)
            {
                return string.Empty;
            }
            return messageDelete;
        }

        /// <summary>
        /// Entities to text.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>Message with error</returns>
        protected override string EntityToText(BreedingFarrowing entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // The sow is read through the provider. FarrowingDate.Value below throws when the
            // entity has no farrowing date.
            var sow = InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow((Guid)CurrentNavigationContext.ProductionUnitId, entity.SowId);
            if (sow != null)
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.NotDeleted", sow.RegisterNo, entity.FarrowingDate.Value);
            }
            // An empty string is returned when the sow cannot be found.
            return string.Empty;
        }
        #endregion

        #region Gestion des mortalités

        /// <summary>
        /// Gets the piglets mortalities command.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingFarrowingModule> PigletsMortalitiesCommandProperty = new ViewCommandProperty<InputBreedingFarrowingModule>("PigletsMortalitiesCommand", PigletsMortalitiesCommandProperty_Execute, new ExtendedKeyGesture(System.Windows.Input.Key.F4));

        /// <summary>
        /// Gets the piglets mortalities command.
        /// </summary>
        public ViewCommand PigletsMortalitiesCommand
        {
            get
            {
                // Returns the piglet mortality command, bound to the F4 key through
                // ExtendedKeyGesture in its property definition.
                return GetValue(PigletsMortalitiesCommandProperty);
            }
        }

        /// <summary>
        /// Executes the piglets mortalities command.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{InputBreedingFarrowingModule}"/> instance containing the event data.</param>
        private static void PigletsMortalitiesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingModule> e)
        {
            // Requires a current row and dead-piglet input switched on. Otherwise the command does
            // nothing.
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false))
                {
                    var param = new PigletMortalityValuesParameter();
                    param.Context = e.EntityView;
                    // Only existing mortality lines with a Number are handed to the dialog.
                    param.PigletMortalityValues = e.EntityView.CurrentItems.CurrentItem.PigletMortalityValues.Select(item => item.UpdatingEntity).Where(item => item.Number != null).ToList();
                    // The dialog commits through SavePigletMortalityValues on this module.
                    param.SaveHandler = e.EntityView.SavePigletMortalityValues;
                    // The initial date for new lines is the farrowing date, or FarrowingDateInit
                    // when the row has no date yet.
                    param.PigletMortalityValueDateInit = e.EntityView.CurrentItems.CurrentItem.FarrowingDate ?? e.EntityView.CurrentItems.CurrentItem.FarrowingDateInit;
                    param.IntervalDateMin = e.EntityView.CurrentItems.CurrentItem.FarrowingDate;
                    // Allowed dates run from the farrowing date to that date plus
                    // WeaningPigletsAgeMax days, with 0 days when unset. For example, day D with a
                    // limit of 28 gives D+28. Without a farrowing date, both bounds are null.
                    param.IntervalDateMax = param.IntervalDateMin == null ? null : (DateTime?)param.IntervalDateMin.Value.AddDays(BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
                    param.IntervalDateErrorMessage = ApplicationResources.Instance.GetString("Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenFarrowingDateAndWeaningDateMax", param.IntervalDateMax);
                    param.HandlerEventKind = BreedingEventKind.Farrowing;
                    param.ProductionUnitId = e.EntityView.CurrentNavigationContext.ProductionUnitId.Value;
                    param.LivebornNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.LivebornNumber;
                    param.AdoptedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.AdoptedNumber;
                    param.RemovedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.RemovedNumber;
                    param.FarrowingDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.FarrowingDate;

                    // While the dialog is open, _isOpenInputPigletMortaliesForm makes
                    // AddPigletMortality_Notified ignore new causes. The finally block clears the
                    // state.
                    e.EntityView.States.Include(_isOpenInputPigletMortaliesForm);
                    try
                    {
                        InputPigletMortalityValuesFormProxy.Instance.ShowDialog(false, param);
                    }
                    finally
                    {
                        e.EntityView.States.Exclude(_isOpenInputPigletMortaliesForm);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the piglet mortality values.
        /// </summary>
        /// <param name="pigletMortalityValues">The piglet mortality values.</param>
        /// <returns>Business result</returns>
        private BusinessResult SavePigletMortalityValues(List<PigletMortalityValue> pigletMortalityValues)
        {
            var brResult = new BusinessResult();

            // Works on the current row's UpdatingEntity and writes the result back through
            // SetValues at the end.
            var currentItem = CurrentItems.CurrentItem.UpdatingEntity;

            if (currentItem.FarrowingDate != null)
            {
                // Sum skips null Numbers. For example, lines of 3 and 1 give 4: a DeadNumber of 2
                // is raised to 4, while 5 stays 5. The dead count is never lowered here, and
                // nothing is adjusted without a farrowing date.
                var totalNumber = pigletMortalityValues.Sum(item => item.Number);
                if (totalNumber != null)
                {
                    if (currentItem.DeadNumber < totalNumber)
                    {
                        currentItem.DeadNumber = (int)totalNumber;
                    }
                }
            }

            if (brResult.IsSuccess)
            {
                // Replaces the row's mortality lines with the list from the dialog, then pushes
                // the updated entity back into the row's view.
                currentItem.PigletMortalityValues = pigletMortalityValues;

                CurrentItems.CurrentItem.SetValues(currentItem, true);
            }
            return brResult;
        }

        /// <summary>
        /// State held while the mortality dialog is open and read by AddPigletMortality_Notified.
        /// </summary>
        private static readonly State _isOpenInputPigletMortaliesForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Handles the notified event of the AddPigletMortality control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UINotifierAddedEventArgs{PigletMortality}" /> instance containing the event data.</param>
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
        {
            if (!States.IsActive(_isOpenInputPigletMortaliesForm))
            {
                // Needs a current row with mortality lines and a current line. The cause is
                // written into that line after an edit is opened on it.
                if (CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty() && CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem != null)
                {
                    CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.BeginEdit();
                    CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
                }
            }
        }

        #endregion

        #region Datatotal
        /// <summary>
        /// Initializes the data total.
        /// </summary>
        private void InitDataTotal()
        {
            // The sum keys must match the names that LivebornTotalWeightAverage and
            // LivebornAverageWeightAverage pass to GetTotal.
            CurrentItems.DataTotal.AddSum("LivebornNumberSum", InputBreedingFarrowing.BreedingFarrowingView.LivebornNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("TotalBornNumberSum", InputBreedingFarrowing.BreedingFarrowingView.TotalBornNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("StillbornNumberSum", InputBreedingFarrowing.BreedingFarrowingView.StillbornNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("MummifiedNumberSum", InputBreedingFarrowing.BreedingFarrowingView.MummifiedNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("MaleLivebornNumberSum", InputBreedingFarrowing.BreedingFarrowingView.MaleLivebornNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("FemaleLivebornNumberSum", InputBreedingFarrowing.BreedingFarrowingView.FemaleLivebornNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("AdoptedNumberSum", InputBreedingFarrowing.BreedingFarrowingView.AdoptedNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("RemovedNumberSum", InputBreedingFarrowing.BreedingFarrowingView.RemovedNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("DeadNumberSum", InputBreedingFarrowing.BreedingFarrowingView.DeadNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("KeptNumberSum", InputBreedingFarrowing.BreedingFarrowingView.KeptNumberProperty.Name);
            // The tattooing sum uses the literal property name TattooingNumber instead of a view
            // property descriptor.
            CurrentItems.DataTotal.AddSum("TattooingNumberSum", "TattooingNumber");
            CurrentItems.DataTotal.AddSum("LivebornTotalWeightSum", InputBreedingFarrowing.BreedingFarrowingView.LivebornTotalWeightProperty.Name);
        }

        /// <summary>
        /// Gets the average liveborn total weight of the farrowings with a weight.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.LivebornTotalWeightSum")]
        [DependOn("CurrentItems.Count")]
        public decimal LivebornTotalWeightAverage
        {
            get
            {
                // Stays 0 when there are no rows, no totals, or no row with a weight.
                decimal value = 0m;

                if (!CurrentItems.IsNullOrEmpty() && CurrentItems.HasDataTotal)
                {
                    if (CurrentItems.Where(item => item.LivebornTotalWeight != null).Count() > 0)
                    {
                        // The divisor counts only weighed rows. For example, weights of 15.0 and
                        // 17.0 plus one row without a weight give 32.0 divided by 2, which is
                        // 16.0.
                        value = (decimal)(CurrentItems.DataTotal.GetTotal("LivebornTotalWeightSum").GetValueOrDefault(0) / CurrentItems.Where(item => item.LivebornTotalWeight != null).Count());
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Gets the LivebornAverageWeight.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.LivebornTotalWeightSum")]
        [DependOn("CurrentItems.DataTotal.LivebornNumberSum")]
        public decimal LivebornAverageWeightAverage
        {
            get
            {
                if (CurrentItems != null && CurrentItems.HasDataTotal)
                {
                    // Only liveborn counts of weighed rows enter the divisor, so a row with a
                    // count but no weight does not dilute the average. For example, weights of 15
                    // and 17 with 12 and 14 liveborn give 32 divided by 26, about 1.23.
                    var livebornNumber = CurrentItems.Where(item => item.LivebornTotalWeight != null).Sum(item => item.LivebornNumber);
                    if (livebornNumber.GetValueOrDefault(0) > 0)
                    {
                        // The total weight sum is divided by the liveborn count of weighed rows.
                        // The result is 0 when that count is 0 or unset.
                        return CurrentItems.DataTotal.GetTotal("LivebornTotalWeightSum").GetValueOrDefault(0) / (decimal)livebornNumber.Value;
                    }
                    return 0m;
                }
                return 0m;
            }
        }
        #endregion
    }
}
