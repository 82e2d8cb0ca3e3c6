/*
 * Edits the health protocols of the production unit chosen in the navigation context. Each load,
 * add, update and delete goes through HealthProtocolDataProvider, and saves also pass the current
 * user's specification id. Breeding and health preference contexts live in static UI context
 * properties. Each setter flips a boolean flag so that the DependOn computed properties (batch
 * management, health preferences, right types) re-evaluate. OnInitialized fills the current row
 * when a related entity is added elsewhere, and it hooks the ReportManager. Loads, list changes
 * and saves refresh the reporting ribbon and the Excel command, and every report or export first
 * saves pending edits.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Application = Lanlavik.Progiciel.Windows.Application;
using LanlavikReporting = Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Module of input of lists healthProtocol.
    /// </summary>
    public class InputHealthProtocolModule : POInputListModule<HealthProtocol, HealthProtocolView>
    {
        #region Properties descriptions

        /// <summary>
        /// Holds the module's breeding preference context; its Changed event is subscribed once in
        /// the static constructor.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
            new UIContextValueProperty<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Flipped by the BreedingPreferenceContext setter on every assignment, so only the change
        /// matters, not the value; PreferenceBatchesManagement and BatchRightType depend on it.
        /// </summary>
        public static readonly ViewValueProperty<InputHealthProtocolModule, bool> BreedingPreferenceContextChangedProperty =
            new ViewValueProperty<InputHealthProtocolModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Holds the module's health preference context; its Changed event is subscribed once in
        /// the static constructor.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, PreferenceHealthContext> _healthPreferenceContextProperty =
            new UIContextValueProperty<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, PreferenceHealthContext>("HealthPreferenceContext");

        /// <summary>
        /// Flipped by the HealthPreferenceContext setter on every assignment so that
        /// PreferenceHealthProductionUnit re-evaluates; the stored value itself carries no meaning.
        /// </summary>
        public static readonly ViewValueProperty<InputHealthProtocolModule, bool> HealthPreferenceContextChangedProperty =
            new ViewValueProperty<InputHealthProtocolModule, bool>("HealthPreferenceContextChanged");

        /// <summary>
        /// Excel export command; its can-execute rule is the same one the report commands use
        /// through OnReportCommandCanExecute.
        /// </summary>
        public static readonly ViewCommandProperty<InputHealthProtocolModule> SaveToExcelCommandProperty =
            new ViewCommandProperty<InputHealthProtocolModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        #endregion

        #region Constructors and Initializations

        /// <summary>
        /// Runs once per type, so the handlers are static and reach the module instance through
        /// e.EntityView.
        /// </summary>
        static InputHealthProtocolModule()
        {
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
            _healthPreferenceContextProperty.Changed += HealthPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputHealthProtocolModule" /> class.
        /// </summary>
        /// <param name="moduleOptions">The module options used to configure the UIModule.</param>
        /// <exception cref="System.ArgumentNullException">Occurs if <c>moduleOptions</c> is null.</exception>
        public InputHealthProtocolModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputHealthProtocolModule" /> class.
        /// </summary>
        public InputHealthProtocolModule()
            : this(POModuleOptions.EnableNavigation,
                UIListModuleOptions.ItemSaveMode)
        {
            // Only this constructor hooks name-unicity validation; a module built directly with
            // explicit options gets no such check.
            HealthProtocolView.HealthProtocolViewInstance.Validating += HealthProtocolViewInstance_Validating;
        }

        /// <summary>
        /// Called when module is Initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs before any of the subscriptions below are attached.
            base.OnInitialized();

            // When a veterinary product, third or health reason is created elsewhere in the
            // application, the matching handler writes its id into the protocol being edited.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(UINotifierDescriptions.VeterinaryProductAddedUINotifierDescription).Notified += AddVeterinaryProduct_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddPrescriber_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notified += HealthReason_Notified;
            CurrentItemsProperty.DeleteItems += CurrentItemsProperty_DeleteItems;
            CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;
            Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;

            // ReportManager stays null until this point, which is why
            // RefreshReportingContextualRibbon tests it before use.
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;

            // All four report commands share one rule: a non-empty list whose current row is not a
            // new, unsaved one.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            // Before any report runs, pending edits are saved through
            // OnReportCommandBeforeExecute.
            ReportManager.QuickPrintCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.PrintPreviewCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.PrintWithSettingsCommandBeforeExecute = OnReportCommandBeforeExecute;
            ReportManager.ExportToPdfCommandBeforeExecute = OnReportCommandBeforeExecute;
        }

        /// <summary>
        /// Expects a current row; BeginEdit puts it into edit mode before the newly created
        /// reason's id is assigned.
        /// </summary>
        private void HealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
        {
            CurrentItems.CurrentItem.BeginEdit();
            CurrentItems.CurrentItem.HealthReasonId = e.Value.Id;
        }

        private void AddPrescriber_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // Only a service-provider third that also holds the Prescriber function becomes the
            // prescriber; any other new third is ignored.
            if (e.Value.ThirdType == Porc.Core.Thirds.ThirdType.ServiceProvider && e.Value.ThirdFunctions.Contains(Porc.Core.Thirds.ThirdFunction.Prescriber))
            {
                CurrentItems.CurrentItem.BeginEdit();
                CurrentItems.CurrentItem.PrescriberThirdId = e.Value.Id;
            }
        }

        private void AddVeterinaryProduct_Notified(object sender, UINotifierAddedEventArgs<VeterinaryProduct> e)
        {
            // If the therapeutic class lookup fails, this stays null and no product is assigned.
            TherapeuticClass therapeuticClass = null;
            BusinessResult<TherapeuticClass> result = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(e.Value.TherapeuticClassId);
            if (CheckBusinessResult(result))
            {
                therapeuticClass = result.Value;
            }

            // The product fills the protocol's current product line only when its class's vaccine
            // flag matches the protocol's. For example, a vaccine added while a non-vaccine
            // protocol is selected is ignored.
            if (therapeuticClass != null && therapeuticClass.IsVaccine == CurrentItems.CurrentItem.IsVaccine)
            {
                CurrentItems.CurrentItem.ProtocolVeterinaryProducts.CurrentItem.VeterinaryProductId = e.Value.Id;
            }
        }

        private void HealthProtocolViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthProtocol, HealthProtocolView> e)
        {
            // Collects the updating entities of every other row, excluding the current item by Id,
            // so the edited protocol is not compared with itself.
            IEnumerable<HealthProtocol> listBatches = CurrentItems
                .Select(item => item.UpdatingEntity)
                .Where(item => !GuidHelper.IsEqual(item.Id, CurrentItems.CurrentItem.Id));

            // The rule checks the edited name against those rows, and its result is reported on
            // the view being validated.
            BusinessResult result = HealthProtocolRule.CheckUnicityName(e.EntityView.UpdatingEntity, listBatches.ToList());
            e.EntityView.CheckBusinessResult(result);
        }

        #endregion

        #region Methods

        #region Load/Save/Delete
        /// <summary>
        /// Loads the entities.
        /// </summary>
        /// <returns>
        /// Business result that contains the entities.
        /// </returns>
        protected override BusinessResult<IList<HealthProtocol>> Load()
        {
            BusinessResult<IList<HealthProtocol>> result = new BusinessResult<IList<HealthProtocol>>();

            // Requires a selected production unit, since ProductionUnitId.Value is read; the
            // second argument is passed as null.
            BusinessResult<List<HealthProtocol>> liste = InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).LoadHealthProtocols(CurrentNavigationContext.ProductionUnitId.Value, null);
            // The provider returns a List, so its messages are merged and its value copied into
            // the IList result the base class expects.
            result.Merge(liste);
            result.Value = liste.Value;

            return result;
        }


        /// <summary>
        /// After a reload the item count may change, so the ribbon and the Excel command
        /// re-evaluate whether they can run.
        /// </summary>
        protected override void AfterLoad()
        {
            base.AfterLoad();
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Deleting rows can empty the list, which changes whether reports can run.
        /// </summary>
        private void CurrentItemsProperty_DeleteItems(object sender, DeleteItemsEventArgs<HealthProtocolView> e)
        {
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// A newly added row is in the adding state, which disables reports until it is saved.
        /// </summary>
        private void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<HealthProtocolView> e)
        {
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// After a save, a new row is no longer adding, so report commands may become available.
        /// </summary>
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Adds the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// Business result.
        /// </returns>
        protected override BusinessResult Add(HealthProtocol entity)
        {
            // New protocols are stored for the navigation context's production unit and stamped
            // with the current user's specification id.
            return InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).AddHealthProtocol(CurrentNavigationContext.ProductionUnitId.Value, UserContext.Current.Specification.Id, entity);
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// Business result.
        /// </returns>
        protected override BusinessResult Update(HealthProtocol entity)
        {
            // Updates use the same production unit and user specification id as Add.
            return InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).UpdateHealthProtocol(CurrentNavigationContext.ProductionUnitId.Value, UserContext.Current.Specification.Id, entity);
        }

        /// <summary>
        /// Deletes the entities.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <returns>
        /// Business result that contains the entities.
        /// </returns>
        protected override BusinessResult<IList<HealthProtocol>> Delete(IList<HealthProtocol> entities)
        {
            BusinessResult<IList<HealthProtocol>> result = new BusinessResult<IList<HealthProtocol>>();

            // The provider receives only the ids of the selected protocols.
            IEnumerable<Guid> entityIds = entities.Select(entity => entity.Id);
            BusinessResult resultDelete = InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).DeleteHealthProtocols(entityIds.ToList());
            // Only the delete outcome's messages are merged into the returned result.
            result.Merge(resultDelete);

            return result;
        }

        #endregion

        #region Context

        #region BreedingPreferenceContext
        /// <summary>
        /// Gets or sets the <see cref="BreedingPreferenceContext"/> of the <see cref="InputHealthProtocolModule"/>.
        /// </summary>
        /// <value>The <see cref="BreedingPreferenceContext"/> of the <see cref="InputHealthProtocolModule"/>.</value>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                return GetValue(_breedingPreferenceContextProperty);
            }
            set
            {
                // Stores the context, raises PropertyChanged for bindings, then toggles the flag.
                // For example, the flag goes false→true on one assignment and true→false on the
                // next, and each flip triggers the dependents.
                SetValue(_breedingPreferenceContextProperty, value);
                RaisePropertyChanged(nameof(BreedingPreferenceContext));
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// When the stored context reports a change, the module is reset to the default breeding
        /// context through the public setter, so the toggle flag flips as well.
        /// </summary>
        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, BreedingPreferenceContext> e)
        {
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }
        #endregion

        #region BreedingPreferenceContextChanged
        /// <summary>
        /// Gets or sets the BreedingPreferenceContextChanged of the InputHealthProtocolModule.
        /// </summary>
        /// <value>The BreedingPreferenceContextChanged of the InputHealthProtocolModule.</value>
        public bool BreedingPreferenceContextChanged
        {
            get
            {
                // Read only for its change notifications; dependents watch it through DependOn.
                return GetValue(BreedingPreferenceContextChangedProperty);
            }
            set
            {
                SetValue(BreedingPreferenceContextChangedProperty, value);
            }
        }
        #endregion

        #region HealthPreferenceContext
        /// <summary>
        /// Gets or sets the <see cref="PreferenceHealthContext"/> of the <see cref="InputHealthProtocolModule"/>.
        /// </summary>
        /// <value>The <see cref="PreferenceHealthContext"/> of the <see cref="InputHealthProtocolModule"/>.</value>
        public PreferenceHealthContext HealthPreferenceContext
        {
            get
            {
                return GetValue(_healthPreferenceContextProperty);
            }
            set
            {
                // Same sequence as the breeding context: store, notify bindings, toggle the flag.
                SetValue(_healthPreferenceContextProperty, value);
                RaisePropertyChanged(nameof(HealthPreferenceContext));
                HealthPreferenceContextChanged = !HealthPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Resets the module to the default health preference context through the setter, which
        /// also flips HealthPreferenceContextChanged.
        /// </summary>
        private static void HealthPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<HealthProtocol>, InputHealthProtocolModule, PreferenceHealthContext> e)
        {
            e.EntityView.HealthPreferenceContext = UIContextBase<PreferenceHealthContext>.DefaultContext;
        }
        #endregion

        #region HealthPreferenceContextChanged
        /// <summary>
        /// Gets or sets the HealthPreferenceContextChanged of the InputHealthProtocolModule.
        /// </summary>
        /// <value>The HealthPreferenceContextChanged of the InputHealthProtocolModule.</value>
        public bool HealthPreferenceContextChanged
        {
            get
            {
                // Its flips are what DependOn dependents on this name react to.
                return GetValue(HealthPreferenceContextChangedProperty);
            }
            set
            {
                SetValue(HealthPreferenceContextChangedProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Recomputed when the breeding context flag flips or the production unit changes; it reads
        /// the preference for the navigation context's production unit.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }
       
        #region PreferenceHealthProductionUnit
        /// <summary>
        /// Recomputed when the health context flag flips or the production unit changes.
        /// </summary>
        [DependOn("HealthPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                return HealthPreferenceContext.GetPreferenceHealthProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }
        #endregion
        #endregion
        #region Computed properties

        #region BatchRightType
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchRightType
        {
            get
            {
                // Batch fields are visible for every management mode except Familial; the boolean
                // is converted to a right type.
                return RightTypeHelper.VisibilityToRightType(PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Familial);
            }
        }
        #endregion

        #region ScheduleAnnualRightType
        /// <summary>
        /// Re-evaluated when the current row's population changes or the selection moves; it
        /// expects a current row.
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.Population")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType ScheduleAnnualRightType
        {
            get
            {
                // Retired populations get a read-only annual schedule; every other population can
                // edit it.
                if (CurrentItems.CurrentItem.Population == HealthProtocolPopulation.Retired)
                {
                    return RightType.ReadOnly;
                }

                return RightType.ReadAndWrite;
            }
        }
        #endregion

        #region ScheduleDateRightType
        /// <summary>
        /// Same rule as ScheduleAnnualRightType, applied to the schedule date field.
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.Population")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType ScheduleDateRightType
        {
            get
            {
                if (CurrentItems.CurrentItem.Population == HealthProtocolPopulation.Retired)
                {
                    return RightType.ReadOnly;
                }

                return RightType.ReadAndWrite;
            }
        }
        #endregion


        #region report
        /// <summary>
        /// Assigned in OnInitialized and used by the report hooks and unique field filling.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        protected void RefreshReportingContextualRibbon()
        {
            // The Excel command is refreshed even before ReportManager exists.
            SaveToExcelCommand.Refresh();

            if (ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        protected bool OnReportCommandCanExecute()
        {
            // True only when the list has items and no new row is selected. For example, an empty
            // list gives false, and a selected unsaved row gives false.
            return !CurrentItems.IsNullOrEmpty() && !(CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.IsAddingOrAdded());
        }

        private bool OnReportCommandBeforeExecute()
        {
            // Saves pending edits first and returns the save result to the report manager.
            return Manager.SaveExecutedDefault(this);
        }

        /// <summary>
        /// Gets the SaveToExcel command.
        /// </summary>
        /// <value>
        /// The SaveToExcel command.
        /// </value>
        public ViewCommand SaveToExcelCommand
        {
            get
            {
                return GetValue(SaveToExcelCommandProperty);
            }
        }

        /// <summary>
        /// Event called when on CanExecute of SaveToExcel command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandCanExecuteEventArgs{InputHealthProtocolModule}"/> instance containing the event data.</param>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputHealthProtocolModule> e)
        {
            // Static twin of OnReportCommandCanExecute, reaching the module through e.EntityView.
            e.CanExecute = !e.EntityView.CurrentItems.IsNullOrEmpty() && !(e.EntityView.CurrentItems.CurrentItem != null && e.EntityView.CurrentItems.CurrentItem.IsAddingOrAdded());
        }

        /// <summary>
        /// Event called when on Executed of SaveToExcel command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{InputHealthProtocolModule}"/> instance containing the event data.</param>
        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHealthProtocolModule> e)
        {
            // The export runs only when saving pending edits returns true.
            if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                UIFormProxy<InputHealthProtocolFormProxy>.Instance.SaveToExcelExecute();
            }
        }

        /// <summary>
        /// Fills report fields by name; fields whose names are not matched below keep their
        /// existing value.
        /// </summary>
        protected void NeedUniqueFieldsData(LanlavikReporting.NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            // Farm data comes from the navigation provider's POContext, while the production unit
            // id comes from CurrentNavigationContext.
            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            foreach (LanlavikReporting.FieldData fieldData in e.FieldsData)
            {
                string name = fieldData.Field.Name;
                switch (name)
                {
                    case "UF_FARMNAME":
                        {
                            // With no farm in the context, the field is skipped and the loop moves
                            // to the next field.
                            if (poContext.FarmId == null)
                            {
                                continue;
                            }
                            BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                            // If the farm can't be loaded, its id in "D" format (hyphenated
                            // groups) stands in for the name.
                            string farmName = !farmResult.IsSuccess || farmResult.Value == null ? poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : farmResult.Value.Name;
                            List<string> siteNumbers = new List<string>();
                            BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, CurrentNavigationContext.ProductionUnitId.Value);
                            // The list holds exactly one entry: the unit's site number, or its id
                            // in "D" format if loading fails.
                            siteNumbers.Add(!productionUnitResult.IsSuccess || productionUnitResult.Value == null ? CurrentNavigationContext.ProductionUnitId.Value.ToString("D", CultureInfo.CurrentCulture) : productionUnitResult.Value.SiteNumber);
                            fieldData.Value = Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
                            break;
                        }
                    case "UF_TITLE":
                        {
                            // The title is filled only for the ProtocolSanitaire theme; for other
                            // themes the field is left as is. This reads SelectedReport, so a
                            // report must be selected.
                            if (ReportManager.SelectedReport.ReportFunctionalThemeId != ReportFunctionalThemeId.ProtocolSanitaire)
                            {
                                continue;
                            }
                            // The localized title is uppercased with the current culture.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthProtocolForm.ReportTitle").ToUpper(CultureInfo.CurrentCulture);
                            break;
                        }
                    case "UF_SHOWTITLE":
                        {
                            // Sets the show-title flag to 1.
                            fieldData.Value = 1;
                            break;
                        }
                    case "UF_DETAIL_LINE1":
                        {
                            // The detail line embeds the number of loaded protocols, formatted
                            // with the current culture.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthProtocolForm.HealthProtocolCount", CurrentItems.Count.ToString("d", CultureInfo.CurrentCulture));
                            break;
                        }
                    case "UF_APPNAME":
                        {
                            // The footer combines the localized application name with the
                            // application's Millesime.
                            fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
                            break;
                        }
                }
            }
        }


        #endregion

        #endregion

        #endregion
    }
}
