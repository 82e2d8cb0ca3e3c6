using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Module Saisie des reprises
    /// </summary>
    /// <seealso cref="Lanlavik.Porc.Core.Common.Modules.POInputListModule{Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.AnimalCareerInit, Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputCareerInit.AnimalCareerInitView}" />
    public class InputCareerInitModule : POInputListModule<AnimalCareerInit, InputCareerInit.AnimalCareerInitView>
    {
        #region fields
        /// <summary>
        /// Etat indiquant si la dernière parité a été changée automatiquement
        /// </summary>
        private static readonly State _isLastParityChangedAutomatically = new State("_isLastParityChangedByUser");

        /// <summary>
        /// _breedingPreferenceContext
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<AnimalCareerInit>, InputCareerInitModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<AnimalCareerInit>, InputCareerInitModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        #endregion

        #region Properties

        /// <summary>
        /// BreedingPreferenceContextChanged property definition.
        /// </summary>
        public static readonly ViewValueProperty<InputCareerInitModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputCareerInitModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Gets or sets a value indicating whether Preference in hte breeding context has changed.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// BreedingPreferenceContext UIContextValue Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnUIContextValueChanged event data.</param>
        private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<AnimalCareerInit>, InputCareerInitModule, BreedingPreferenceContext> e)
        {
            // Whatever value was assigned, the module always ends up holding the default context
            // once the context value changes.
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Preference in hte breeding context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                //Utile à l'orienté service.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Recuperer PreferenceAverageValue
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                // With no navigation manager or no production unit, an empty preference object is
                // returned instead of looking one up.
                return NavigationManager != null && !GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId) ? BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(NavigationManager.ProductionUnitId.Value) : new PreferenceAverageValue();
            }
        }

        /// <summary>
        /// Récupérer PreferenceInputFarm
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
            }
        }

        /// <summary>
        /// Récupérer PreferenceLimit
        /// </summary>
        public static PreferenceLimit PreferenceLimit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            }
        }

        /// <summary>
        /// Récupérer PreferenceTargetAlert
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceTargetAlert PreferenceTargetAlert
        {
            get
            {
                // Same guard as PreferenceAverageValue: without a production unit, an empty alert
                // preference is returned.
                return NavigationManager != null && !GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId) ? BreedingPreferenceContext.DefaultContext.GetPreferenceTargetAlert(NavigationManager.ProductionUnitId.Value) : new PreferenceTargetAlert();
            }
        }

        /// <summary>
        /// Récupérer PreferenceInputProductionUnit
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Same guard as PreferenceAverageValue: without a production unit, an empty
                // production-unit preference is returned.
                return NavigationManager != null && !GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId) ? BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value) : new PreferenceInputProductionUnit();
            }
        }

        ///<summary>
        /// Valeur par défaut saisie
        ///</summary>
        public DefaultValueAnimalCareerInit InputDefaultValue { get; set; }

        /// <summary>
        /// DefaultValueChanged property definition.
        /// </summary>
        public static readonly ViewValueProperty<InputCareerInitModule, bool> DefaultValueChangedProperty = new ViewValueProperty<InputCareerInitModule, bool>("DefaultValueChanged");

        /// <summary>
        /// Gets or sets a value indicating whether the default values have changed.
        /// </summary>
        public bool DefaultValueChanged
        {
            get { return GetValue(DefaultValueChangedProperty); }
            set { SetValue(DefaultValueChangedProperty, value); }
        }

        /// <summary>
        /// DefaultValueCommand property definition.
        /// </summary>
        public static readonly ViewCommandProperty<InputCareerInitModule> DefaultValueCommandProperty = new ViewCommandProperty<InputCareerInitModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);

        /// <summary>
        /// The DefaultValue command.
        /// </summary>
        /// <value>The DefaultValue command.</value>
        public ViewCommand DefaultValueCommand
        {
            get { return GetValue(DefaultValueCommandProperty); }
        }

        /// <summary>
        /// DefaultValueCommand Execute event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnDefaultValueCommandProperty data.</param>
        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputCareerInitModule> e)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            using (var defaultValueForm = new InputDefaultValueAnimalCareerInitForm(e.EntityView))
            {
                // This state makes the Breed, Third and CoveringType notification handlers leave
                // the grid row alone while the default-value dialog is open.
                e.EntityView.States.Include(_isOpenDefaultValueForm);
                try
                {
                    dialogResult = defaultValueForm.ShowDialog(DialogHostButton.OkCancel);
                }
                finally
                {
                    // The state is removed in finally, so an exception from the dialog cannot
                    // leave the notification handlers switched off.
                    e.EntityView.States.Exclude(_isOpenDefaultValueForm);
                }
            }
            
            if (dialogResult == DialogResult.OK)
            {
                // Default values are saved only after OK, for the current production unit and
                // user; Cancel leaves both the stored and the in-memory defaults as they were.
                BusinessResult defaultValueBr = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.SaveDefaultValues(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.CurrentNavigationContext.POContext.UserId, e.EntityView.InputDefaultValue);
                e.EntityView.CheckBusinessResult(defaultValueBr);

                // Annuler la mise en mode Ajout.
                e.EntityView.Manager.CancelExecutedDefault(e.EntityView);     

                // Lors de la récupération du contexte l'évènement UIContextChanged va être Declenché. Cette action a pour but de recharger la liste des donnée.
                e.EntityView.DefaultValueChanged = !e.EntityView.DefaultValueChanged;
            }

            // If the list is empty after the dialog, a blank row is added so there is still a line
            // to type into.
            if (e.EntityView.CurrentItems.IsEmpty())
            {
                e.EntityView.CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// IntegrateAnimalCareerInitsCommand property definition.
        /// </summary>
        public static readonly ViewCommandProperty<InputCareerInitModule> IntegrateAnimalCareerInitsCommandProperty = new ViewCommandProperty<InputCareerInitModule>("IntegrateAnimalCareerInitsCommand", IntegrateAnimalCareerInitsCommandProperty_Execute, IntegrateAnimalCareerInitsCommandProperty_CanExecute);

        /// <summary>
        /// Gets the IntegrateAnimalCareerInits command.
        /// </summary>
        /// <value>The IntegrateAnimalCareerInits command.</value>
        public ViewCommand IntegrateAnimalCareerInitsCommand
        {
            get { return GetValue(IntegrateAnimalCareerInitsCommandProperty); }
        }

        /// <summary>
        /// IntegrateAnimalCareerInitsCommand CanExecute event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnIntegrateAnimalCareerInitsCommandProperty data.</param>
        private static void IntegrateAnimalCareerInitsCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputCareerInitModule> e)
        {
            // Integration is enabled only while at least one row is selected.
            // CurrentItems_SelectionChanged refreshes this result.
            e.CanExecute = e.EntityView.CurrentItems.SelectedItems.Count > 0;
        }

        /// <summary>
        /// IntegrateAnimalCareerInitsCommand Execute event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnIntegrateAnimalCareerInitsCommandProperty data.</param>
        private static void IntegrateAnimalCareerInitsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputCareerInitModule> e)
        {
            // Pending edits are saved first. If that save fails, nothing is sent for integration.
            if (e.EntityView.CurrentItems.SelectedItems.Count > 0
                && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                // Only the BreederId of each selected row is sent.
                var br = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.IntegrateAnimalCareerInits(UserContext.Current.Specification.Id, 
                    e.EntityView.CurrentNavigationContext.POContext, 
                    e.EntityView.CurrentItems.SelectedItems.Select(item => item.Entity.BreederId).ToList());
                
                if (e.EntityView.CheckBusinessResult(br) && br.Value != null)
                {
                    // Only the rows whose BreederId the service returned are removed. Rows that were
                    // not integrated stay in the grid.
                    e.EntityView.CurrentEntities.RemoveAll(item => br.Value.Contains(item.BreederId));
                }
                e.EntityView.CurrentItems.Refresh();
            }
        }
        #endregion

        #region Constructors
        static InputCareerInitModule()
        {
            // The handler is attached in the static constructor, so it is attached once for all
            // module instances.
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCareerInitModule" /> class.
        /// </summary>
        public InputCareerInitModule() : base(POModuleOptions.EnableNavigation, UIListModuleOptions.ItemSaveMode)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Création du module
        /// </summary>
        public override void OnInitialized()
        {
            // The context is set before the handlers are attached, so the preference-based rights
            // have a context from the first evaluation.
            BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;

            // Moving to another row sets parity back to automatic mode, so each row starts with a
            // derivable parity.
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
            InputDefaultValueAnimalCareerInit.DefaultValueAnimalCareerInitView.DefaultValueAnimalCareerInitViewInstance.Initialized += DefaultValueAnimalCareerInitViewInstance_Initialized;
            InputCareerInit.AnimalCareerInitView.AnimalCareerInitViewInstance.SetDefaultValues += AnimalCareerInitViewInstance_SetDefaultValues;
            InputCareerInit.AnimalCareerInitView.AnimalCareerInitViewInstance.Validating += AnimalCareerInitViewInstance_Validating;
            // The Changing handler validates RegisterNo and the Changed handler fills AdditionalNo
            // from it. They are two separate stages.
            InputCareerInit.AnimalCareerInitView.RegisterNoProperty.Changing += RegisterNoProperty_Changing;
            InputCareerInit.AnimalCareerInitView.RegisterNoProperty.Changed += RegisterNoProperty_Changed;
            InputCareerInit.AnimalCareerInitView.BirthDateProperty.Changed += BirthDateProperty_Changed;
            InputCareerInit.AnimalCareerInitView.BirthThirdIdProperty.Changed += BirthThirdIdProperty_Changed;
            InputCareerInit.AnimalCareerInitView.AdditionalNoProperty.Changing += AdditionalNoProperty_Changing;
            InputCareerInit.AnimalCareerInitView.CoveringDateProperty.Changed += CoveringDateProperty_Changed;
            InputCareerInit.AnimalCareerInitView.FarrowingDateProperty.Changed += FarrowingDateProperty_Changed;
            // The Changing handler checks the weaning date against the other dates. The Changed
            // handler then derives the missing dates and counts.
            InputCareerInit.AnimalCareerInitView.WeaningDateProperty.Changing += WeaningDateProperty_Changing;
            InputCareerInit.AnimalCareerInitView.WeaningDateProperty.Changed += WeaningDateProperty_Changed;
            InputCareerInit.AnimalCareerInitView.LastParityProperty.Changed += LastParityProperty_Changed;

            // Restricts the birth third lookup to the farms of the current farm; see
            // ThirdLookup_Initialize.
            LookupThirdModule.LookupEvents[InputCareerInit.AnimalCareerInitView.BirthThirdIdProperty].Initialize += ThirdLookup_Initialize;
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notified += AddBreed_Notified;
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription).Notified += AddCoveringType_Notified;

            CurrentItems.SelectionChanged += CurrentItems_SelectionChanged;

            // The base is initialised only after every handler is attached, so the first load and
            // the first row already trigger them.
            base.OnInitialized();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the CurrentItems control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void CurrentItems_SelectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Re-queries CanExecute so the integrate command follows the selection.
            IntegrateAnimalCareerInitsCommand.Refresh();
        }

        /// <summary>
        /// CurrentItemsProperty CurrentChange event handler.
        ///</summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="CurrentItemChangeEventArgs" /> instance containing the event data.</param>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<InputCareerInit.AnimalCareerInitView> e)
        {
            // Puts parity back into automatic mode. LastParityProperty_Changed leaves this mode
            // when the user enters a parity.
            this.States.Include(_isLastParityChangedAutomatically);
        }

        /// <summary>
        /// DefaultValueAnimalCareerInitViewInstance Initialized event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnDefaultValueAnimalCareerInitViewInstanceInitialized event data.</param>
        private void DefaultValueAnimalCareerInitViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueAnimalCareerInit, InputDefaultValueAnimalCareerInit.DefaultValueAnimalCareerInitView> e)
        {
            // The defaults form works on the same production unit as the grid.
            e.EntityView.CurrentNavigationContext = CurrentNavigationContext;
        }

        /// <summary>
        /// AddBreed Notified event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAddBreedNotified event data.</param>
        private void AddBreed_Notified(object sender, UINotifierAddedEventArgs<Breed> e)
        {
            // While the defaults form is open, a newly added breed belongs to that form, not to
            // the grid row.
            if (!this.States.IsActive(_isOpenDefaultValueForm))
            {
                if (CurrentItems.CurrentItem != null)
                {
                    // BeginEdit puts the row in edit mode before the value is written, so the
                    // change is saved with the row.
                    CurrentItems.CurrentItem.BeginEdit();
                    CurrentItems.CurrentItem.BreedId = e.Value.Id;
                }
            }
        }

        /// <summary>
        /// AddThird Notified event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAddThirdNotified event data.</param>
        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            if (!this.States.IsActive(_isOpenDefaultValueForm))
            {
                // A new third goes into the row only if it has the Farm function, the same filter
                // as the birth third lookup.
                if (CurrentItems.CurrentItem != null && e.Value.ThirdFunctions.Contains(ThirdFunction.Farm))
                {
                    CurrentItems.CurrentItem.BeginEdit();
                    CurrentItems.CurrentItem.BirthThirdId = e.Value.Id;
                }
            }
        }

        /// <summary>
        /// AddCoveringType Notified event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAddCoveringTypeNotified event data.</param>
        private void AddCoveringType_Notified(object sender, UINotifierAddedEventArgs<CoveringType> e)
        {
            if (!this.States.IsActive(_isOpenDefaultValueForm))
            {
                if (CurrentItems.CurrentItem != null)
                {
                    CurrentItems.CurrentItem.BeginEdit();
                    CurrentItems.CurrentItem.CoveringTypeId = e.Value.Id;
                }
            }
        }

        /// <summary>
        /// Etablit le résultat de communication du chargement des données
        /// </summary>
        /// <returns>
        /// Résultat de communication du chargement de la liste
        /// </returns>
        protected override BusinessResult<IList<AnimalCareerInit>> Load()
        {
            var preload = new BusinessResult<IList<AnimalCareerInit>>();
            var br = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.LoadAnimalCareerInits(UserContext.Current.Specification.Id, CurrentNavigationContext.POContext, CurrentNavigationContext.POContext.UserId);

            preload.Merge(br);
            // Rows are taken only when both the merged result and the payload are present.
            // Otherwise the result carries no value.
            if (preload.IsSuccess && br.Value != null)
            {
                preload.Value = br.Value.AnimalCareerInits;

                // Defaults are replaced only when the service returns some, so a null keeps the
                // previous InputDefaultValue.
                if (br.Value.DefaultValueAnimalCareerInit != null)
                {
                    InputDefaultValue = br.Value.DefaultValueAnimalCareerInit;
                }
            }

            return preload;
        }

        /// <summary>
        /// Converts to text.
        /// </summary>
        /// <returns></returns>
        /// <param name="entity"></param>
        protected override string EntityToText(AnimalCareerInit entity)
        {
            // A null entity is a programming error here, so an exception is thrown rather than
            // returning empty text.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.RegisterNo;
        }

        /// <summary>
        /// AnimalCareerInitViewInstance SetDefaultValues event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAnimalCareerInitViewInstanceSetDefaultValues event data.</param>
        private void AnimalCareerInitViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView> e)
        {
            // The row gets its key on the client. The duplicate checks rely on this BreederId to
            // exclude the row itself from the grid list.
            e.NewEntity.BreederId = Guid.NewGuid();
            e.NewEntity.Sex = Sex.Female;

            if (InputDefaultValue == null)
            {
                return;
            }

            // Each default is copied only when it is set, so an unset default leaves the entity
            // value untouched.
            if (InputDefaultValue.BreedId != null)
            {
                e.NewEntity.BreedId = InputDefaultValue.BreedId;
            }

            if (InputDefaultValue.BirthDate != null)
            {
                e.NewEntity.BirthDate = InputDefaultValue.BirthDate.Value;
            }

            if (InputDefaultValue.EntryDate != null)
            {
                e.NewEntity.EntryDate = InputDefaultValue.EntryDate.Value;
            }

            if (InputDefaultValue.BirthThirdId != null)
            {
                e.NewEntity.BirthThirdId = InputDefaultValue.BirthThirdId.Value;
            }

            // The prefix is built only when AdditionalNo is still empty, so a value already
            // present is never overwritten.
            if( EnumerableHelper.IsNullOrEmpty(e.NewEntity.AdditionalNo) )
            {
                if (BreedingPreferenceContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.French)
                {
                    // French mode builds the prefix in order and stops at the first empty part.
                    // Country "A", first "B", second "" gives "AB". Country "" gives "" and the
                    // other fields are ignored.
                    e.NewEntity.AdditionalNo = InputDefaultValue.AdditionalNoCountryCode;
                 
                    if (!String.IsNullOrEmpty(InputDefaultValue.AdditionalNoCountryCode))
                    {
                        e.NewEntity.AdditionalNo += InputDefaultValue.AdditionalNoFirstField;

                        if (!String.IsNullOrEmpty(InputDefaultValue.AdditionalNoFirstField))
                        {
                            e.NewEntity.AdditionalNo += InputDefaultValue.AdditionalNoSecondField;
                        }
                    }
                }
                else if (BreedingPreferenceContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.Specification)
                {
                    // Specification mode puts only the country code and first field here.
                    // RegisterNo_Changed later appends the register number and the second field.
                    e.NewEntity.AdditionalNo = InputDefaultValue.AdditionalNoCountryCode + InputDefaultValue.AdditionalNoFirstField;
                }
            }
        }

        /// <summary>
        /// RegisterNoProperty Changing event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnRegisterNoPropertyChanging data.</param>
        private void RegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, string> e)
        {
            // The checks run only when the value comes from a setter.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Setter)
            {			
                BusinessResult br = new BusinessResult();
                
				//vérifier si le numéro racine existe pas déjà
               var animalList = this.CurrentEntities.Where(animalCareerInit => !GuidHelper.IsEqual(animalCareerInit.BreederId, this.CurrentItems.CurrentItem.BreederId)).ToList();
                    
                if (AnimalCareerInitRule.IsUsedRegisterNo(e.ProposedValue,animalList))
                {
                    br.AddError(BusinessErrorKindsCore.RegisterNoExistGrid, Breeding.Inputs.Entries.Errors.RegisterNoExistGrid);
                }

                // The service is called only when the grid has no duplicate, which saves a round
                // trip for numbers already rejected.
                if (br.IsSuccess)
                {
                    List<string> newRegisterNos = new List<string>();
                    newRegisterNos.Add(e.ProposedValue);
                
                    BusinessResult<List<RegisterNoUse>> br1 = ServiceModel.ServiceProviderHelper<IBreedingEntryService>.Instance.ExistRegisterNos(CurrentNavigationContext.ProductionUnitId.Value, newRegisterNos);
                    br.Merge(br1);
                
                    // One number is sent, so the first entry answers for it. An empty list means
                    // the number is not in use.
                    if (br.IsSuccess && br1.Value.Count > 0 && br1.Value[0].IsRegisterNoUse)
                    {
                        br.AddError(BusinessErrorKindsCore.RegisterNoExistWithNo, Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo, e.ProposedValue);	
                    }
                }

                // Grid and server errors are reported together on the row.
                e.EntityView.CheckBusinessResult(br);
            }
        }

        /// <summary>
        /// RegisterNoProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnRegisterNoPropertyChanged data.</param>
        private void RegisterNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, string> e)
        {
            // AdditionalNo is filled from RegisterNo only when the defaults ask for it.
            if (this.InputDefaultValue.IsRegisterNoInAdditionalNo)
            {
                // The French number is rebuilt unless AdditionalNo is already at full French
                // length, so a complete number stays as it is.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.French &&
                    (String.IsNullOrEmpty(e.EntityView.AdditionalNo) || e.EntityView.AdditionalNo.Length != Constants.FrenchAdditionalNoLength))
                {
                    UpdateAdditionalNoFrenchIdentification(e.EntityView);
                }
                else if (BreedingPreferenceContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.Specification)
                {
                    // The register number is appended only while AdditionalNo is still the default
                    // prefix, or everything is empty. A number typed by the user is left alone.
                    if ((EnumerableHelper.IsNullOrEmpty(e.EntityView.AdditionalNo) && EnumerableHelper.IsNullOrEmpty(InputDefaultValue.AdditionalNoCountryCode) && EnumerableHelper.IsNullOrEmpty(InputDefaultValue.AdditionalNoFirstField)) ||
                        e.EntityView.AdditionalNo == (InputDefaultValue.AdditionalNoCountryCode + InputDefaultValue.AdditionalNoFirstField))
                    {
                        // With prefix "AB12", RegisterNo "345" and second field "X", the result is
                        // "AB12345X".
                        e.EntityView.AdditionalNo = e.EntityView.AdditionalNo + e.CurrentValue + InputDefaultValue.AdditionalNoSecondField;
                    }
                }
            }
        }

        /// <summary>
        /// BirthThirdIdProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnBirthThirdIdPropertyChanged data.</param>
        private void BirthThirdIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, Guid?> e)
        {
            // The site number comes from the birth third, so a change there rebuilds an incomplete
            // French number.
            if (PreferenceInputFarm.IdentificationKind == IdentificationKind.French && 
                    (String.IsNullOrEmpty(e.EntityView.AdditionalNo) || e.EntityView.AdditionalNo.Length != Constants.FrenchAdditionalNoLength))
            {
                UpdateAdditionalNoFrenchIdentification(e.EntityView);
            }
        }

        /// <summary>
        /// BirthDateProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnBirthDatePropertyChanged data.</param>
        private void BirthDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, DateTime?> e)
        {
            // The year comes from the birth date, so a change there rebuilds an incomplete French
            // number.
            if (PreferenceInputFarm.IdentificationKind == IdentificationKind.French && 
                    (String.IsNullOrEmpty(e.EntityView.AdditionalNo) || e.EntityView.AdditionalNo.Length != Constants.FrenchAdditionalNoLength))
            {
                UpdateAdditionalNoFrenchIdentification(e.EntityView);
            }
        }

        /// <summary>
        /// AdditionalNoProperty Changing event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAdditionalNoPropertyChanging data.</param>
        private void AdditionalNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, string> e)
        {
            // An empty number is accepted without any check.
            if (EnumerableHelper.IsNullOrEmpty(e.ProposedValue))
            {
               return;
            }
            
            //cas d'un numero de boucle Francaise saisi
            if (PreferenceInputFarm.IdentificationKind == IdentificationKind.French 
                && e.PropertyChangeTrigger != PropertyChangeTrigger.Setter 
                && e.ProposedValue.Length != Constants.FrenchAdditionalNoLength)
            {
                return;
            }
            
            BusinessResult br = new BusinessResult();
            BusinessResult<List<Country>> brCountry = new BusinessResult<List<Country>>();
            
            // vérifier si le numéro de boucle n'existe pas déjà
            List<AnimalCareerInit> animalList = this.CurrentEntities.Where(item => !GuidHelper.IsEqual(item.BreederId, this.CurrentItems.CurrentItem.BreederId)).ToList();
            // The grid is checked first and the server checks run only after it passes. Each later
            // stage also runs only while no error has been found.
            if (AnimalCareerInitRule.IsUsedAdditionalNo(e.ProposedValue, animalList, PreferenceInputFarm))
            {
                br.AddError(BusinessErrorKindsCore.AdditionalNoExistGrid, Breeding.Inputs.Entries.Errors.AdditionalNoExistGrid);
            }
            
            //vérification de la validté du numéro
            if (br.IsSuccess)
            {
                // The country list is needed to check the format and country of the number.
                brCountry = this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
                br.Merge(brCountry);
            }
            
            if (br.IsSuccess)
            {
                // Today is the reference date for the validity check.
                BusinessResult brCheck = BreederRule.CheckAdditionalNo (e.ProposedValue, PreferenceInputFarm.IdentificationKind, brCountry.Value, DateTime.Today);
                br.Merge(brCheck);
            }
            
            //Vérification que le numéro n'existe pas dans le même élevage chez un reproducteur ou en centre de reproduction pour les verrats
            if (br.IsSuccess)
            {
                // BreederAI and BoarAI results are turned into errors here, so a successful call
                // can still fail the check.
                var brNoSame = ServiceProviderHelper<IBreederService>.Instance.CheckPresentFarmOrBoarAI(this.CurrentNavigationContext.POContext.FarmId.Value, e.ProposedValue);
                if (brNoSame.IsSuccess && brNoSame.Value == BreederPresentResult.BreederAI)
                {
                    brNoSame.AddError(BusinessErrorKindsCore.BreederPresent, Breeding.Inputs.Entries.Errors.BreederPresentWithNo2, e.ProposedValue);	
                }
                if (brNoSame.IsSuccess && brNoSame.Value == BreederPresentResult.BoarAI)
                {
                    brNoSame.AddError(BusinessErrorKindsCore.BoarAIPresent, Breeding.Inputs.Entries.Errors.BoarAIPresentWithNo2, e.ProposedValue);	
                }
                br.Merge(brNoSame);
            }

            //Verifier que le numéro de boucle n'existe pas en base
            //Si la licence est Française, on signale que le numéro de boucle existe déjà Anomalie (3913), sinon revient à l'ancien comportement de signaler que le numéro existe déjà en bloquant Erreur (10336)
		    if (br.IsSuccess)
            {
                BusinessResult<List<Breeding.Inputs.Entries.EntrySearchBreeder>> brSearchBreeder = ServiceProviderHelper<IBreedingEntryService>.Instance.SearchBreeder(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue, DateTime.Today);
                br.Merge(brSearchBreeder);
				
				// With a French licence, exactly one match is an error. Elsewhere, any match is an
				// error.
				if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == CountryCode.France)
				{
					if (br.IsSuccess && brSearchBreeder.Value != null && brSearchBreeder.Value.Count == 1)
					{
						br.AddError(BusinessErrorKindsCore.AdditionalNoExists, Breeding.Inputs.CareerInit.Errors.AdditionalNoAllreadyExists, e.ProposedValue);
                    }
                }
				else
				{
					if (br.IsSuccess && brSearchBreeder.Value != null && brSearchBreeder.Value.Count > 0)
					{
						br.AddError(BusinessErrorKindsCore.AdditionalNoExists, Breeding.Inputs.CareerInit.Errors.AdditionalNoAllreadyExists, e.ProposedValue);
					}
				}
            }

            // A setter reports the errors on the row. Any other trigger cancels the value without
            // a message.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Setter)
            {
                e.EntityView.CheckBusinessResult(br);
            }
            else if (!br.IsSuccess)
            {
                e.CancelValue = true;
            }
        }

        /// <summary>
        /// CoveringDateProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnCoveringDatePropertyChanged data.</param>
        private void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, DateTime?> e)
        {
            // Clearing the covering date also clears its type and boar. A new date gets the
            // default covering type only when no type is set yet.
            if (e.EntityView.CoveringDate == null)
            {
                e.EntityView.CoveringTypeId = null;
                e.EntityView.BoarId = null;
            }
            else if (GuidHelper.IsNullOrEmpty(e.EntityView.CoveringTypeId))
            {
                e.EntityView.CoveringTypeId = this.InputDefaultValue.CoveringTypeId;
            }

            // Mettre à jour la parité de la truie à la mise envalide de la date de saillie si ce n'pas une modif de grille qui a déclanché ses changements.
            if (e.EntityView.BirthDate != null && e.EntityView.EntryDate != null && (!e.EntityView.LastParity.HasValue || this.States.IsActive(_isLastParityChangedAutomatically)))
            {
                // Unset minimum limits are treated as 0 and unset maximum limits as
                // Int32.MaxValue, so a missing preference adds no restriction. Index 1 of the
                // returned array is the value used as the last parity.
                e.EntityView.LastParity = Breeding.BreederRule.GetLastParity(e.EntityView.BirthDate.Value, e.EntityView.EntryDate.Value, e.CurrentValue, 
                    PreferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(),
                    PreferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0),
                    PreferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(0),
                    PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(Int32.MaxValue), 
                    PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), 
                    PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(Int32.MaxValue), 
                    PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
                    PreferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), 
                    Breeding.BreederRule.WeaningFertCoveringIntervalExcept(this.PreferenceTargetAlert), 
                    PreferenceTargetAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), 
                    Breeding.BreederRule.CoveringAbortionIntervalCurrentParityMax(PreferenceLimit, this.PreferenceTargetAlert),
                    PreferenceLimit.CyclesMaxNumber.GetValueOrDefault())[1];
            }

            // Mettre à jour la date de naissance à partir de la parité si les dates de naissance et d'entrée ne sont pas renseignées.
            if (e.CurrentValue != null && e.EntityView.LastParity != null && e.EntityView.LastParity != 0 && e.EntityView.BirthDate == null && e.EntityView.EntryDate == null)
            {
                DateTime? birthDate = AnimalCareerInitRule.GetBirthDateFromLastParity(e.EntityView.LastParity.Value, e.CurrentValue.Value, BreedingEventKind.Covering, this.PreferenceAverageValue);
                if (birthDate != null)
                {
                    e.EntityView.BirthDate = birthDate.Value;
                }
            }
        }

        /// <summary>
        /// FarrowingDateProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnFarrowingDatePropertyChanged data.</param>
        private void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, DateTime?> e)
        {
            //Si date de mise bas changee
            if (e.EntityView.FarrowingDate == null)
            {
                // Clearing the farrowing date clears all four litter counts and stops, so no
                // derived dates are produced.
                e.EntityView.LivebornNumber = null;
                e.EntityView.StillbornNumber = null;
                e.EntityView.AdoptedNumber = null;
                e.EntityView.RemovedNumber = null;
                return;
            }
            else if (e.OldValue == null)
            {
                // The first time a farrowing date is set, adopted and removed start at 0.
                // Stillborn starts at 0 only when stillborn input is enabled, otherwise it stays
                // null.
                e.EntityView.LivebornNumber = null;
                e.EntityView.StillbornNumber = this.InputDefaultValue.IsInputStillbornNumber ? 0 : (int?)null;
                e.EntityView.AdoptedNumber = 0;
                e.EntityView.RemovedNumber = 0;
            }
            // A future farrowing date cannot have counts, so all of them are cleared. Liveborn is
            // then set to its default further down.
            if (e.CurrentValue != null && DateHelper.IsGreaterThan(e.CurrentValue.Value, DateTime.Today, DateComparisonType.DateOnly))
            {
                e.EntityView.LivebornNumber = null;
                e.EntityView.StillbornNumber = null;
                e.EntityView.AdoptedNumber = null;
                e.EntityView.RemovedNumber = null;
            }

            // Mettre à jour la date de naissance à partir de la parité si les dates de naissance et d'entrée ne sont pas renseignées.
            if (e.CurrentValue != null && e.EntityView.LastParity != null && e.EntityView.LastParity != 0 && e.EntityView.BirthDate == null && e.EntityView.EntryDate == null)
            {
                DateTime? birthDate = AnimalCareerInitRule.GetBirthDateFromLastParity(e.EntityView.LastParity.Value, e.CurrentValue.Value, BreedingEventKind.Farrowing, this.PreferenceAverageValue);
                if (birthDate != null)
                {
                    e.EntityView.BirthDate = birthDate.Value;
                }
            }

            // Mettre à jour la date de saillie si la datede mise bas est mise à jour et que la datede saillie n'y est pas renseigné.
            if (e.CurrentValue != null && e.EntityView.CoveringDate == null && e.EntityView.BirthDate != null)
            {
                // Mettre à jour la date de saillie.
                e.EntityView.CoveringDate = AnimalCareerInitRule.GetCoveringDateFromFarrowingDate(e.EntityView.BirthDate.Value, e.CurrentValue.Value, e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0), PreferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0));
            }

            // Renseigner le nombre de porcelets nés vivants s'il n'est pas renseigné.
            if (e.CurrentValue != null && e.EntityView.LivebornNumber == null)
            {
                // Liveborn falls back to the default value, or 0 if there is none.
                e.EntityView.LivebornNumber = this.InputDefaultValue.LivebornNumber == null ? 0 : this.InputDefaultValue.LivebornNumber.Value;
            }

            // Si la date de mise bas est égale à la date de sevrage.
            if (e.CurrentValue != null && e.EntityView.WeaningDate != null && DateHelper.IsEqualTo(e.CurrentValue, e.EntityView.WeaningDate, DateComparisonType.DateOnly))
            {
                // Renseigner le nombre de porcelets sevrés s'il n'est pas renseigné.
                if (e.EntityView.WeanedNumber == null)
                {
                    e.EntityView.WeanedNumber = 0;
                }
            }
        }

        /// <summary>
        /// WeaningDateProperty Changing event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnWeaningDatePropertyChanging data.</param>
        private void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, DateTime?> e)
        {
            BusinessResult br = new BusinessResult();
            // The weaning check runs only when both birth and entry dates are known.
            if (e.EntityView.BirthDate != null)
            {
                if (e.EntityView.EntryDate != null)
                {
                    br.Merge(AnimalCareerInitRule.CheckWeaningDate(e.EntityView.BirthDate.Value, e.EntityView.EntryDate.Value, e.EntityView.CoveringDate, e.EntityView.FarrowingDate, e.ProposedValue, 
                        PreferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0), 
                        PreferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(0),
                        PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(Int32.MaxValue), 
                        this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), 
                        PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(Int32.MaxValue), 
                        this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
                        DateTime.Today));
                    e.EntityView.CheckBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// WeaningDateProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnWeaningDatePropertyChanged data.</param>
        private void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, DateTime?> e)
        {
            BusinessResult br = new BusinessResult();
            
            //Si date de sevrage changee
            if (e.EntityView.WeaningDate == null)
            {
                e.EntityView.WeanedNumber = null;
                e.EntityView.DeadNumber = null;
                return;
            }
            else if (e.OldValue == null)
            {
                // The first time a weaning date is set, the weaned and dead counts start at 0.
                e.EntityView.WeanedNumber = 0;
                e.EntityView.DeadNumber = 0;
            }

            // Mettre à jour la date de naissance à partir de la parité si les dates de naissance et d'entrée ne sont pas renseignées.
            if (e.CurrentValue != null && e.EntityView.LastParity != null && e.EntityView.LastParity != 0 && e.EntityView.BirthDate == null && e.EntityView.EntryDate == null)
            {
                DateTime? birthDate = AnimalCareerInitRule.GetBirthDateFromLastParity(e.EntityView.LastParity.Value, e.CurrentValue.Value, BreedingEventKind.Weaning, this.PreferenceAverageValue);
                if (birthDate != null)
                {
                    e.EntityView.BirthDate = birthDate.Value;
                }
            }

            // Mettre à jour les dates liées si la date de sevrage est mise à jour et que la datede saillie ou de mise-bas n'y est pas renseigné.
            if (e.EntityView.CoveringDate == null && e.EntityView.FarrowingDate == null)
            {
                if (e.CurrentValue != null && e.EntityView.EntryDate != null)
                {
                    // Mettre à jour la date de saillie.
                    e.EntityView.CoveringDate = e.EntityView.BirthDate == null ? (DateTime?)null : AnimalCareerInitRule.GetCoveringDateFromWeaningDate(e.EntityView.BirthDate.Value, e.EntityView.EntryDate.Value, e.CurrentValue.Value, PreferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0), this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                    // Mettre à jour la date de mise-bas.
                    e.EntityView.FarrowingDate = AnimalCareerInitRule.GetFarrowingDateFromWeaningDate(e.EntityView.EntryDate.Value, e.EntityView.CoveringDate, e.CurrentValue.Value, this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                }
            }
            // Calculer la date de mise-bas à partir des dates d'entrée, de saillie et de sevrage.
            else if (e.EntityView.FarrowingDate == null)
            {
                BusinessResult<DateTime?> farrowingOut;
                if (e.EntityView.EntryDate != null)
                {
                    farrowingOut = AnimalCareerInitRule.GetFarrowingDate(e.EntityView.EntryDate.Value, e.EntityView.CoveringDate.Value, e.CurrentValue.Value,
                                                                  PreferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                                                                  PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(Int32.MaxValue),
                                                                  this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                                                  PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(Int32.MaxValue),
                                                                  this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                    br.Merge(farrowingOut);
                    e.EntityView.FarrowingDate = farrowingOut.Value;
                }
            }
            else if (DateHelper.IsGreaterThan(e.EntityView.WeaningDate, DateTime.Today, DateComparisonType.DateOnly))
            {
                //Si date de sevrage invalide.
                e.EntityView.WeanedNumber = null;
                e.EntityView.DeadNumber = null;
            }
            
            // Mettre à jour le numbre de porcelet sevrés vivant si le champs n'y est pas renseigné.
            if (e.EntityView.FarrowingDate != null && e.CurrentValue != null)
            {
                // Same rule as for farrowing: if weaning is on the farrowing day, the weaned count
                // is 0.
                if (DateHelper.IsEqualTo(e.EntityView.FarrowingDate.Value, e.CurrentValue, DateComparisonType.DateOnly))
                {
                    if (e.EntityView.WeanedNumber == null)
                    {
                        e.EntityView.WeanedNumber = 0;
                    }
                }
            }
            // Violations from deriving the farrowing date are shown on the weaning date, the field
            // the user changed.
            CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.WeaningDate, br));
        }

        /// <summary>
        /// LastParityProperty Changed event handler.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnLastParityPropertyChanged data.</param>
        private void LastParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView, int?> e)
        {
            // A non-null parity set by the user switches off automatic mode, so later covering
            // changes keep it.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Setter)
            {
                if (e.CurrentValue != null && this.States.IsActive(_isLastParityChangedAutomatically))
                {
                    this.States.Exclude(_isLastParityChangedAutomatically);
                }
            }

            // Calculer et mettre à jour la datede naissance et soit la date de saillie ou la date mise-bas si la truie à eu au moins une parité.
            if (e.CurrentValue != null && e.CurrentValue.Value != 0 && e.EntityView.BirthDate == null && e.EntityView.EntryDate == null)
            {
                DateTime date = new DateTime();
                BreedingEventKind breedingEvent = BreedingEventKind.Weaning;

                // The reference event is chosen in this order: covering, then farrowing, then
                // weaning. Without any of them, no birth date is derived.
                if (e.EntityView.CoveringDate != null)
                {
                    date = e.EntityView.CoveringDate.Value;
                    breedingEvent = BreedingEventKind.Covering;
                }
                else if (e.EntityView.FarrowingDate != null)
                {
                    date = e.EntityView.FarrowingDate.Value;
                    breedingEvent = BreedingEventKind.Farrowing;
                }
                else if (e.EntityView.WeaningDate != null)
                {
                    date = e.EntityView.WeaningDate.Value;
                    breedingEvent = BreedingEventKind.Weaning;
                }
                else
                {
                    breedingEvent = BreedingEventKind.None;
                }

                if (breedingEvent != BreedingEventKind.None)
                {
                    DateTime? birthDate = AnimalCareerInitRule.GetBirthDateFromLastParity(e.CurrentValue.Value, date, breedingEvent, this.PreferenceAverageValue);
                    if (birthDate != null)
                    {
                        e.EntityView.BirthDate = birthDate.Value;
                    }
                }

                if (e.CurrentValue != null && e.CurrentValue.Value != 0)
                {
                    if (e.EntityView.FarrowingDate != null)
                    {
                        // The covering date is derived only when a farrowing date and the birth
                        // date just obtained are both present.
                        if (e.EntityView.CoveringDate == null)
                        {
                            if (e.EntityView.BirthDate != null)
                            {
                                e.EntityView.CoveringDate = AnimalCareerInitRule.GetCoveringDateFromFarrowingDate(e.EntityView.BirthDate.Value, e.EntityView.FarrowingDate.Value, e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0), PreferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(0));
                            }
                        }
                    }

                    if (e.EntityView.WeaningDate != null && e.EntityView.EntryDate != null)
                    {
                        // Calculer la date de mise-bas à partir de la date de sevrage.
                        if (e.EntityView.CoveringDate == null && e.EntityView.FarrowingDate == null)
                        {
                            // With only a weaning date, the farrowing date is derived from it and
                            // the handler stops.
                            e.EntityView.FarrowingDate = AnimalCareerInitRule.GetFarrowingDateFromWeaningDate(e.EntityView.EntryDate.Value, e.EntityView.CoveringDate, e.EntityView.WeaningDate.Value, PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                            return;
                        }

                        if (e.EntityView.FarrowingDate == null)
                        {
                            BusinessResult<DateTime?> farrowingOut = AnimalCareerInitRule.GetFarrowingDate(e.EntityView.EntryDate.Value, e.EntityView.CoveringDate.Value, e.EntityView.WeaningDate.Value,
                                                                                            PreferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                                                                                            PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(Int32.MaxValue),
                                                                                            PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                                                                            PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(Int32.MaxValue),
                                                                                            PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                            // Violations are shown on the weaning date, and the farrowing date is
                            // filled only on success with a value.
                            CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.WeaningDate, farrowingOut));
                            if (farrowingOut.IsSuccess)
                            {
                                if (farrowingOut.Value != null)
                                {
                                    e.EntityView.FarrowingDate = farrowingOut.Value;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckBusinessResult sur le AnimalCareerInitViewInstance Validating event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The OnAnimalCareerInitViewInstanceValidating data.</param>
        private void AnimalCareerInitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AnimalCareerInit, InputCareerInit.AnimalCareerInitView> e)
        {
            BusinessResult br = new BusinessResult();            
            // An empty boar is passed to the rule check when the row has no boar or the boar
            // failed to load.
            BoarLookup boar = new BoarLookup();

            //Charger le verrat.
            if (e.EntityView.BoarId.HasValue)
            {
                var brBoar = this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.BoarId.Value);
                br.Merge(brBoar);
                if (br.IsSuccess)
                {
                    boar = brBoar.Value;
                }
            }
            
            //Charger le type de saillie
            CoveringTypeBoarOrigin? boarOrigin = e.EntityView.CoveringTypeId != null ? this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(e.EntityView.CoveringTypeId.Value).Value.BoarOrigin : (CoveringTypeBoarOrigin?)null;

            //Charger le tiers de naissance
            string siteNumber = null;
            // Without a birth third, the country code stays empty instead of null.
            string countryCode = "";
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.BirthThirdId))
            {
                Third tierNaissance = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(e.EntityView.BirthThirdId.Value);
                siteNumber = tierNaissance.SiteNumber;
                countryCode = tierNaissance.Address.CountryCodeISO;
            }

            //Charger les pays
            BusinessResult<List<Country>> brCountries = this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
            // If the countries cannot be loaded, the rule check is skipped and only that error is
            // reported.
            if (e.EntityView.CheckBusinessResult(brCountries))
            {
                //Questionner le contrôleur métier.
                br.Merge(AnimalCareerInitRule.Check(e.EntityView.UpdatingEntity, PreferenceLimit, this.PreferenceAverageValue, this.PreferenceTargetAlert, PreferenceInputFarm,
                                                    this.InputDefaultValue, siteNumber, countryCode, brCountries.Value, boarOrigin, boar, DateTime.Today));
            }
            
            if (br.IsSuccess)
            {
                // The checked values are copied to the view before the missing dates are derived,
                // so the derivation works on the checked data.
                e.EntityView.SetValues(e.EntityView.UpdatingEntity, false);

                //Gérer la date de naissance
                if (e.EntityView.BirthDate == null && e.EntityView.EntryDate != null)
                {
                    e.EntityView.BirthDate = AnimalCareerInitRule.GetBirthDate(e.EntityView.BirthDate, e.EntityView.EntryDate, this.PreferenceAverageValue);
                }
                //Gérer la date d'entrée
                if (e.EntityView.EntryDate == null && e.EntityView.BirthDate != null)
                {
                    e.EntityView.EntryDate = AnimalCareerInitRule.GetEntryDate(e.EntityView.BirthDate, this.PreferenceAverageValue, DateTime.Today);
                }
            }

            if(br.IsSuccess)
            {
                //Contrôler s'il y a une Date de mise bas
                if (DateHelper.IsGreaterThan(e.EntityView.FarrowingDate, DateTime.Today, DateComparisonType.DateOnly))
                {
                    e.EntityView.FarrowingDate = null;
                }

                //Contrôler s'il y a une Date sevrage
                if (DateHelper.IsGreaterThan(e.EntityView.WeaningDate, DateTime.Today, DateComparisonType.DateOnly))
                {
                    e.EntityView.WeaningDate = null;
                }
            }

            // Gestion des entrées simplifiées.
            if (br.IsSuccess && InputDefaultValue != null)
            {
                // In Computing mode, adopted and removed are derived from liveborn, weaned and
                // dead, and only when there is a weaning date.
                if (this.InputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Computing)
                {
                    if (e.EntityView.WeaningDate != null)
                    {
                        e.EntityView.AdoptedNumber = AnimalCareerInitRule.GetAdoptedNumber(e.EntityView.LivebornNumber, e.EntityView.WeanedNumber, e.EntityView.DeadNumber);
                        e.EntityView.RemovedNumber = AnimalCareerInitRule.GetRemovedNumber(e.EntityView.LivebornNumber, e.EntityView.WeanedNumber, e.EntityView.DeadNumber);
                    }
                }

                // In Removed mode, dead is derived from the other four counts, again only when
                // there is a weaning date.
                if (this.InputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Removed)
                {
                    //Calculer le nombre de morts
                    if (e.EntityView.WeaningDate != null)
                    {
                        e.EntityView.DeadNumber = AnimalCareerInitRule.GetDeadNumber(e.EntityView.LivebornNumber, e.EntityView.AdoptedNumber, e.EntityView.RemovedNumber, e.EntityView.WeanedNumber);
                    }
                }
            }
            
            // Errors are reported at the end, after the derived values have been set.
            e.EntityView.CheckBusinessResult(br);
        }

        /// <summary>
        /// Adds the entity to the entity service and returns the add result.
        /// </summary>
        /// <param name="entity">The entity to add.</param>
        /// <returns>The add result.</returns>
        protected override BusinessResult Add(AnimalCareerInit entity)
        {
            var br = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.AddAnimalCareerInit(UserContext.Current.Specification.Id, CurrentNavigationContext.POContext, entity);

            return br;
        }

        /// <summary>
        /// Updates the entity on the entity service and returns the update result.
        /// </summary>
        /// <param name="entity">The entity to update.</param>
        /// <returns>The update result.</returns>
        protected override BusinessResult Update(AnimalCareerInit entity)
        {
            var br = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.UpdateAnimalCareerInit(UserContext.Current.Specification.Id, CurrentNavigationContext.POContext, entity);

            return br;
        }

        /// <summary>
        /// Deletes the entities on the entity service and returns the delete result.
        /// </summary>
        /// <param name="entities">The entities to delete.</param>
        /// <returns>The delete result.</returns>
        protected override BusinessResult<IList<AnimalCareerInit>> Delete(IList<AnimalCareerInit> entities)
        {
            var br = new BusinessResult<IList<AnimalCareerInit>>();

            // Rows are deleted by BreederId, the key created in SetDefaultValues.
            var breederIds = entities.Select(entity => entity.BreederId);
            var brDelete = ServiceModel.ServiceProviderHelper<ICareerInitService>.Instance.DeleteAnimalCareerInits(breederIds.ToList());
            br.Merge(brDelete);

            if (br.IsSuccess && brDelete.Value != null)
            {
                // Only the entities whose ids the service reports as deleted are returned, so rows
                // that failed to delete stay in the list.
                br.Value = entities.Where(entity => brDelete.Value.Contains(entity.BreederId)).ToList();
            }

            return br;
        }

        /// <summary>
        /// ThirdLookup Initialize event handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The OnInitialize event data.</param>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Only visible thirds of type and function Farm, on the current farm, can be chosen as
            // the birth third.
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Farm);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Farm };
        }

        /// <summary>
        /// _isOpenDefaultValueForm
        /// </summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");
        #endregion

        /// <summary>
        /// Accès à IsVisibleBreedGridRightType.
        /// Représente le droit d'accès de la colonne Code réproducteur dans la grille d'entrée.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsVisibleBreedGridRightType
        {
            get
            {
                return PreferenceInputProductionUnit.IsInputBreed ? RightType.PersistentWrite : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsVisibleBreedRightType.
        /// Représente le droit d'accès à la colonne Code réproducteur dans le formulaire de saisie.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        public RightType IsVisibleBreedRightType
        {
            get
            {
                // These columns are read-only while the row has no register number.
                return PreferenceInputProductionUnit.IsInputBreed
                           ? RightTypeHelper.ReadOnlyToRightType(this.CurrentItems.CurrentItem == null || String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsInputBirthDateGridRightType.
        /// Représente le droit d'accès de la colonne Date de naissance dans la grille d'entrée.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsInputBirthDateGridRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputBirthDate);
            }
        }

        /// <summary>
        /// Accès à IsInputBirthDateRightType.
        /// Représente le droit d'accès à la colonne Date de naissance dans le formulaire de saisie.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        public RightType IsInputBirthDateRightType
        {
            get
            {
                return PreferenceInputProductionUnit.IsInputBirthDate
                           ? RightTypeHelper.ReadOnlyToRightType(this.CurrentItems.CurrentItem == null || String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsInputAdditionalNoGridRightType.
        /// Représente le droit d'accès de la colonne Numéro de boucle dans la grille d'entrée.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public static RightType IsInputAdditionalNoGridRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo);
            }
        }
        /// <summary>
        /// Accès à IsInputAdditionalNoRightType.
        /// Représente le droit d'accès à la colonne Numéro de boucle dans le formulaire d'entrée.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        public RightType IsInputAdditionalNoRightType
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo ? RightTypeHelper.ReadOnlyToRightType(this.CurrentItems.CurrentItem == null || String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsInputStockFarmOfBirthGridRightType.
        /// Représente le droit d'accès de la colonne Élevage naisseur dans la grille d'entrée.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsInputStockFarmOfBirthGridRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputStockFarmOfBirth);
            }
        }

        /// <summary>
        /// Accès à IsInputStockFarmOfBirthRightType.
        /// Représente le droit d'accès à la colonne Élevage naisseur dans le formulaire d'entrée.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        public RightType IsInputStockFarmOfBirthRightType
        {
            get
            {
                return PreferenceInputProductionUnit.IsInputStockFarmOfBirth
                           ? RightTypeHelper.ReadOnlyToRightType(this.CurrentItems.CurrentItem == null 
                                                                || String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsVisibleFarrowingEventsRightType.
        /// Représente le droit d'accès à la colonne Date de mise bas lors d'une saisie simplifiée.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        public RightType IsVisibleFarrowingEventsRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(InputDefaultValue != null && InputDefaultValue.IsInputFarrowingDate);
            }
        }

        /// <summary>
        /// Accès à IsVisibleStillbornNumberRightType.
        /// Représente le droit d'accès à la colonne Stillborn number, lors d'une saisie simplifiée.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        public RightType IsVisibleStillbornNumberRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(InputDefaultValue != null && InputDefaultValue.IsInputFarrowingDate && InputDefaultValue.IsInputStillbornNumber);
            }
        }

        /// <summary>
        /// Accès à IsInputStillbornNumbersRightType.
        /// Représente le droit d'accès au value-holder collection dans le formulaire de saisie.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.FarrowingDate")]
        [DependOn("DefaultValueChanged")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        [DependOn("CurrentItems.CurrentItem.Sex")]
        public RightType IsInputStillbornNumbersRightType
        {
            get
            {
                // Stillborn can be edited only for a current row that is not male, with a register
                // number and a farrowing date no later than today.
                return (InputDefaultValue != null && InputDefaultValue.IsInputFarrowingDate && InputDefaultValue.IsInputStillbornNumber && this.CurrentItems.CurrentItem != null)
                           ? RightTypeHelper.ReadOnlyToRightType(!(this.CurrentItems.CurrentItem != null 
                                                                 && this.CurrentItems.CurrentItem.FarrowingDate != null
                                                                 && !DateHelper.IsGreaterThan(this.CurrentItems.CurrentItem.FarrowingDate, DateTime.Today, DateComparisonType.DateOnly) 
                                                                 && !String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo) 
                                                                 && this.CurrentItems.CurrentItem.Sex != Sex.Male))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsVisibleAdoptedRemovedNumbersRightType.
        /// Représente le droit d'accès à la colonne Nombre adoptés et Nombre enlevés, lors d'une saisie simplifiée.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        public RightType IsVisibleAdoptedRemovedNumbersRightType
        {
            get
            {
                // In Removed mode, adopted and removed are editable because they are then the
                // entered inputs for deriving dead; outside that mode they are read-only.
                return (InputDefaultValue != null && InputDefaultValue.IsInputFarrowingDate)
                           ? RightTypeHelper.ReadOnlyToRightType(!(InputDefaultValue.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Removed))
                           : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsInputAdoptedRemovedNumbersRightType.
        /// Représente le droit d'accès au value-holder collection dans le formulaire de saisie.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.FarrowingDate")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        [DependOn("CurrentItems.CurrentItem.Sex")]
        public RightType IsInputAdoptedRemovedNumbersRightType
        {
            get
            {
                // Adopted and removed follow the same row rules as stillborn, and are editable
                // only in Removed mode.
                return RightTypeHelper.ReadOnlyToRightType(!(this.CurrentItems.CurrentItem != null 
                                                           && this.CurrentItems.CurrentItem.FarrowingDate != null 
                                                           && !DateHelper.IsGreaterThan(this.CurrentItems.CurrentItem.FarrowingDate, DateTime.Today, DateComparisonType.DateOnly)
                                                           && !String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo)
                                                           && this.CurrentItems.CurrentItem.Sex != Sex.Male 
                                                           && InputDefaultValue.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Removed));
            }
        }

        /// <summary>
        /// Accès à IsInputDeadNumberInTheWeaningRightType.
        /// Représente le droit d'accès au value-holder collection dans le formulaire de saisie.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.WeaningDate")]
        [DependOn("CurrentItems.CurrentItem.RegisterNo")]
        [DependOn("CurrentItems.CurrentItem.Sex")]
        public RightType IsInputDeadNumberInTheWeaningRightType
        {
            get
            {
                // Dead can be edited only for a non-male row with a register number and a weaning
                // date no later than today, and only in Computing mode, where it is an input to the
                // computed counts.
                return RightTypeHelper.ReadOnlyToRightType(!(this.CurrentItems.CurrentItem != null 
                                                           && this.CurrentItems.CurrentItem.WeaningDate != null 
                                                           && !DateHelper.IsGreaterThan(this.CurrentItems.CurrentItem.WeaningDate, DateTime.Today, DateComparisonType.DateOnly) 
                                                           && !String.IsNullOrEmpty(this.CurrentItems.CurrentItem.RegisterNo) 
                                                           && this.CurrentItems.CurrentItem.Sex != Sex.Male 
                                                           && InputDefaultValue.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Computing));
            }
        }

        /// <summary>
        /// Accès à IsVisibleWeaningEventsRightType.
        /// Représente le droit d'accès à la colonne Date de sevrage lors d'une saisie simplifiée.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        public RightType IsVisibleWeaningEventsRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(InputDefaultValue != null && InputDefaultValue.IsInputWeaningDate);
            }
        }

        /// <summary>
        /// Accès à IsVisibleDeadNumberInTheWeaningRightType.
        /// Représente le droit d'accès à la colonne, lors d'une saisie simplifiée.
        /// </summary>
        [DependOn("DefaultValueChanged")]
        public RightType IsVisibleDeadNumberInTheWeaningRightType
        {
            get
            {
                // In Computing mode, the dead column is editable; in any other mode it is
                // read-only.
                return  (InputDefaultValue != null && InputDefaultValue.IsInputWeaningDate) 
                        ? RightTypeHelper.ReadOnlyToRightType(!(InputDefaultValue.AdoptedRemovedDeadInputMode == Preferences.AdoptedRemovedDeadInputMode.Computing))
                        : RightType.None;
            }
        }

        /// <summary>
        /// Accès à IsVisibleParity.
        /// Représente le droit d'accès à la colonne Parité sur entrée.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsVisibleParity
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.IsInputParityAtEntry);
            }
        }

        #region Functions
        /// <summary>
        /// Mettre à jour le numéro redique français.
        /// </summary>
        /// <param name="animalCareerInitView">Le vue de la reprise.</param>
        private void UpdateAdditionalNoFrenchIdentification(InputCareerInit.AnimalCareerInitView animalCareerInitView)
        {
            string additionalNoOut = String.Empty;
            string orderNo = String.Empty;
            
            // The order number is taken from the last characters of RegisterNo. A shorter number
            // is left-padded with zeros, so with a length of 5, "123" gives "00123" and "1234567"
            // gives "34567".
            if (this.InputDefaultValue.IsRegisterNoInAdditionalNo && !String.IsNullOrEmpty(animalCareerInitView.RegisterNo))
            {
                if (animalCareerInitView.RegisterNo.Length > Constants.FrenchAdditionalNoOrderNoLength)
                {
                    orderNo = animalCareerInitView.RegisterNo.Substring(animalCareerInitView.RegisterNo.Length - Constants.FrenchAdditionalNoOrderNoLength);
                }
                else
                {
                    orderNo = animalCareerInitView.RegisterNo.PadLeft(Constants.FrenchAdditionalNoOrderNoLength, '0');
                }
            }

            // The year comes from the birth date, otherwise from the default second field.
            String yearOfBirth = animalCareerInitView.BirthDate != null ? animalCareerInitView.BirthDate.Value.Year.ToString() : InputDefaultValue.AdditionalNoSecondField;

            String siteNumber = String.Empty;

            // Without a birth third, the default country code and first field make up the site
            // number.
            if (GuidHelper.IsNullOrEmpty(animalCareerInitView.BirthThirdId))
            {
                siteNumber = InputDefaultValue.AdditionalNoCountryCode + InputDefaultValue.AdditionalNoFirstField;
            }
            else
            {
                Third birthThird = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(animalCareerInitView.BirthThirdId.Value);
                if (birthThird != null)
                {
                    siteNumber = birthThird.SiteNumber;
                }
            }

            // AdditionalNo is written only when the site number has exactly the French site-number
            // length. Otherwise the current value is kept.
            if (siteNumber != null && siteNumber.Length == Constants.FrenchSiteNumberMaxLength)
            {
                additionalNoOut = siteNumber;
                // Without a year, only the site number is written and the order number is dropped.
                if (!String.IsNullOrEmpty(yearOfBirth))
                {
                    additionalNoOut += yearOfBirth + orderNo;
                }
                
                animalCareerInitView.AdditionalNo = additionalNoOut;
            }
        }
        #endregion
    }
}
