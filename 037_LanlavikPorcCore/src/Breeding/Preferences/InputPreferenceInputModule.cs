/*
 * Edits the input preferences of the current farm and production unit as one UI entity. The entity
 * is built from four chained service loads and written back through a single update call. The
 * constructor wires the manager's first-item and save events and then moves to the first item.
 * Read-only properties work out a RightType for each field from the preference definition, the
 * installed licence's pig reproduction module, the user profile, the navigation context and the
 * entity's current values. Saving folds the tattooing checkbox list into one flag value, updates
 * the service, reloads target alerts, publishes a new breeding preference context and refreshes
 * navigation rights.
 */
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Module d'entrée des préférences
    /// </summary>
    public class InputPreferenceInputModule : POInputItemModule<UIPreferenceInput, UIPreferenceInputView>
    {
		#region Propriétés

		#region BatchScheduleCommand : Commande associée à la gestion de la programmation des bandes
		/// <summary>
		/// Propriété de commande associée à la gestion de la programmation des bandes
		/// </summary>
		public static readonly ViewCommandProperty<InputPreferenceInputModule> BatchScheduleCommandProperty = new ViewCommandProperty<InputPreferenceInputModule>("BatchScheduleCommand", BatchScheduleCommandProperty_Execute);
        /// <summary>
        /// Commande associée à la gestion de la programmation des bandes
        /// </summary>
        public ViewCommand BatchScheduleCommand
        {
            get { return GetValue(BatchScheduleCommandProperty); }
        }

        /// <summary>
        /// Enregistre les préférences puis ouvre la programmation des bandes si un mode de gestion est choisi
        /// </summary>
        private static void BatchScheduleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputPreferenceInputModule> e)
        {
            // SaveExecutedDefault runs the save first, and because of the short-circuit the mode
            // is read only when the save returns true. A failed save therefore never opens the
            // schedule, and neither does a mode of None.
            if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView) && e.EntityView.CurrentItem.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
            {
                // Shown through the proxy's shared instance, only after the preferences above have
                // been saved.
                UIFormProxy<InputBatchScheduleFormProxy>.Instance.ShowDialog(true);
            }
        }
		#endregion

		#region VisibleIfManyPU : Plusieurs unités de production sont en élevage ?
		/// <summary>
		/// Plusieurs unités de production sont en élevage ?
		/// </summary>
		public bool VisibleIfManyPU
		{
			// Read from the navigation context on every get and not cached here, so it follows the
			// current navigation.
			get { return CurrentNavigationContext.HasManyBreedingProductionUnit; }
		}
		#endregion

		#region InputRightTypeParityAtEntry :  Code du type droit de la propriété IsInputFullSowAtEntry
		/// <summary>
		/// Code du type droit de la propriété IsInputFullSowAtEntry
		/// </summary>
		[DependOn("CurrentItem.PreferenceInputProductionUnit.IsInputFullSowAtEntry")]
		public RightType InputRightTypeParityAtEntry
		{
			get
			{
				// GetValueOrDefault treats a null flag as false. The parity field stays editable
				// until the full-sow-at-entry flag is explicitly true.
				return !CurrentItem.PreferenceInputProductionUnit.IsInputFullSowAtEntry.GetValueOrDefault() ? RightType.ReadWrite : RightType.ReadOnly;
			}
		}
		#endregion

		#region IsInputBreedRightType : Code du type droit de la propriété IsInputBreed
		/// <summary>
		/// Code du type droit de la propriété IsInputBreed
		/// </summary>
		[DependOn("CurrentItem.PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed")]
		public RightType IsInputBreedRightType
		{
			get
			{
				// Starts from a fresh PreferenceDefinition. If the load fails or returns no value,
				// that object's ReadOnly value decides the right. The definition is reloaded on
				// every read of the property.
				var preferenceDefinition = new PreferenceDefinition();
				var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.IsInputBreed); // Chargement de la définition de la préférence
				// Only a result that passes CheckBusinessResult and carries a non-null value
				// replaces the fallback definition.
				if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null) { preferenceDefinition = preferenceDefinitionResult.Value; }
				// The licence check reads the client context's installed licence each time the
				// property is evaluated.
				var hasLicenseModulePig = LicenseHelper.HasLicenseModule(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionPorc);

				if (!preferenceDefinition.ReadOnly)
				{
					// The field is editable when the definition is not read-only and either the
					// licence lacks the pig reproduction module or the
					// tattooing-without-crossbreed flag is null or false. Example: with the
					// licence present and the flag true, the result is ReadOnly. Without the
					// licence it is ReadWrite whatever the flag is.
					if (!hasLicenseModulePig || (!CurrentItem.PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed.HasValue || !CurrentItem.PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed.Value))
					{
						return RightType.ReadWrite;
					}
				}
				return RightType.ReadOnly;
			}
		}
        #endregion

        #region IsInputAdditionalNoRightType : Code du type droit de la propriété Autoriser Boucle alternative
        /// <summary>
        /// Code du type droit de la propriété Autoriser Boucle alternative
        /// </summary>
        public RightType IsInputAdditionalNoRightType
        {
            get
            {
                var preferenceDefinition = new PreferenceDefinition();
                var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.IsInputAdditionalNo);
                if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null)
                { preferenceDefinition = preferenceDefinitionResult.Value; }
                var hasLicenseModulePig = LicenseHelper.HasLicenseModule(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionPorc);
                // Owning the pig reproduction module locks the field to ReadOnly whatever the
                // definition says. Without that module, only the definition's ReadOnly value
                // decides.
                if (preferenceDefinition.ReadOnly || hasLicenseModulePig)
                {
                    return RightType.ReadOnly;
                }
                return RightType.ReadWrite;
            }
        }
        #endregion

		
		#region IsInputGenealogyRightType : Code du type droit de la propriété IsInputGenealogy
		/// <summary>
		/// Code du type droit de la propriété IsInputGenealogy
		/// </summary>
		
		[DependOn("CurrentItem.PreferenceInputFarm.IsInputAdditionalNo")]
		public RightType IsInputGenealogyRightType
		{
			get
			{
				var preferenceDefinition = new PreferenceDefinition();
				var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.IsInputGenealogy);
				if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null) { preferenceDefinition = preferenceDefinitionResult.Value; }
				// Both conditions must hold: IsInputAdditionalNo must be explicitly true, with
				// null counting as false, and the definition must be editable. Example: a null
				// flag gives ReadOnly even with an editable definition.
				return CurrentItem.PreferenceInputFarm.IsInputAdditionalNo.HasValue && CurrentItem.PreferenceInputFarm.IsInputAdditionalNo.Value && !preferenceDefinition.ReadOnly ? RightType.ReadWrite : RightType.ReadOnly;
			}
		}
		#endregion

		#region IdentificationKindRightType : Code du type droit de la propriété IdentificationKind
		/// <summary>
		/// Code du type droit de la propriété IdentificationKind
		/// </summary>
		[DependOn("CurrentItem.PreferenceInputFarm.IsInputAdditionalNo")]
		public RightType IdentificationKindRightType
		{
			get
			{
				var preferenceDefinition = new PreferenceDefinition();
				var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.IdentificationKind);
				if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null) { preferenceDefinition = preferenceDefinitionResult.Value; }

				// Unlike the genealogy right, a false or null additional-number flag hides this
				// field entirely instead of making it read-only.
				if (CurrentItem.PreferenceInputFarm.IsInputAdditionalNo.HasValue && CurrentItem.PreferenceInputFarm.IsInputAdditionalNo.Value)
				{
					if (!preferenceDefinition.ReadOnly)
					{
						return RightType.ReadWrite;
					}
					return RightType.ReadOnly;
				}
				// Reached whenever IsInputAdditionalNo is null or false, whatever the definition
				// says.
				return RightType.Hidden;
			}
		}
		#endregion
		
		

		#region IsInputTransferRightType : Code du type droit de la autoriser le transfert de bandes entre unité
		/// <summary>
		/// Code du type droit de la autoriser le transfert de bandes entre unité
		/// </summary>
		public RightType IsInputTransferRightType
		{
			get
			{
				var preferenceDefinition = new PreferenceDefinition();
				var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.IsInputTransfer);
				if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null) { preferenceDefinition = preferenceDefinitionResult.Value; }
				// The definition is loaded before this test, so it is fetched even when the result
				// ends up Hidden because the unit is the only one in breeding.
				if (!CurrentNavigationContext.HasManyBreedingProductionUnit) { return RightType.Hidden; }
				if (!preferenceDefinition.ReadOnly)
				{
					return RightType.ReadWrite;
				}
				return RightType.ReadOnly;
			}
		}
		#endregion

		#region BatchesManagementModeRightType : Code du type droit de la mode saisie reparqueur de bandes
		/// <summary>
		/// Code du type droit de la mode saisie reparqueur de bandes
		/// </summary>
		public RightType BatchesManagementModeRightType
		{
			get
			{
				// ReadOnly is the default. It stays when the profile lacks the function or when
				// the definition load fails.
				var rightType = RightType.ReadOnly;
				//Ajout de la gestion de droits via le profil + parametrage dans POFunctions
                if (POFunctionHelper.HasUserProfileFunction(POFunctionHelper.AllFunctions.Where(item => item.Id == "Concept_BatchesManagement").FirstOrDefault(), UserContext.Current.Profile))
                {
                    // The right is granted only when the user's profile holds the function whose
                    // id is "Concept_BatchesManagement" in the function list.
                    var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.BatchesManagementMode);
                    // Tests IsSuccess directly rather than calling CheckBusinessResult. A failed
                    // load here leaves ReadOnly without passing through CheckBusinessResult.
                    if (preferenceDefinitionResult.IsSuccess && preferenceDefinitionResult.Value != null)
                    {
                        // With the function granted and the definition loaded, the definition's
                        // ReadOnly flag alone decides between ReadOnly and ReadWrite.
                        rightType = preferenceDefinitionResult.Value.ReadOnly ? RightType.ReadOnly : RightType.ReadWrite;
                    }
                }
                else
                {
                    rightType = RightType.ReadOnly;
				}

				return rightType;
			}
		}
        #endregion

		#region IsInputBatchesManagementModeRightType : Code du type droit de la mode saisie reparqueur de bandes
		/// <summary>
		/// Code du type droit de la mode saisie reparqueur de bandes
		/// </summary>
		[DependOn("CurrentItem.PreferenceBatchesManagement.IsInputBatchesManagementMode")]
		public RightType IsInputBatchesManagementModeRightType
		{
			get
			{
				var rightType = RightType.ReadOnly;
				//Ajout de la gestion de droits via le profil + parametrage dans POFunctions
                if (POFunctionHelper.HasUserProfileFunction(POFunctionHelper.AllFunctions.Where(item => item.Id == "Concept_BatchesManagement").FirstOrDefault(), UserContext.Current.Profile))
                {
                    var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.BatchesManagementMode);
                    if (preferenceDefinitionResult.IsSuccess && preferenceDefinitionResult.Value != null)
                    {
                        // Same gate as BatchesManagementModeRightType, plus the entity's own
                        // IsInputBatchesManagementMode flag. If that flag is false the field is
                        // ReadOnly even when the definition is editable.
                        rightType = preferenceDefinitionResult.Value.ReadOnly || !CurrentItem.PreferenceBatchesManagement.IsInputBatchesManagementMode ? RightType.ReadOnly : RightType.ReadWrite;
                    }
                }
                else
                {
                    rightType = RightType.ReadOnly;
				}

				return rightType;
			}
		}
        #endregion

		#region PreferenceInputEventTattooingsRightType :  Code du type droit de la propriété isInputTattooingsPig
		/// <summary>
		/// Code du type droit de la propriété isInputTattooingsPig
		/// </summary>
		public RightType PreferenceInputEventTattooingsRightType
		{
			get
			{
				var hasLicenseModulePig = LicenseHelper.HasLicenseModule(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionPorc);
				// This field is never ReadOnly. It is editable with the pig reproduction module
				// and hidden without it.
				return hasLicenseModulePig ? RightType.ReadWrite : RightType.Hidden;
			}
		}
		#endregion


        #region RegisterNoCreationModeVisibleRightType : Code du type droit de la propriété IsAutomaticalInputRegisterNoCreationVisible
		/// <summary>
		/// Code du type droit de la propriété IsAutomaticalInputRegisterNoCreationVisible
		/// </summary>
        [DependOn("CurrentItem.PreferenceInputFarm.IdentificationKind")]
        public RightType RegisterNoCreationModeVisibleRightType
		{
			get
			{
                // Only the Genealogy identification kind shows the creation-mode field. Every
                // other kind hides it.
                return CurrentItem.PreferenceInputFarm.IdentificationKind == IdentificationKind.Genealogy ? RightType.ReadWrite : RightType.Hidden;
			}
		}
		#endregion

        #region RegisterNoLengthRightType : Code du type droit de la propriété RegisterNoLength
		/// <summary>
		/// Code du type droit de la propriété RegisterNoLength
		/// </summary>
        [DependOn("CurrentItem.PreferenceInputFarm.IdentificationKind")]
        [DependOn("CurrentItem.PreferenceInputProductionUnit.RegisterNoCreationMode")]
        public RightType RegisterNoLengthRightType
		{
			get
			{
                // Hidden unless the identification kind is Genealogy. The definition is loaded
                // only in that case.
                RightType registerNoLengthRightType = RightType.Hidden;
                if (CurrentItem.PreferenceInputFarm.IdentificationKind == IdentificationKind.Genealogy)
                {
                    var preferenceDefinition = new PreferenceDefinition();
                    var preferenceDefinitionResult = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(Lanlavik.Porc.Core.Common.Preference.RegisterNoLength);
                    if (CheckBusinessResult(preferenceDefinitionResult) && preferenceDefinitionResult.Value != null)
                    {
                        preferenceDefinition = preferenceDefinitionResult.Value;
                    }
                    // Example: Genealogy with RegisterNoCreationMode None gives ReadOnly.
                    // Genealogy with any other mode and an editable definition gives ReadWrite.
                    registerNoLengthRightType = CurrentItem.PreferenceInputProductionUnit.RegisterNoCreationMode != RegisterNoCreationMode.None && !preferenceDefinition.ReadOnly ? RightType.ReadWrite : RightType.ReadOnly;
                }
                return registerNoLengthRightType;
			}
		}
		#endregion
        #endregion

        #region Constructeur
        /// <summary>
        /// Attaches the handlers of the static preference descriptors once for the type; each runs on
        /// the module of the view that raises it.
        /// </summary>
        static InputPreferenceInputModule()
        {
            PreferenceInputProductionUnitView.IsInputBreedProperty.Changing += OnIsInputBreedProperty_Changing;
            PreferenceBatchesManagementView.IsInputBatchesManagementModeProperty.Changed += OnIsInputBatchesManagementModeProperty_Changed;
        }

        public InputPreferenceInputModule()
            : base(Lanlavik.Porc.Core.Common.Modules.POModuleOptions.EnableNavigation)
        {
            // The handlers are subscribed before MoveCurrentToFirst, so any event raised by that
            // move already reaches them.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.FirstExecuted += Manager_FirstExecuted;
            // Positions the manager on its first item as the last step of construction.
            Manager.MoveCurrentToFirst();
        }
        #endregion

        #region Events

        #region Manager_SaveExecuted : Sauvegarde des préférences
        /// <summary>
        /// Sauvegarde des préférences
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // ProductionUnitId and FarmId must hold values throughout this save, because .Value on
            // an empty nullable throws InvalidOperationException.
            InstanceFor<BatchDataProvider>(BatchDataProvider.Description).Clear(CurrentNavigationContext.ProductionUnitId.Value); //On supprime les lots pour pas que les areas puissent y accéder.
            // Stays null unless the update succeeds. It is read only inside the success branches
            // below.
            BusinessResult<PreferenceTargetAlert> targetAlertResult = null;
            // Récupération des modes tatouage à partir de la liste.
            CurrentEntity.PreferenceInputProductionUnit.InputFormTattooings = PreferenceInputFormTattooingKind.None;

            foreach (var kind in CurrentEntity.InputFormTattooings)
            {
                switch (kind)
                {
                    case PreferenceInputFormTattooingKind.Nombre:
                        CurrentEntity.PreferenceInputProductionUnit.InputFormTattooings |= PreferenceInputFormTattooingKind.Nombre;
                        break;
                    case PreferenceInputFormTattooingKind.Boucle:
                        CurrentEntity.PreferenceInputProductionUnit.InputFormTattooings |= PreferenceInputFormTattooingKind.Boucle;
                        break;
                    case PreferenceInputFormTattooingKind.AA:
                        CurrentEntity.PreferenceInputProductionUnit.InputFormTattooings |= PreferenceInputFormTattooingKind.AA;
                        break;
                    case PreferenceInputFormTattooingKind.Verre:
                        CurrentEntity.PreferenceInputProductionUnit.InputFormTattooings |= PreferenceInputFormTattooingKind.Verre;
                        break;
                }
            }

            // All four preference parts are sent in one call, keyed by the user's specification
            // id, the farm id and the production unit id.
            var businessResult = ServiceProviderHelper<IPreferenceService>.Instance.UpdatePreferenceInput(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, CurrentEntity.PreferenceInputFarm, CurrentEntity.PreferenceInputProductionUnit, CurrentEntity.PreferenceBatchesManagement, CurrentEntity.PreferenceTargetAlert);
            
            //on remet à vide le bool BatchExist pour ne pas quand on enregistre les preferences lancer une loadbatch
            CurrentItem.PreferenceBatchesManagement.BatchExist = null;
            if (businessResult.IsSuccess)
            {
                // Target alerts are reloaded after a successful update, and that reloaded value is
                // the one put into the context below. Merging its result means a reload failure
                // also blocks the context and rights updates.
                targetAlertResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceBreedingTargetAlert(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
                businessResult.Merge(targetAlertResult);
            }
            // Les préférences sont enregistrés, on met à jour le PreferenceContext
            if (businessResult.IsSuccess)
            {
                // The clone of the default context is filled with the saved parts and then handed
                // to TryChange. The casts throw InvalidCastException if the entity parts are not
                // these concrete types.
                var previousContext = BreedingPreferenceContext.DefaultContext.Clone();
                previousContext.PreferenceInputFarm = CurrentEntity.PreferenceInputFarm;
                previousContext.SetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value, (PreferenceInputProductionUnit)CurrentEntity.PreferenceInputProductionUnit);
                previousContext.SetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value, (PreferenceBatchesManagement)CurrentEntity.PreferenceBatchesManagement);
                // Uses the freshly reloaded target alert rather than the edited entity's copy.
                previousContext.SetPreferenceTargetAlert(CurrentNavigationContext.ProductionUnitId.Value, targetAlertResult.Value);
                BreedingPreferenceContext.TryChange(previousContext);
            }
            // On met à jour les droits pour notamment faire passer la navigation en lecture seule (verrou présent)
            if (businessResult.IsSuccess)
            {
                // Rights are refreshed only after the update and reload have succeeded. Their
                // result is merged into the same business result.
                businessResult.Merge(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateRights());
            }
            // Reports the merged result once, so a failure from the update, the reload or the
            // rights refresh is checked here.
            CheckBusinessResult(businessResult);
        }
        #endregion

        #region Manager_FirstExecuted : Quand la première entité est remontée
        /// <summary>
        /// Quand la première entité est remontée
        /// </summary>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Each load below runs only if every earlier load succeeded. After a failure the later
            // results stay as freshly built, empty BusinessResults.
            var businessResult = new BusinessResult();
            var preferenceInputProductionUnitResult = new BusinessResult<PreferenceInputProductionUnit>();
            var preferenceBatchesManagementResult = new BusinessResult<PreferenceBatchesManagement>();
            var preferenceTargetAlertResult = new BusinessResult<PreferenceTargetAlert>();
            // The farm-level part is keyed by farm only. The production unit part also needs the
            // production unit id.
            var preferenceInputFarmResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceInputFarm(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value);
            businessResult.Merge(preferenceInputFarmResult);

            if (businessResult.IsSuccess)
            {
                preferenceInputProductionUnitResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceInputProductionUnit(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value);
                businessResult.Merge(preferenceInputProductionUnitResult);
            }

            if (businessResult.IsSuccess)
            {
                preferenceBatchesManagementResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceBatchesManagement(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
                businessResult.Merge(preferenceBatchesManagementResult);
            }
            if (businessResult.IsSuccess)
            {
                preferenceTargetAlertResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceBreedingTargetAlert(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value);
                businessResult.Merge(preferenceTargetAlertResult);
            }

            // Any failed load, checked once here, leaves CurrentEntity null instead of a partly
            // filled entity.
            if (CheckBusinessResult(businessResult))
            {
                var uiPreferenceInput = new UIPreferenceInput();
                uiPreferenceInput.PreferenceInputFarm = preferenceInputFarmResult.Value;
                uiPreferenceInput.PreferenceInputProductionUnit = preferenceInputProductionUnitResult.Value;
                uiPreferenceInput.PreferenceBatchesManagement = preferenceBatchesManagementResult.Value;
                uiPreferenceInput.PreferenceTargetAlert = preferenceTargetAlertResult.Value;

                // Cocher les bonnes cases gestion tatouage
                if (preferenceInputProductionUnitResult.Value.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Nombre))
                {
                    uiPreferenceInput.InputFormTattooings.Add(PreferenceInputFormTattooingKind.Nombre);
                }
                if (preferenceInputProductionUnitResult.Value.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Boucle))
                {
                    uiPreferenceInput.InputFormTattooings.Add(PreferenceInputFormTattooingKind.Boucle);
                }

                if (preferenceInputProductionUnitResult.Value.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.AA))
                {
                    uiPreferenceInput.InputFormTattooings.Add(PreferenceInputFormTattooingKind.AA);
                }
                if (preferenceInputProductionUnitResult.Value.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Verre))
                {
                    uiPreferenceInput.InputFormTattooings.Add(PreferenceInputFormTattooingKind.Verre);
                }

                // The entity is assigned only after it has been fully built and its checkbox list
                // filled.
                CurrentEntity = uiPreferenceInput;
            }
            else
            {
                CurrentEntity = null;
            }
        }
        #endregion

        #region IsInputBreedProperty_Changing : Vérifie le modif du mode
        private static void OnIsInputBreedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> e)
        {
            // The static handler receives changes from every view of this descriptor. Views whose
            // module is not an InputPreferenceInputModule are ignored.
            var module = e.EntityView.Module as InputPreferenceInputModule;
            if (module != null)
            {
                module.IsInputBreedProperty_Changing(sender, e);
            }
        }

        /// <summary> 
        /// Vérifie le modif du mode
        /// </summary>
        private void IsInputBreedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceInputProductionUnit, PreferenceInputProductionUnitView, bool?> e)
        {
            // Only clearing the flag, to false or null, is checked. Setting it to true never
            // prompts.
            if (!e.ProposedValue.GetValueOrDefault())
            {
                // GetValueOrDefault passes the default id when navigation has no production unit.
                // The loaded unit is then tested for null before it is used.
                var loadResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(CurrentNavigationContext.POContext, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                if (e.EntityView.CheckBusinessResult(loadResult))
                {
                    // Confirmation is asked only for units specialised in Wean or WeanToFinish,
                    // and only when the licence has the pig reproduction module. In every other
                    // case the change goes through unchanged.
                    if (loadResult.Value != null &&
                        (loadResult.Value.Specialization == Lanlavik.Porc.Core.Company.ProductionUnitSpecialization.Wean || loadResult.Value.Specialization == Lanlavik.Porc.Core.Company.ProductionUnitSpecialization.WeanToFinish) &&
                        LicenseHelper.HasLicenseModule(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.ReproductionPorc))
                    {
                        const string warningMessage = "//Core.Breeding.Preferences.InputPreferenceInputForm.WarningMessageNoBreedInput";
                        // The warning text is looked up from application resources by this key.
                        var message = ApplicationResources.Instance.GetString(warningMessage);
                        // Any answer other than OK cancels the proposed value, so the flag keeps
                        // its previous setting.
                        e.CancelValue = !(DialogBox.Confirm(message) == MessageBoxResult.OK);
                    }
                }
            }
        }
        #endregion

        #region IsInputBatchesManagementModeProperty_Changed : Réinitialise les objectifs de bande au changement du mode de saisie
        private static void OnIsInputBatchesManagementModeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView, bool> e)
        {
            // Forwards only to the module that owns the view, as the IsInputBreed dispatcher does.
            var module = e.EntityView.Module as InputPreferenceInputModule;
            if (module != null)
            {
                module.IsInputBatchesManagementModeProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Réinitialise les objectifs de bande au changement du mode de saisie
        /// </summary>
        private void IsInputBatchesManagementModeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceBatchesManagement, PreferenceBatchesManagementView, bool> e)
        {
            // Runs after every change of the mode flag, in either direction. BeginEdit comes
            // before the five batch targets are set to null, so they must be entered again for the
            // new mode.
            CurrentItem.PreferenceTargetAlert.BeginEdit();
            CurrentItem.PreferenceTargetAlert.BatchCoveringNumberTarget = null;
            CurrentItem.PreferenceTargetAlert.BatchCoveredGiltsNumberTarget = null;
            CurrentItem.PreferenceTargetAlert.BatchInPigSowsNumberTarget = null;
            CurrentItem.PreferenceTargetAlert.BatchReturnsToHeatNumberTarget = null;
            CurrentItem.PreferenceTargetAlert.BatchFarrowingNumberTarget = null;
        }

        #endregion

        #endregion
    }
}
