/*
 * Records breeding animals leaving a production unit as an editable list, and loads saved outputs
 * only when the period filter holds a date or a batch. New rows take their values from an editable
 * default-value object, and that dialog opens when the module initializes and again on command.
 * Three preload commands save pending edits and open a multi-select sow lookup. Each sow picked is
 * added as a new output unless it is already entered or already has an output date. Validation
 * runs for each row and again for each added or modified row during Save. It can open a weaning
 * dialog, and the row's CanShowAutomaticWeaning flag tells Save to copy that weaning into the
 * entity it sends. Two State flags mute the notifier handlers and validation while the default
 * form is open or preloaded rows are being added.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Used if showing the input breeding output screen
    /// </summary>
    public class InputBreedingOutputModule : POInputListModule<BreedingOutput, InputBreedingOutput.BreedingOutputView>
    {
        /// <summary>
        /// Specifies the type of a breeding output preload
        /// </summary>
        public enum PreloadKind
        {
            /// <summary>
            /// No preload type specified (Should not happen)
            /// </summary>
            none,
            /// <summary>
            /// Sows to cull
            /// </summary>
            SowsToCull,
            /// <summary>
            /// Other selection
            /// </summary>
            OtherSelection,
            /// <summary>
            /// Sow input delay
            /// </summary>
            SowInputDelay
        }

        #region Property

        /// <summary>
        /// Defines the command used to show sow career sheet preview
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> ShowSowCareerSheetPreviewCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "ShowSowCareerSheetPreviewCommand",
            ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Defines the command used to show default value form
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> DefaultValueCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "DefaultValueCommand",
            DefaultValueCommandProperty_Execute);

        /// <summary>
        /// Included only while OpenDefaultValue shows its dialog. The three notifier handlers check
        /// it, so a culling cause, third or remark created during that dialog is not written into
        /// the current row.
        /// </summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Defines the date extension changed property
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewValueProperty<InputBreedingOutputModule, bool> BreedingPreferenceContextChangedProperty =
            new ViewBase<ListOfEntities<BreedingOutput>>.ViewValueProperty<InputBreedingOutputModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Backing store for BreedingPreferenceContext. The static constructor hooks its Changed
        /// event to a handler that assigns DefaultContext back through the public setter.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<BreedingOutput>, InputBreedingOutputModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<BreedingOutput>, InputBreedingOutputModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Included only while ShowListSows adds its preloaded rows.
        /// BreedingOutputViewInstance_Validating skips CheckBreedingOutput while it is active, so
        /// adding a batch of rows does not validate each one or open a weaning dialog for it.
        /// </summary>
        private static readonly State _preLoadState = new State("PreLoad");
        private static readonly State _isLoadingWeaning = new State("LoadingWeaning");

        /// <summary>
        /// Defines the <see cref="InputBreedingOutputModule.SowsToCullCommand"/> property .
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> SowsToCullCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "SowsToCullCommand",
            (sender, e) =>
            {
                // The wait status is shown before the save, because the save and the later lookup
                // load can both take time.
                Wait.ShowWaitStatus();

                // Pending edits are saved first. The lookup opens only when that save reports
                // success, so preloaded rows are never mixed with unsaved, failing ones.
                if (e.EntityView.Manager.SaveExecutedDefault(sender))
                {
                    // ShowListSows chooses the lookup kind from this value and adds a row for each
                    // selected sow that passes its checks.
                    ShowListSows(e.EntityView, PreloadKind.SowsToCull);
                }
            });

        /// <summary>
        /// Defines the <see cref="InputBreedingOutputModule.OtherSelectionCommand"/> property .
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> OtherSelectionCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "OtherSelectionCommand",
            (sender, e) =>
             {
                 Wait.ShowWaitStatus();

                 // Same flow as the sows-to-cull command. For OtherSelection, ShowListSows also
                 // hooks LookupOtherSelection_Initialize to set the lookup's parameters.
                 if (e.EntityView.Manager.SaveExecutedDefault(sender))
                 {
                     ShowListSows(e.EntityView, PreloadKind.OtherSelection);
                 }
             });

        /// <summary>
        /// Defines the <see cref="InputBreedingOutputModule.SowInputDelayCommand"/> property .
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> SowInputDelayCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "SowInputDelayCommand",
            (sender, e) =>
            {
                Wait.ShowWaitStatus();

                // Same save-then-lookup flow, with the sow-input-delay lookup kind.
                if (e.EntityView.Manager.SaveExecutedDefault(sender))
                {
                    ShowListSows(e.EntityView, PreloadKind.SowInputDelay);
                }
            });

        /// <summary>
        /// Defines the <see cref="InputBreedingOutputModule.InputWeaningCommand"/> property .
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule> InputWeaningCommandProperty = new ViewBase<ListOfEntities<BreedingOutput>>.ViewCommandProperty<InputBreedingOutputModule>(
            "InputWeaningCommand",
            (sender, e) =>
            {
                // Opens the weaning dialog for the current row without saving first.
                // ShowWeaningDialog does nothing when no row is current, and it clears the row's
                // CanShowAutomaticWeaning flag.
                e.EntityView.ShowWeaningDialog(e.EntityView.CurrentItems.CurrentItem);
            });

        #endregion Property

        #region Properties


        /// <summary>
        /// Gets command used to show <see cref="InputBreedingOutput.BreedingOutputView.BreederObject.SelfDynamicPropertyColumn"/> preview
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return this.GetValue<ViewCommand>(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Previews the sow career sheet for selected rows whose breeder is a female. With three
        /// selected rows (one male, one without a breeder, one female), only the female's breeder
        /// id is passed. If no selected row qualifies, no preview is requested.
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingOutputModule> e)
        {
            // Guards against a list with no rows before the selection is read.
            if (!e.EntityView.CurrentItems.IsNullOrEmpty())
            {
                if (e.EntityView.CurrentItems.SelectedItems.Any(item => item.Breeder != null && item.Breeder.Sex == Sex.Female))
                {
                    // The same female filter is applied again to build the id list, so the report
                    // gets only breeders that passed the Any test above.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.BreedingSowCareerSheetPrinting, e.EntityView.CurrentItems.SelectedItems.Where(item => item.Breeder != null && item.Breeder.Sex == Sex.Female).Select(item => item.Breeder.Id).ToList()));
                }
            }
        }

        /// <summary>
        /// Gets the filter module
        /// </summary>
        public FilterPeriodModule FilterModule
        {
            // Resolved through InstanceFor on each access. OnInitialized hooks its ApplyFilters
            // and ClearFilters events, and Load reads its current dates and batch.
            get { return this.InstanceFor(FilterPeriodModule.Description); }
        }

        /// <summary>
        /// Gets the input value by default which is used for new entities
        /// </summary>
        public DefaultValueBreedingOutput InputDefaultValue
        {
            // CopyDefaultValue copies seven of its fields onto each new output. It is replaced
            // with a fresh instance in the constructor and on each navigation context change, so
            // defaults from one context do not carry into the next.
            get;
            set;
        }

        /// <summary>
        /// Gets command used to show default value form
        /// </summary>
        public ViewCommand DefaultValueCommand
        {
            get { return this.GetValue<ViewCommand>(DefaultValueCommandProperty); }
        }

        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingOutputModule> e)
        {
            // Pending edits must save before the dialog opens. OpenDefaultValue then runs the
            // manager's cancel, and that would otherwise touch unsaved rows.
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // OpenDefaultValue always returns a result with no violations, so this check
                // reports nothing by itself.
                e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
            }
        }

        /// <summary>
        /// Gets a value that determines if preference limit has been changed
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // Flipped by the BreedingPreferenceContext setter rather than set to true, so each
            // assignment changes its value. The properties marked
            // DependOn("BreedingPreferenceContextChanged") hang on this change.
            get { return this.GetValue(BreedingPreferenceContextChangedProperty); }
            set { this.SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        ///  Gets a preference context used for business rules
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                return this.GetValue(_breedingPreferenceContextProperty);
            }
            // Stores the new context and then toggles the same flag on every current row and on
            // the module, so row-level and module-level dependents both see a change.
            set
            {
                this.SetValue(_breedingPreferenceContextProperty, value);
                foreach (var item in this.CurrentItems)
                {
                    item.BreedingPreferenceContextChanged = !item.BreedingPreferenceContextChanged;
                }
                this.BreedingPreferenceContextChanged = !this.BreedingPreferenceContextChanged;
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingOutput>, InputBreedingOutputModule, BreedingPreferenceContext> e)
        {
            // Assigns DefaultContext back through the setter, so the context in use stays
            // DefaultContext and the toggles above run once more.
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Gets command used to preload sows to cull
        /// </summary>
        public ViewCommand SowsToCullCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(SowsToCullCommandProperty);
            }
        }

        /// <summary>
        /// Gets command used to preview other selection
        /// </summary>
        public ViewCommand OtherSelectionCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(OtherSelectionCommandProperty);
            }
        }

        /// <summary>
        /// Gets command used to preview sow input delay
        /// </summary>
        public ViewCommand SowInputDelayCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(SowInputDelayCommandProperty);
            }
        }

        /// <summary>
        /// Gets command used to input weaning
        /// </summary>
        public ViewCommand InputWeaningCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(InputWeaningCommandProperty);
            }
        }

        #endregion Properties

        #region Constructors

        static InputBreedingOutputModule()
        {
            // The Changed hook is registered once per type, in the static constructor, because the
            // property object is static and shared by all instances.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Creates a new instance of <see cref="InputBreedingOutputModule"/> class.
        /// </summary>
        public InputBreedingOutputModule()
            : base(POModuleOptions.EnableNavigation)
        {
            // Runs through the setter, so the change flags toggle here too. The item loop has
            // whatever rows exist at construction to visit.
            this.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
            this.InputDefaultValue = new DefaultValueBreedingOutput();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the current context is changed.
        /// </summary>
        protected override void OnNavigationContextChanged()
        {
            // Clears the period filter and resets the defaults when the navigation context
            // changes, so rows and defaults from the previous production unit are not kept.
            this.FilterModule.ClearFiltersCommand.Execute(null);
            this.InputDefaultValue = new DefaultValueBreedingOutput();
        }

        /// <summary>
        /// Called when the module instance has been initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Restricts the recipient-third lookup. ThirdLookup_Initialize fills in the farm, the
            // type, visibility and the allowed functions.
            LookupThirdModule.LookupEvents[InputBreedingOutput.BreedingOutputView.RecipientThirdIdProperty].Initialize += this.ThirdLookup_Initialize;

            // SetDefaultValues fills each new row, and Validating checks a row unless a preload is
            // running.
            InputBreedingOutput.BreedingOutputView.BreedingOutputViewInstance.SetDefaultValues += this.BreedingOutputViewInstance_SetDefaultValues;
            InputBreedingOutput.BreedingOutputView.BreedingOutputViewInstance.Validating += this.BreedingOutputViewInstance_Validating;

            // Filter events make the module save and then reload, or clear the list to empty.
            this.FilterModule.ClearFilters += this.FilterModule_ClearFilters;
            this.FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
            // Each change of a row's breeder is checked for uniqueness against all rows before it
            // is accepted.
            InputBreedingOutput.BreedingOutputView.BreederIdProperty.Changing += this.BreederIdProperty_Changing;

            // Initialize the current item
            this.CheckBusinessResult(OpenDefaultValue(this));

            // The three notifiers report entities created elsewhere in the application. Each
            // handler writes the new id into the current row unless the default-value form is
            // open.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<CullingCause>>>(UINotifierDescriptions.CullingCauseAddedUINotifierDescription).Notified += this.AddCullingCause_Notified;

            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += this.AddThird_Notified;

            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += this.AddRemark_Notified;

            // The base initialization runs last, after every handler is hooked and the
            // default-value dialog has closed.
            base.OnInitialized();
        }

        /// <summary>
        /// Shows the default-value dialog modally and then prepares the list. It runs the manager's
        /// cancel whatever button closed the dialog, because the dialog result is not read. If the
        /// list is left empty, it adds one row. It always returns an empty, successful result.
        /// </summary>
        private static BusinessResult OpenDefaultValue(InputBreedingOutputModule module)
        {
            BusinessResult result = new BusinessResult();
            using (InputDefaultValueBreedingOutputForm defaultValueForm = new InputDefaultValueBreedingOutputForm(module))
            {
                // Included before showing and excluded in finally, so the flag is cleared even if
                // ShowDialog throws. Otherwise notifiers would stay muted for good.
                module.States.Include(_isOpenDefaultValueForm);
                try
                {
                    defaultValueForm.ShowDialog(DialogHostButton.Ok | DialogHostButton.Cancel);
                }
                finally
                {
                    module.States.Exclude(_isOpenDefaultValueForm);
                }
            }

            // Runs after the dialog, so rows that depend on defaults are reset through the
            // manager.
            module.Manager.CancelExecutedDefault(module);

            // An empty list gets one row, so the user always has a line to type into after
            // choosing defaults.
            if (module.CurrentItems.Count == 0)
            {
                module.CurrentItems.AddDispatched();
            }

            return result;
        }



        #region React on UINotifier

        /// <summary>
        /// Puts a newly created culling cause into the current row. BeginEdit is called first so
        /// the assignment happens inside an edit. Nothing happens when no row is current or the
        /// default form is open.
        /// </summary>
        private void AddCullingCause_Notified(object sender, UINotifierAddedEventArgs<CullingCause> e)
        {
            if (this.States.IsActive(_isOpenDefaultValueForm) == false)
            {
                if (this.CurrentItems.CurrentItem != null)
                {
                    this.CurrentItems.CurrentItem.BeginEdit();
                    this.CurrentItems.CurrentItem.CullingCauseId = e.Value.Id;
                }
            }
        }

        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (this.States.IsActive(_isOpenDefaultValueForm) == false)
            {
                if (this.CurrentItems.CurrentItem != null)
                {
                    // Only thirds with one of these five functions are assigned. This is the same
                    // set ThirdLookup_Initialize offers for the recipient, so a new third of
                    // another function is ignored here.
                    if (e.Value.ThirdFunctions.Contains(ThirdFunction.Cooperative) || e.Value.ThirdFunctions.Contains(ThirdFunction.Customer)
                        || e.Value.ThirdFunctions.Contains(ThirdFunction.External) || e.Value.ThirdFunctions.Contains(ThirdFunction.Abattoir)
                        || e.Value.ThirdFunctions.Contains(ThirdFunction.Integrator))
                    {
                        this.CurrentItems.CurrentItem.BeginEdit();
                        this.CurrentItems.CurrentItem.RecipientThirdId = e.Value.Id;
                    }
                }
            }
        }

        /// <summary>
        /// React on Remark change
        /// </summary>
        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            // Reacts only when PropertyCaller is set. The new remark goes into the current remark
            // value of the current row, along with its kind, so the entry the user was editing
            // receives it.
            if (this.States.IsActive(_isOpenDefaultValueForm) == false && e.PropertyCaller != null)
            {
                if (this.CurrentItems.CurrentItem != null)
                {
                    this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.BeginEdit();
                    this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
                    this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
                }
            }
        }
        #endregion

        /// <summary>
        /// React on <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.SetDefaultValues"/>
        /// </summary>
        /// <param name="sender">See <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.SetDefaultValues"/></param>
        /// <param name="e">See <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.SetDefaultValues"/></param>
        private void BreedingOutputViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingOutput, InputBreedingOutput.BreedingOutputView> e)
        {
            // Each new output gets a fresh id. Save uses it to find this entity again when copying
            // the weaning, and ShowListSows also assigns one.
            e.NewEntity.Id = Guid.NewGuid();

            // Defaults are copied before the steps below, because the sale-reason branch reads the
            // LeavingReason that comes from the defaults.
            this.CopyDefaultValue(e.NewEntity);

            if (e.EntityView.Breeder != null)
            {
                // Pregnancy state comes from the breeder's last event kind, nature and sex. It is
                // set only when the row already has a breeder.
                e.NewEntity.PregnancyState = BreedingOutputRule.GetPregnancyState(e.EntityView.Breeder.LastEventKind, e.EntityView.Breeder.LastEventNature, e.EntityView.Breeder.Sex);
            }

            if (e.NewEntity.LeavingReason == LeavingMode.Sale)
            {
                // A Sale leaving reason gets a default sale reason that depends on the installed
                // licence's country.
                e.NewEntity.SaleReason = BreedingOutputRule.GetDefaultSaleReason(ClientContext.Current.InstalledLicence.Country);
            }

            // A new RemarkValues for breeder remarks is created, and then completed with the
            // previewed remark values when they load without error.
            e.NewEntity.RemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Breeder,
                SubConceptKind = RemarkSubConceptKind.Breeder
            };
            BusinessResult<List<PreviewedRemarkValue>> result = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder, RemarkSubConceptKind.Breeder);

            if (this.CheckBusinessResult(result))
            {
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.RemarkValues, result.Value);
            }
        }

        /// <summary>
        /// React on <see cref="InputBreedingOutput.BreedingOutputView.BreederIdProperty"/>
        /// </summary>
        /// <param name="sender">See <see cref="PropertyEvents{TEntity, TEntityView, TProperty}.Changing"/></param>
        /// <param name="e">See <see cref="PropertyEvents{TEntity, TEntityView, TProperty}.Changing"/></param>
        private void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingOutput, InputBreedingOutput.BreedingOutputView, Guid?> e)
        {
            // An empty proposed breeder is not checked. Otherwise the proposed id is tested
            // against every row's updating entity, including this row's own, and any violation is
            // reported on this row.
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                List<BreedingOutput> outputs = this.CurrentItems.Select(BreedingOutputView => BreedingOutputView.UpdatingEntity).ToList();
                BusinessResult result = BreedingOutputRule.CheckUnicityOutput(e.ProposedValue.Value, e.EntityView.UpdatingEntity, outputs);
                e.EntityView.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// React on <see cref="ApplyFiltersEventArgs{TFilters}"/>
        /// </summary>
        /// <param name="sender">See <see cref="ApplyFiltersEventArgs{TFilters}"/></param>
        /// <param name="e">See <see cref="ApplyFiltersEventArgs{TFilters}"/></param>
        private void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            // Filters apply only after pending edits save. On a failed save the list is not
            // reloaded, so the edits stay on screen.
            if (this.Manager.SaveExecutedDefault(this))
            {
                this.Manager.LoadExecutedDefault(this);
            }
        }

        /// <summary>
        /// React on <see cref="ClearFiltersEventArgs{TFilters}.ClearFilters"/>
        /// </summary>
        /// <param name="sender">See <see cref="ClearFiltersEventArgs{TFilters}.ClearFilters"/></param>
        /// <param name="e">See <see cref="ClearFiltersEventArgs{TFilters}.ClearFilters"/></param>
        private void FilterModule_ClearFilters(object sender, EventArgs e)
        {
            // After a successful save, an empty list is loaded. Load would return empty anyway
            // once no date or batch is set.
            if (this.Manager.SaveExecutedDefault(this))
            {
                List<BreedingOutput> breedingOutputs = new List<BreedingOutput>();
                this.CurrentEntities.LoadFrom(breedingOutputs);
            }
        }

        /// <summary>
        /// Copies the seven user-chosen default fields onto an output. It is called for rows
        /// created in the grid and for sows preloaded by ShowListSows.
        /// </summary>
        private void CopyDefaultValue(BreedingOutput breedingOutput)
        {
            breedingOutput.OutputDate = this.InputDefaultValue.OutputDate;
            breedingOutput.CullingCauseId = this.InputDefaultValue.CullingCauseId;
            breedingOutput.LeavingReason = this.InputDefaultValue.LeavingReason;
            breedingOutput.Weight = this.InputDefaultValue.Weight;
            breedingOutput.RecipientThirdId = this.InputDefaultValue.RecipientThirdId;
            breedingOutput.InvoiceNumber = this.InputDefaultValue.InvoiceNumber;
            breedingOutput.VoucherNumber = this.InputDefaultValue.VoucherNumber;
        }

        /// <summary>
        /// Setup data of this instance
        /// </summary>
        /// <returns>Returns a business result</returns>
        protected override BusinessResult<IList<BreedingOutput>> Load()
        {
            // Loads outputs for the current production unit within the filter. With no date from,
            // no date to and no batch, it loads nothing and returns an empty list.
            Wait.ShowWaitStatus();
            BusinessResult<IList<BreedingOutput>> result = new BusinessResult<IList<BreedingOutput>>();

            if (this.FilterModule.CurrentItem.DateFrom.HasValue || this.FilterModule.CurrentItem.DateTo.HasValue || this.FilterModule.CurrentItem.BatchId.IsNullOrEmpty() == false)
            {
                // ProductionUnitId.Value assumes a production unit is set in the navigation
                // context. The service returns the outputs and their breeders in one result.
                BusinessResult<BreedingOutputLoaded> resultLoad = ServiceProviderHelper<IBreedingOutputService>.Instance.LoadBreedingOutputsLoaded(this.CurrentNavigationContext.ProductionUnitId.Value, this.FilterModule.CurrentEntity);
                result.Merge(resultLoad);
                if (result.IsSuccess)
                {
                    result.Value = resultLoad.Value.BreedingOutputs;

                    // The breeders that come back are added to the output breeder data provider's
                    // cache for this production unit.
                    foreach (OutputBreeder breeder in resultLoad.Value.OutputBreeders)
                    {
                        this.InstanceFor(OutputBreederDataProvider.Description).AddToCache(this.CurrentNavigationContext.ProductionUnitId.Value, breeder);
                    }
                }

                // Previewed remarks load even after a failed service call. Completion of each
                // output's remarks happens only while the merged result is still successful.
                BusinessResult<List<PreviewedRemarkValue>> resultRemarks = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder, RemarkSubConceptKind.Breeder);
                result.Merge(resultRemarks);
                if (result.IsSuccess)
                {
                    foreach (BreedingOutput breedingOutput in result.Value)
                    {
                        RemarkValuesView.CompleteRemarkValues(breedingOutput.RemarkValues, resultRemarks.Value);
                    }
                }
            }
            else
            {
                result.Value = new List<BreedingOutput>();
            }

            return result;
        }

        /// <summary>
        /// React on <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.Validating"/>
        /// </summary>
        /// <param name="sender">See <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.Validating"/></param>
        /// <param name="e">See <see cref="EntityInstancePropertyEvents{TEntity,TEntityView}.Validating"/></param>
        private void BreedingOutputViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingOutput, InputBreedingOutput.BreedingOutputView> e)
        {
            // During a preload the row check is skipped. Outside a preload the full
            // CheckBreedingOutput runs, and that can open the weaning dialog.
            if (this.States.IsActive(_preLoadState) == false)
            {
                BusinessResult result = this.CheckBreedingOutput(e.EntityView, e.EntityView.Breeder);

                e.EntityView.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Saves specified added entities
        /// </summary>
        /// <param name="addedEntities">Added entities used to save</param>
        /// <param name="updatedEntities">Updated entities used to save</param>
        /// <param name="deletedEntities">Deleted entities used to save</param>
        /// <returns>Returns a business result</returns>
        protected override BusinessResult<IList<BreedingOutput>> Save(IList<BreedingOutput> addedEntities, IList<BreedingOutput> updatedEntities, IList<BreedingOutput> deletedEntities)
        {
            if (addedEntities == null)
            {
                throw new System.ArgumentNullException("addedEntities");
            }

            if (updatedEntities == null)
            {
                throw new System.ArgumentNullException("updatedEntities");
            }

            if (deletedEntities == null)
            {
                throw new System.ArgumentNullException("deletedEntities");
            }

            BusinessResult<IList<BreedingOutput>> result = new BusinessResult<IList<BreedingOutput>>();

            List<BreedingOutput> loadedEntities = new List<BreedingOutput>();

            // Walks the view rows, not the entity lists, so CheckBreedingOutput runs again with
            // each row's loaded breeder before saving.
            foreach (InputBreedingOutput.BreedingOutputView breedingOutputView in this.CurrentItems)
            {
                if (breedingOutputView.IsAdded || breedingOutputView.IsModified)
                {
                    // The flag is read before the check. If the check opens the weaning dialog,
                    // ShowWeaningDialog sets it false. A change from true to false means a weaning
                    // was entered during this save and must go into the entity being sent.
                    bool canShowAutomaticWeaning = breedingOutputView.CanShowAutomaticWeaning;
                    BusinessResult resultWeaning = this.CheckBreedingOutput(breedingOutputView, breedingOutputView.Breeder);

                    result.Merge(resultWeaning);

                    if (canShowAutomaticWeaning && !breedingOutputView.CanShowAutomaticWeaning)
                    {
                        // il faut faire remonter le sevrage saisi dans La liste addedEntities ou updatedEntities
                        // sinon le sevrage ne sera pas enregistré.

                        // on cherche le breedingOutput dans la liste des addedEntities et si pas trouvé dans la liste des modifiedEntities
                        BreedingOutput breedingOutput = null;
                        // The entity is searched by id, first in the added list and then in the
                        // updated list. An added row is found in the first, an edited row in the
                        // second.
                        if (breedingOutput == null && !EnumerableHelper.IsNullOrEmpty(addedEntities))
                        {
                            breedingOutput = addedEntities.FirstOrDefault(breedingOutput1 => breedingOutput1.Id.IsEqual(breedingOutputView.Id));
                        }
                        if (breedingOutput == null && !EnumerableHelper.IsNullOrEmpty(updatedEntities))
                        {
                            breedingOutput = updatedEntities.FirstOrDefault(breedingOutput1 => breedingOutput1.Id.IsEqual(breedingOutputView.Id));
                        }

                        if (breedingOutput != null)
                        {
                            // The weaning is attached by reference from the row's updating weaning
                            // entity, so SaveWeaning's values reach the service.
                            breedingOutput.BreedingOutputWeaning = breedingOutputView.BreedingOutputWeaning.UpdatingEntity;
                        }
                        else
                        {
                            // A row whose entity is in neither list gets an unexpected error, and
                            // the failed result stops the service save below.
                            result.AddError(BusinessErrorKindsCore.UnexpectedError, "Core.Breeding.Inputs.Outputs.InputBreedingOutputForm.UnexpectedSaveError");
                        }
                    }
                }
            }

            //Save breeding output
            if (result.IsSuccess)
            {
                // Deleted outputs are sent to the service as ids only.
                List<Guid> deletedEntityIdList = new List<Guid>();
                foreach (BreedingOutput breedingOutput in deletedEntities)
                {
                    deletedEntityIdList.Add(breedingOutput.Id);
                }
                // Sends the user's specification id, the PO context, the added and updated
                // entities and the deleted ids to the service. The maximum weaning piglet age
                // comes from this module's preference context.
                BusinessResult resultSave = ServiceProviderHelper<IBreedingOutputService>.Instance.Save(UserContext.Current.Specification.Id, this.CurrentNavigationContext.POContext, addedEntities.ToList(), updatedEntities.ToList(), deletedEntityIdList, this.BreedingPreferenceContext.PreferenceLimit.WeaningPigletsAgeMax);

                result.Merge(resultSave);
            }

            if (result.IsSuccess)
            {
                // loadedEntities is never filled, so a successful save returns an empty list as
                // its value.
                result.Value = loadedEntities;
            }
            else
            {
                // On failure, only violations of kind WeaningInformationMandatory are handled.
                // Each added output they point to gets its weaning figures refilled from a freshly
                // loaded breeder.
                IList<Lanlavik.Data.BusinessViolation> allViolations = result.AllViolations(BusinessErrorKindsCore.WeaningInformationMandatory);
                foreach (BreedingOutput breedingOutput in addedEntities)
                {
                    if (allViolations != null)
                    {
                        // The provider is cleared before LoadBreeder, so the breeder is read again
                        // rather than taken from the data cached before the save.
                        this.InstanceFor(OutputBreederDataProvider.Description).Clear();
                        foreach (Lanlavik.Data.BusinessViolation businessViolation in allViolations)
                        {
                            if (businessViolation.EntityRefKey.Match(breedingOutput))
                            {
                                OutputBreeder breeder = this.InstanceFor(OutputBreederDataProvider.Description).LoadBreeder(this.CurrentNavigationContext.ProductionUnitId.Value, breedingOutput.BreederId.Value);
                                if (breeder.LastEventBatchId.HasValue)
                                {
                                    breedingOutput.BreedingOutputWeaning.BatchId = breeder.LastEventBatchId.Value;
                                }
                                breedingOutput.BreedingOutputWeaning.FarrowingId = breeder.FarrowingId;
                                breedingOutput.BreedingOutputWeaning.FarrowingDate = breeder.FarrowingDate;
                                breedingOutput.BreedingOutputWeaning.LivebornNumber = breeder.LivebornNumber.GetValueOrDefault(0);
                                breedingOutput.BreedingOutputWeaning.AdoptedNumber = breeder.AdoptedNumber.GetValueOrDefault(0);
                                breedingOutput.BreedingOutputWeaning.DeadNumber = breeder.DeadNumber.GetValueOrDefault(0);
                                // Sets the removed count to liveborn plus adopted minus dead minus
                                // partially weaned. For example, 12 + 1 − 2 − 3 = 8.
                                breedingOutput.BreedingOutputWeaning.RemovedNumber = breedingOutput.BreedingOutputWeaning.LivebornNumber.GetValueOrDefault(0) + breedingOutput.BreedingOutputWeaning.AdoptedNumber - breedingOutput.BreedingOutputWeaning.DeadNumber - breedingOutput.BreedingOutputWeaning.PartialWeanedByNumber;
                            }
                        }
                    }
                }
            }

            // Both breeder providers are cleared and the current rows' breeders reloaded, whatever
            // the save outcome. Rows then show breeder data as it stands after the save attempt.
            this.InstanceFor(OutputBreederDataProvider.Description).Clear();
            this.InstanceFor(ToCullBreederDataProvider.Description).Clear();

            var breederIds = this.CurrentItems.Where(entity => !entity.BreederId.IsNullOrEmpty()).Select(entity => entity.BreederId.Value).ToList();
            this.InstanceFor(OutputBreederDataProvider.Description).LoadBreeders(this.CurrentNavigationContext.ProductionUnitId.Value, breederIds);

            if (result.IsSuccess)
            {
                // Batch statistics update only after a successful save, through an asynchronous
                // call on the data provider.
                this.InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(this.CurrentNavigationContext.ProductionUnitId.Value);
            }

            // Refreshes the view so rows pick up the reloaded breeder data.
            this.CurrentItems.Refresh();

            return result;
        }

        /// <summary>
        /// Check breeding output
        /// </summary>
        /// <param name="breedingOutput">Breeding output to check</param>
        /// <param name="breeder">Breeder</param>
        /// <returns>Returns violation found during checking</returns>
        private BusinessResult CheckBreedingOutput(InputBreedingOutput.BreedingOutputView breedingOutput, OutputBreeder breeder)
        {
            // The result carries the row's weight as its value, so callers get it alongside the
            // violations.
            BusinessResult<decimal?> result = new BusinessResult<decimal?>();
            result.Value = breedingOutput.Weight;

            // Without a breeder, the check stops at once with a single error on BreederId. This
            // early return leaves CanShowAutomaticWeaning unchanged.
            if (breedingOutput.BreederId.IsNullOrEmpty())
            {
                result.AddError(() => breedingOutput.BreederId, BusinessErrorKindsCore.BreederMandatory, "//Core.Breeding.Inputs.Outputs.Errors.BreederMandatory");
                return result;
            }

            BusinessResult childResult = new BusinessResult();
            if (result.IsSuccess)
            {
                // The first date check does not need a breeder. Its violations are attached to
                // OutputDate, so they show on that field.
                childResult = BreedingOutputRule.CheckOutputDate(breedingOutput.OutputDate);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.OutputDate, childResult));
            }

            // The breeder-dependent rules run only when the date check passed and a breeder is
            // loaded. Each rule's violations are moved onto the property they concern.
            if (result.IsSuccess && breeder != null)
            {
                childResult = BreedingOutputRule.CheckOutputDate(breedingOutput.OutputDate, breeder);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.OutputDate, childResult));

                // The maximum piglet age comes from DefaultContext, not from this module's
                // BreedingPreferenceContext.
                childResult = BreedingOutputRule.CheckPigletsAgeMax(breedingOutput.OutputDate, breedingOutput.LeavingReason, breeder, BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.OutputDate, childResult));


                childResult = BreedingOutputRule.CheckLeavingMode(breedingOutput.LeavingReason, breeder.LastEventKind, breeder.LastEventNature);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.LeavingReason, childResult));

                childResult = BreedingOutputRule.CheckSaleReason(breedingOutput.LeavingReason, breedingOutput.SaleReason);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.SaleReason, childResult));

                childResult = BreedingOutputRule.CheckCullingCause(breedingOutput.CullingCauseId);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.CullingCauseId, childResult));

                // The culling cause is loaded only when CheckCullingCause succeeded. Its
                // used-for-sow and used-for-boar flags are then checked against the breeder's sex.
                if (childResult.IsSuccess)
                {
                    BusinessResult<CullingCause> resultCulling = this.InstanceFor(CullingCauseDataProvider.Description).LoadCullingCause(breedingOutput.CullingCauseId.Value);

                    result.Merge(resultCulling);
                    if (resultCulling.IsSuccess && resultCulling.Value != null)
                    {
                        childResult = BreedingOutputRule.CheckSexCullingCause(resultCulling.Value.IsUsedForSow, resultCulling.Value.IsUsedForBoar, breeder.Sex);
                        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.CullingCauseId, childResult));
                    }
                }

                // Weight is checked against the sow or boar cull limits, taking into account
                // whether breeder weight input is enabled for the production unit. On success, the
                // value the rule returns is written back to the row.
                BusinessResult<decimal?> resultWeight = BreedingOutputRule.CheckOutputWeight(this.PreferenceInputProductionUnit.IsInputBreederWeight, breedingOutput.Weight, breeder.Sex, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingOutput.Weight, resultWeight));
                if (resultWeight.IsSuccess)
                {
                    breedingOutput.Weight = resultWeight.Value;
                }
            }

            if (result.IsSuccess)
            {
                //Weaning displayed if sow and output reason is correct and reason is weaning or culling and output date is less than max piglets age
                if (breeder != null && breeder.Sex == Sex.Female &&
                    (breedingOutput.LeavingReason == LeavingMode.Weaning || breedingOutput.LeavingReason == LeavingMode.CullingWeaning)
                    && breeder.LastEventKind.HasValue
                    && (breeder.LastEventKind == BreedingEventKind.Farrowing || breeder.LastEventNature == BreedingEventNature.Partial)
                    && (breedingOutput.OutputDate.Value.Subtract(breeder.FarrowingDate.Value).Days <= BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax))
                {
                    // The dialog opens only while the row's flag is still true. ShowWeaningDialog
                    // clears it, so repeated validation of the same row does not reopen the
                    // dialog.
                    if (result.IsSuccess && breedingOutput.CanShowAutomaticWeaning)
                    {
                        //Show weaning form
                        ShowWeaningDialog(breedingOutput);
                    }
                }
                else
                {
                    // When the conditions no longer hold, the flag is rearmed, so a later edit
                    // that meets them opens the dialog again.
                    breedingOutput.CanShowAutomaticWeaning = true;
                }
            }
            else
            {
                // A failed check also rearms the flag.
                breedingOutput.CanShowAutomaticWeaning = true;
            }
            return result;
        }

        /// <summary>
        /// Builds the weaning dialog parameter around the row's own updating weaning entity, which
        /// is modified in place. The dialog's save goes through SaveWeaning.
        /// </summary>
        private void ShowWeaningDialog(InputBreedingOutput.BreedingOutputView outputView)
        {
            if (outputView != null)
            {
                BreedingOutputWeaningParameter weaning = new BreedingOutputWeaningParameter();
                weaning.Context = this;
                weaning.Weaning = outputView.BreedingOutputWeaning.UpdatingEntity;
                // The weaning is marked with Culling nature for the row's sow and dated on the
                // output date.
                weaning.Weaning.SowId = outputView.BreederId.Value;
                weaning.Weaning.WeaningNature = BreedingEventNature.Culling;
                weaning.Weaning.WeaningDate = outputView.OutputDate;
                weaning.SaveHandler = this.SaveWeaning;
                weaning.SowRegisterNo = outputView.Breeder.RegisterNo;
                // Cleared before the dialog opens. This is the change Save watches for, and it
                // keeps CheckBreedingOutput from reopening the dialog.
                outputView.CanShowAutomaticWeaning = false;
                if (weaning.Weaning.FarrowingDate.HasValue)
                {
                    // Piglet age is the number of whole days from farrowing to output. For
                    // example, 26 days after farrowing gives 26.
                    weaning.Weaning.PigletsAge = outputView.OutputDate.Value.Subtract(weaning.Weaning.FarrowingDate.Value).Days;
                }
                UIFormProxy<InputBreedingWeaningFormProxy>.Instance.ShowDialog(false, weaning);
            }
        }

        /// <summary>
        /// Copies the entered weaning into the first row whose breeder is the weaning's sow. If no
        /// row matches, nothing is copied. It always returns a successful result.
        /// </summary>
        private BusinessResult SaveWeaning(BreedingWeaning weaning)
        {
            BusinessResult result = new BusinessResult();

            InputBreedingOutput.BreedingOutputView newBreedingOutputView = this.CurrentItems.FirstOrDefault(item => item.BreederId.IsEqual(weaning.SowId));

            if (newBreedingOutputView != null)
            {
                newBreedingOutputView.BreedingOutputWeaning.SetValues(weaning, true);
            }

            return result;
        }

        /// <summary>
        /// Shows the sows lookup and preloads the selected sows as breeding outputs
        /// </summary>
        /// <param name="module">Module in which the outputs are added</param>
        /// <param name="preloadKind">Kind of preload</param>
        private static void ShowListSows(InputBreedingOutputModule module, PreloadKind preloadKind)
        {
            // A lookup kind is chosen for each preload. For none, no kind is set.
            LookupHelper lookupHelper = LookupHelper.CreateHelper(module);
            switch (preloadKind)
            {
                case PreloadKind.SowsToCull:
                    lookupHelper.KindId = "SowToCullModalLookup";
                    break;
                case PreloadKind.OtherSelection:
                    lookupHelper.KindId = "SowOtherSelectionLookup";
                    // Only the other-selection lookup gets an Initialize handler, which sets the
                    // production unit and the extra date and age columns.
                    UILookupModuleBase<LookupSowsOtherSelectionModule, SowsGroupBreeder, SowsGroups.InputSowsGroup.SowsGroupBreederView, Guid, SowFilter, SowFilterView>.LookupEvents[lookupHelper].Initialize += module.LookupOtherSelection_Initialize;
                    break;
                case PreloadKind.SowInputDelay:
                    lookupHelper.KindId = "SowInputDelayModalLookup";
                    break;
            }

            lookupHelper.IsMultiSelection = true;
            // Continues only when the user confirms with OK and at least one sow is selected.
            if (lookupHelper.ShowDialog() == DialogResult.OK && lookupHelper.SelectedKeys.Count > 0)
            {
                Wait.ShowWaitStatus();
                // Messages from the steps below are collected into one aggregated business result
                // and shown together.
                module.BeginAggregateBusinessResult();
                BusinessResult result = new BusinessResult();
                List<Guid> selectedKeys = lookupHelper.SelectedKeys.Cast<Guid>().ToList();

                // Breeders for all selected keys are loaded in one call. Each one is later looked
                // up in this list by id.
                BusinessResult<List<OutputBreeder>> resultBreeders = module.InstanceFor(OutputBreederDataProvider.Description).LoadBreeders(module.CurrentNavigationContext.ProductionUnitId.Value, selectedKeys);
                result.Merge(resultBreeders);
                if (result.IsSuccess)
                {
                    BusinessResult<List<PreviewedRemarkValue>> resultRemarks = module.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder, RemarkSubConceptKind.Breeder);
                    result.Merge(resultRemarks);
                    if (result.IsSuccess)
                    {
                        int outputSowCount = 0;
                        // SortDescription is a struct. When the grid is not sorted on
                        // RegisterNoForSort, this returns the default value with a null
                        // PropertyName, and the sorted insert below is skipped.
                        SortDescription sortDescription = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");
                        string outputSowRegisterNo = "";
                        // Starts from a resource header. One tab-indented line per sow that
                        // already has an output date is appended below.
                        string outputSowMessage = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Outputs.Errors.LastEventKindOutputSowTransfer1") + "\r\n";
                        int alreadyInputCount = 0;
                        string alreadyInputRegisterNo = "";
                        string alreadyInputList = "";

                        // Breeder ids already present in added or modified rows. The union drops
                        // duplicates.
                        List<Guid?> inputBreederIds = module.AddedEntities.Where(item => item.BreederId.HasValue).Select(item => item.BreederId)
                            .Union(module.ModifiedEntities.Where(item => item.BreederId.HasValue).Select(item => item.BreederId)).ToList();

                        List<BreedingOutput> breedingOutputs = new List<BreedingOutput>();
                        foreach (Guid breederId in selectedKeys)
                        {
                            BreedingOutput breedingOutput = new BreedingOutput()
                            {
                                Id = Guid.NewGuid(),
                                BreederId = breederId,
                                RemarkValues = new RemarkValues()
                                {
                                    ConceptKind = RemarkConceptKind.Breeder,
                                    SubConceptKind = RemarkSubConceptKind.Breeder
                                }
                            };

                            OutputBreeder breeder = resultBreeders.Value.Find(entity => entity.Id.IsEqual(breederId));
                            Guid? inputBreederId = inputBreederIds.Find(item => item.Value.IsEqual(breederId));

                            // A sow is skipped if it is already in a pending row or already has an
                            // output date. A pending sow is counted as already input, and
                            // otherwise an output-dated sow is counted as already out. A pending
                            // sow whose breeder did not load is skipped without being counted.
                            if (inputBreederId.HasValue || (breeder != null && breeder.Outputdate.HasValue))
                            {
                                if (inputBreederId.HasValue && breeder != null)
                                {
                                    alreadyInputRegisterNo = breeder.RegisterNo;
                                    alreadyInputList = alreadyInputList + "\t- " + breeder.RegisterNo + "\r\n";
                                    alreadyInputCount++;
                                }
                                else if (breeder != null)
                                {
                                    if (breeder.Outputdate.HasValue)
                                    {
                                        outputSowMessage = outputSowMessage + "\t- " + breeder.RegisterNo + "\r\n";
                                        outputSowRegisterNo = breeder.RegisterNo;
                                        outputSowCount++;
                                    }
                                }
                            }
                            else
                            {
                                module.CopyDefaultValue(breedingOutput);
                                // Missing last event kind or nature fall back to their default
                                // values before the pregnancy state is computed.
                                breedingOutput.PregnancyState = BreedingOutputRule.GetPregnancyState(breeder.LastEventKind.GetValueOrDefault(), breeder.LastEventNature.GetValueOrDefault(), breeder.Sex);
                                breedingOutput.BreedingOutputWeaning.Id = Guid.NewGuid();
                                breedingOutput.BreedingOutputWeaning.RegisterNo = breeder.RegisterNo;
                                if (breeder.LastEventBatchId.HasValue)
                                {
                                    breedingOutput.BreedingOutputWeaning.BatchId = breeder.LastEventBatchId.Value;
                                }
                                breedingOutput.BreedingOutputWeaning.FarrowingId = breeder.FarrowingId;
                                breedingOutput.BreedingOutputWeaning.FarrowingDate = breeder.FarrowingDate;
                                breedingOutput.BreedingOutputWeaning.LivebornNumber = breeder.LivebornNumber.GetValueOrDefault(0);
                                breedingOutput.BreedingOutputWeaning.AdoptedNumber = breeder.AdoptedNumber.GetValueOrDefault(0);
                                breedingOutput.BreedingOutputWeaning.DeadNumber = breeder.DeadNumber.GetValueOrDefault(0);
                                // The removed count uses the same formula as in Save. For example,
                                // liveborn 10, adopted 2, dead 1, partially weaned 0 gives 11.
                                breedingOutput.BreedingOutputWeaning.RemovedNumber = breedingOutput.BreedingOutputWeaning.LivebornNumber.GetValueOrDefault(0) + breedingOutput.BreedingOutputWeaning.AdoptedNumber - breedingOutput.BreedingOutputWeaning.DeadNumber - breedingOutput.BreedingOutputWeaning.PartialWeanedByNumber;
                                // Starts as true. The treatment check below may overwrite it with
                                // the user's answer when the last treatment is after the output
                                // date.
                                breedingOutput.IsTreatmentToDelete = true;

                                if (breedingOutput.LeavingReason == LeavingMode.Sale)
                                {
                                    // Preloaded sales get Slaughter when the licence country is
                                    // France, and Breeding otherwise.
                                    breedingOutput.SaleReason = POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == CountryCode.France ? SaleReason.Slaughter : SaleReason.Breeding;
                                }

                                RemarkValuesView.CompleteRemarkValues(breedingOutput.RemarkValues, resultRemarks.Value);

                                // Inserts the new output where the grid's sort puts it, comparing
                                // sort-normalized register numbers without regard to case.
                                // Ascending example: if the list holds A2 and A5 and the new sow
                                // is A3, position 1 (A5 > A3) is the first greater one, giving A2,
                                // A3, A5.
                                if (!string.IsNullOrEmpty(sortDescription.PropertyName))
                                {
                                    int index = breedingOutputs.Count;
                                    for (int position = 0; position < breedingOutputs.Count; position++)
                                    {
                                        // Each comparison reloads the stored row's breeder through
                                        // the data provider to get its register number.
                                        string registerNo = BreederRule.RegisterNoForSort(module.InstanceFor(OutputBreederDataProvider.Description).LoadBreeder(module.CurrentNavigationContext.ProductionUnitId.Value, breedingOutputs[position].BreederId.Value).RegisterNo);
                                        string newRegisterNo = BreederRule.RegisterNoForSort(breeder.RegisterNo);
                                        if ((sortDescription.Direction == ListSortDirection.Ascending && string.Compare(registerNo, newRegisterNo, StringComparison.CurrentCultureIgnoreCase) > 0)
                                            || (sortDescription.Direction == ListSortDirection.Descending && string.Compare(registerNo, newRegisterNo, StringComparison.CurrentCultureIgnoreCase) < 0))
                                        {
                                            index = position;
                                            break;
                                        }
                                    }
                                    breedingOutputs.Insert(index, breedingOutput);
                                }
                                else
                                {
                                    breedingOutputs.Add(breedingOutput);
                                }
                            }
                        }

                        // Already-input sows are reported in one of three forms. One sow is named,
                        // two to five are listed one per line, and more than five are given only
                        // as a count.
                        if (alreadyInputCount == 1)
                        {
                            result.AddError(BusinessErrorKindsCore.OutputSowAlreadyExists, "Core.Breeding.Inputs.Outputs.Errors.BreederAllreadyInput1", alreadyInputRegisterNo);
                        }
                        else if (alreadyInputCount > 1 && alreadyInputCount <= 5)
                        {
                            result.AddError(BusinessErrorKindsCore.OutputSowAlreadyExists, "Core.Breeding.Inputs.Outputs.Errors.BreederAllreadyInput2", "\r\n" + alreadyInputList);
                        }
                        else if (alreadyInputCount > 5)
                        {
                            result.AddError(BusinessErrorKindsCore.OutputSowAlreadyExists, "Core.Breeding.Inputs.Outputs.Errors.BreederAllreadyInput3", alreadyInputCount);
                        }

                        // Sows that already left are reported with the same thresholds. For two to
                        // five, the built list is followed by a closing resource text.
                        if (outputSowCount == 1)
                        {
                            result.AddError(BusinessErrorKindsCore.LastEventKindOutputSow, "Core.Breeding.Inputs.Outputs.Errors.LastEventKindOutputSowTransfer", outputSowRegisterNo);
                        }
                        else if (outputSowCount > 1 && outputSowCount <= 5)
                        {
                            result.AddError(BusinessErrorKindsCore.LastEventKindOutputSow, outputSowMessage + ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Outputs.Errors.LastEventKindOutputSowTransfer2"));
                        }
                        else if (outputSowCount > 5)
                        {
                            result.AddError(BusinessErrorKindsCore.LastEventKindOutputSow, "Core.Breeding.Inputs.Outputs.Errors.LastEventKindOutputSowTransfer3", outputSowCount);
                        }

                        if (breedingOutputs.Count > 0)
                        {
                            // The user is asked once, at the first output whose last treatment
                            // date is later than the output date (compared by date only). That
                            // answer is applied to every later output in the same case.
                            bool? isTreatmentToDelete = null;
                            foreach (BreedingOutput output in breedingOutputs)
                            {
                                OutputBreeder outputBreeder = resultBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, output.BreederId));
                                if (output.OutputDate.HasValue && outputBreeder != null)
                                {
                                    if (outputBreeder.LastTreatmentDate.HasValue)
                                    {
                                        if (DateHelper.IsGreaterThan(outputBreeder.LastTreatmentDate, output.OutputDate, DateComparisonType.Date))
                                        {
                                            if (!isTreatmentToDelete.HasValue)
                                            {
                                                isTreatmentToDelete = DialogBox.Confirm("Core.Breeding.Inputs.Outputs.Errors.DeleteTreatmentConfirm") == MessageBoxResult.OK;
                                            }
                                            output.IsTreatmentToDelete = isTreatmentToDelete.Value;
                                        }
                                    }
                                }
                            }

                            // The preload state surrounds the add so that
                            // BreedingOutputViewInstance_Validating does not run the row checks
                            // for each added output.
                            module.States.Include(_preLoadState);
                            module.CurrentItems.AddRangeEntityWithoutMove(breedingOutputs);
                            module.States.Exclude(_preLoadState);

                            // After adding, an output whose last treatment is later than its
                            // output date gets an error only if deletion was refused. The continue
                            // skips CheckTreatmentDate for it either way.
                            foreach (BreedingOutput output in breedingOutputs)
                            {
                                OutputBreeder outputBreeder = resultBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, output.BreederId));
                                if (output.OutputDate.HasValue && outputBreeder != null)
                                {
                                    if (outputBreeder.LastTreatmentDate.HasValue)
                                    {
                                        if (DateHelper.IsGreaterThan(outputBreeder.LastTreatmentDate, output.OutputDate, DateComparisonType.Date))
                                        {
                                            if (!output.IsTreatmentToDelete)
                                            {
                                                result.AddError(() => output.OutputDate, BusinessErrorKindsCore.Health.TreatmentDateOutputDateInvalid, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateInvalid", outputBreeder.LastTreatmentDate.Value);
                                            }
                                            continue;
                                        }
                                    }

                                    // Other outputs are checked against the last treatment, its
                                    // end date and the slaughter minimum dates. Violations are
                                    // attached to OutputDate.
                                    BusinessResult resultTreatment = BreedingOutputRule.CheckTreatmentDate(output.OutputDate.Value, outputBreeder.LastTreatmentDate, outputBreeder.EndLastTreatmentDate, outputBreeder.SlaughterDateMin, outputBreeder.ChineSlaughterDateMin);
                                    resultTreatment = POBusinessResultHelper.MergeViolationsOnProperty(() => output.OutputDate, resultTreatment);
                                    result.Merge(resultTreatment);
                                }
                            }
                        }

                        // Shows all collected preload messages together, then ends the aggregation
                        // started above.
                        module.CheckBusinessResult(result);
                        module.EndAggregateBusinessResult();
                    }
                }
            }
        }

        /// <summary>
        /// React on SelectionLookup.Initialize
        /// </summary>
        /// <param name="sender">See SelectionLookup.Initialize</param>
        /// <param name="e">See SelectionLookup.Initialize</param>
        private void LookupOtherSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
        {
            // The production unit comes from the navigation context, and the lookup shows birth
            // date, entry date and age.
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.ShowBirthDate = true;
            e.Params.ShowEntryDate = true;
            e.Params.ShowAge = true;
        }

        /// <summary>
        /// React on third lookup Initialize
        /// </summary>
        /// <param name="sender">See third lookup Initialize</param>
        /// <param name="e">See third lookup Initialize</param>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Offers only visible physical thirds of the current farm with one of the five
            // functions that AddThird_Notified also accepts.
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Physical);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>
                {
                    ThirdFunction.Cooperative,
                    ThirdFunction.Customer,
                    ThirdFunction.External,
                    ThirdFunction.Abattoir,
                    ThirdFunction.Integrator
                };
        }

        /// <summary>
        /// Gets a selected preference breeding input
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Read from the current context for the current production unit. It is recomputed
                // when the context flag or the production unit changes.
                return this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Limit Preference
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceLimit PreferenceLimit
        {
            get
            {
                // The limits come from this module's context. CheckBreedingOutput reads its limits
                // from DefaultContext instead.
                return this.BreedingPreferenceContext.PreferenceLimit;
            }
        }

        /// <summary>
        /// Breeding Preference Batches Management
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                // Batch management settings for the current production unit, drawn from the same
                // context.
                return this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #endregion Methods

        /// <summary>
        /// Security Right Type IsVisibleFemale
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreederId")]
        public RightType IsVisibleFemaleRightType
        {
            get
            {
                // Editable only when the current row's breeder is loaded and is a female.
                // Otherwise hidden.
                if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.Breeder != null && this.CurrentItems.CurrentItem.Breeder.Sex == Sex.Female)
                {
                    return RightType.Normal;
                }
                else
                {
                    return RightType.None;
                }
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleSaleReason
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.LeavingReason")]
        public RightType IsVisibleSaleReasonRightType
        {
            get
            {
                // The sale reason is editable only for the Sale leaving mode.
                if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.LeavingReason == LeavingMode.Sale)
                {
                    return RightType.Normal;
                }
                else
                {
                    return RightType.None;
                }
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleToInputWeaning
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreederId")]
        [DependOn("CurrentItems.CurrentItem.LeavingReason")]
        [DependOn("CurrentItems.CurrentItem.OutputDate")]
        [DependOn("CurrentItems.CurrentItem.BreedingOutputWeaning.WeanedOfNumber")]
        [DependOn("CurrentItems.CurrentItem.IsAdding")]
        public RightType IsVisibleToInputWeaningRightType
        {
            get
            {
                // Weaning input is allowed for a female leaving for weaning or culling-weaning
                // whose last event is a farrowing or a partial weaning, within the piglet-age
                // maximum. A weaned-by number must already exist. OutputDate and FarrowingDate are
                // read with Value once the earlier tests pass.
                if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.Breeder != null && this.CurrentItems.CurrentItem.Breeder.Sex == Sex.Female &&
                    (this.CurrentItems.CurrentItem.LeavingReason == LeavingMode.Weaning || this.CurrentItems.CurrentItem.LeavingReason == LeavingMode.CullingWeaning)
                    && this.CurrentItems.CurrentItem.Breeder.LastEventKind.HasValue
                    && (this.CurrentItems.CurrentItem.Breeder.LastEventKind == BreedingEventKind.Farrowing
                        || (this.CurrentItems.CurrentItem.Breeder.LastEventKind == BreedingEventKind.Weaning && this.CurrentItems.CurrentItem.Breeder.LastEventNature == BreedingEventNature.Partial))
                    && (this.CurrentItems.CurrentItem.OutputDate.Value.Subtract(this.CurrentItems.CurrentItem.Breeder.FarrowingDate.Value).Days <= BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax)
                    && this.CurrentItems.CurrentItem.BreedingOutputWeaning.WeanedByNumber != null)
                {
                    return RightType.Normal;
                }
                else
                {
                    return RightType.None;
                }
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleSowsGroup
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItems.CurrentItem.BreederId")]
        public RightType IsVisibleSowsGroupRightType
        {
            get
            {
                // N°965.2 ===> Si l'option "Rangements des truies dans les groupes" n'est pas còchée, on ne peut pas saisir de
                // groupe truies
                if (this.CurrentItems.CurrentItem == null || this.CurrentItems.CurrentItem.IsFemale == false || this.PreferenceInputProductionUnit.IsInputSowGroup == false)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleStateGroupn and IsVisibleStateSow
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType IsVisiblexColBreederCurrentState
        {
            get
            {
                // The current-state column is hidden only when localization input, sow-group input
                // and batch management are all off.
                if (this.PreferenceInputProductionUnit.IsInputLocalization == false
                    && this.PreferenceInputProductionUnit.IsInputSowGroup == false
                    && this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleCurrentStateGroup
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreederId")]
        public RightType IsVisibleCurrentStateGroupRightType
        {
            get
            {
                // With localization input on, the current-state group is always read-only. Without
                // it, it is hidden for no row, for a male, or when neither sow groups nor batch
                // management are in use.
                if (!this.PreferenceInputProductionUnit.IsInputLocalization)
                {
                    if (this.CurrentItems.CurrentItem == null || this.CurrentItems.CurrentItem.IsFemale == false
                    || (this.PreferenceInputProductionUnit.IsInputSowGroup == false && this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None))
                    {
                        return RightType.None;
                    }
                }
                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleBatchesManagementMode
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.BreederId")]
        public RightType IsVisibleBatchesManagementModeRightType
        {
            get
            {
                // Shown read-only for a female row when batch management is on, and hidden
                // otherwise.
                if (this.CurrentItems.CurrentItem == null || this.CurrentItems.CurrentItem.IsFemale == false || this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Gets a value that indicates the Batch Management Mode is visible
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public bool IsVisibleBatchesManagementMode
        {
            get
            {
                // Tells only whether batch management is on for the production unit, independent
                // of the current row.
                return this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None;
            }
        }

        /// <summary>
        /// Security Right Type IsVisibleSalePrice
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.LeavingReason")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType IsVisibleSalePriceRightType
        {
            get
            {
                // The sale price is editable only when departure information input is enabled and
                // the current row leaves by Sale or Quarantine.
                if (this.PreferenceInputProductionUnit.IsInputDepartureInformation == false || this.CurrentItems == null || this.CurrentItems.CurrentItem == null ||
                    (this.CurrentItems.CurrentItem.LeavingReason != LeavingMode.Sale && this.CurrentItems.CurrentItem.LeavingReason != LeavingMode.Quarantine))
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Normal;
                }
            }
        }
    }
}
