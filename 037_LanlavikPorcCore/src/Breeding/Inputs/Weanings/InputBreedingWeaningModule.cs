/*
 * Drives the weaning-entry screen: it lists weaning events filtered by period or batch, lets the
 * user preload rows from sow lookups, fills each row from the chosen sow's record and the user's
 * default values, and saves added, updated and deleted rows through the weaning service after rule
 * and batch checks. At start-up, default values are loaded, a default-value dialog opens and
 * column sums are registered; those sums then feed the average and balance properties. RightType
 * properties built from the production-unit preferences, re-evaluated through DependOn, decide
 * which fields show. Module states mark the open default dialog, a bulk preload and an automatic
 * sow change, so event handlers can tell those moments apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.Totalization;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	/// <summary>
	/// Module UI de liste des sevrages
	/// </summary>
	public class InputBreedingWeaningModule : POInputListModule<BreedingWeaning, BreedingWeaningView>
	{
		#region - Nested -

		/// <summary>
		/// Type du préload
		/// </summary>
		private enum PreloadKind
		{
			/// <summary>
			/// Sans
			/// </summary>
			none,
			/// <summary>
			/// Truies à sevrer
			/// </summary>
			SowsToWean,
			/// <summary>
			/// Truies de la bande
			/// </summary>
			SowsBatch,
			/// <summary>
			/// Autre selection
			/// </summary>
			OtherSelection,
			/// <summary>
			/// Retards saillie
			/// </summary>
			SowInputDelay,
		}

		#endregion - Nested -

		#region - ShowSowCareerSheetPreview -

		/// <summary>
		/// Propriété de commande ShowSowCareerSheetPreview
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> ShowSowCareerSheetPreviewCommandProperty = new
			ViewCommandProperty<InputBreedingWeaningModule>(
			"ShowSowCareerSheetPreviewCommand",
			ShowSowCareerSheetPreviewCommandProperty_Execute
			);

		/// <summary>
		/// Commande ShowSowCareerSheetPreview
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get { return this.GetValue(ShowSowCareerSheetPreviewCommandProperty); }
		}

		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender,
			ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			// Nothing happens without a selection. Selected rows whose Sow is not resolved are
			// dropped, and the career-sheet preview opens only when at least one selected row has
			// a sow; it receives the list of their sow ids. The preview's business result is
			// reported on the module through CheckBusinessResult.
			if (!e.EntityView.CurrentItems.IsNullOrEmpty())
			{
				if (e.EntityView.CurrentItems.SelectedItems.Any(item => item.Sow != null))
				{
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SEF,
						e.EntityView.CurrentItems.SelectedItems.
							Where(item => item.Sow != null).
							Select(item => item.Sow.Id).
							ToList(),
						null, true, false, null));
				}
			}
		}

		#endregion - ShowSowCareerSheetPreview -

		#region - Constructor / Initialized -

		/// <summary>
		/// Constructeur
		/// </summary>
		public InputBreedingWeaningModule()
			: base(POModuleOptions.EnableNavigation)
		{ }

		#region - Static -

		/// <summary>
		/// Constructeur statique
		/// </summary>
		static InputBreedingWeaningModule()
		{
			// These subscriptions are static and made once for the type, so their handlers are
			// static too and apply to every module instance. Instance handlers that need the
			// module's own state are attached in OnInitialized instead.
			_breedingPreferenceContextProperty.Changed +=
				BreedingPreferenceContextProperty_Changed;

			// Every sow-group lookup opened from the SowsGroupIds field goes through
			// SowsGroupLookup_Initialize, which limits it to active groups.
			LookupSowsGroupModule.LookupEvents[BreedingWeaningView.SowsGroupIdsProperty].Initialize +=
				SowsGroupLookup_Initialize;

		}

		#endregion - Static -

		/// <summary>
		/// Initialisation du module
		/// </summary>
		public override void OnInitialized()
		{
			// The instance handlers are attached before any row exists and before the
			// default-value dialog opens. The rows added afterwards, whether by OpenDefaultValue
			// on an empty list or by the preload lookups, are therefore covered by the
			// default-value, sow and location handlers.
			BreedingWeaningView.BreedingWeaningViewInstance.SetDefaultValues +=
				this.BreedingWeaningViewInstance_SetDefaultValues;

			BreedingWeaningView.BreedingWeaningViewInstance.PreviewEdit +=
				this.BreedingWeaningViewInstance_PreviewEdit;

			// SowId has two handlers: Changing checks that the proposed sow is not already on
			// another edited row, and Changed copies the sow's data into the row.
			BreedingWeaningView.SowIdProperty.Changing +=
				this.SowIdProperty_Changing;

			BreedingWeaningView.SowIdProperty.Changed +=
				this.SowIdProperty_Changed;

			// A change to the weaned count recomputes the row's total weight from the default
			// average weight through CalculateWeanedTotalWeight.
			BreedingWeaningView.WeanedByNumberProperty.Changed +=
				this.WeanedByNumberProperty_Changed;

			// Only the Changing side of LocalizationId is watched. It checks the occupancy of
			// single-place locations before the new value is stored.
			BreedingWeaningView.LocalizationIdProperty.Changing +=
				this.LocalizationIdProperty_Changing;

			Thirds.LookupThirdModule.LookupEvents[BreedingWeaningView.OperatorIdProperty].Initialize +=
				ThirdLookup_Initialize;

			// Both filter handlers are gated by Manager.SaveExecutedDefault and do nothing when it
			// returns false.
			FilterModule.ClearFilters +=
				FilterModule_ClearFilters;
			FilterModule.ApplyFilters +=
				FilterModule_ApplyFilters;

			// Initialisation de la valeur par défaut
			this.LoadDefaultValues();

			// Ouverture de la fenêtre de paramètre par défaut
			this.CheckBusinessResult(OpenDefaultValue(this));

			// Ajout des ViewSum
			this.InitDataTotal();

			// Notifications d'ajout
			this.InstanceFor(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).
				Notified += this.AddPigletMortality_Notified;
			// Each add-notification writes the record just created into the current row. A new
			// remark goes to the piglet or weaning remark line, a new third to OperatorId, and a
			// new piglet mortality kind, subscribed just above, to the current mortality line.
			this.InstanceFor(UINotifierDescriptions.RemarkAddedUINotifierDescription).
				Notified += this.AddRemark_Notified;
			this.InstanceFor(UINotifierDescriptions.ThirdAddedUINotifierDescription).
				Notified += this.AddThird_Notified;

			// base.OnInitialized is called last, after the defaults, the default-value dialog and
			// the total sums are in place.
			base.OnInitialized();
		}

		private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Thirds.Third> e)
		{
			// Ignored while the default-value dialog is open, so a third created from that dialog
			// is not written into a grid row. Only veterinary and operator thirds are applied, the
			// same types the operator lookup offers in ThirdLookup_Initialize. BeginEdit puts the
			// row in edit mode before OperatorId changes.
			if (!this.States.IsActive(_isOpenDefaultValueForm))
			{
				if (this.CurrentItems.CurrentItem != null)
				{
					// Si nouveau tiers est un vétérinaire ou un opérateur
					if (e.Value.ThirdType == Thirds.ThirdType.Veterinary ||
						e.Value.ThirdType == Thirds.ThirdType.Operator)
					{
						this.CurrentItems.CurrentItem.BeginEdit();
						this.CurrentItems.CurrentItem.OperatorId = e.Value.Id;
					}
				}
			}
		}

		#endregion - Constructor / Initialized -

		#region - FilterModule -

		/// <summary>
		/// Active only while the default-value dialog is shown. The remark and third notification
		/// handlers check it so they leave grid rows untouched during that time.
		/// </summary>
		private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

		private static BusinessResult OpenDefaultValue(InputBreedingWeaningModule module)
		{
			// Opens the modal default-value form for the module and saves the defaults for the
			// current production unit and user when the user confirms with Ok. After Cancel
			// nothing is saved, but the steps that follow still run. The returned result carries
			// only the outcome of the save.
			BusinessResult branew = new BusinessResult();
			//Ouverture de la fenêtre de paramètre par défaut
			DialogResult ret = DialogResult.Cancel;
			using (InputDefaultValueBreedingWeaningForm form = new InputDefaultValueBreedingWeaningForm(module))
			{
				// The state is included before ShowDialog and excluded in finally. An exception
				// thrown by the dialog therefore cannot leave the module flagged as having the
				// form open.
				module.States.Include(_isOpenDefaultValueForm);
				try
				{
					ret = form.ShowDialog(DialogHostButton.Ok | DialogHostButton.Cancel);
				}
				finally
				{
					// The finally clause runs inside the using block, so the state is cleared
					// before the form is disposed.
					module.States.Exclude(_isOpenDefaultValueForm);
				}
			}

			// Si on valide la fenêtre alors on sauvegarde la valeur par défaut
			if (ret == DialogResult.Ok)
			{
				// Saves module.InputDefaultValue keyed by production unit and user.
				// ProductionUnitId.Value throws InvalidOperationException when the navigation
				// context has no production unit.
				branew.Merge(
					ServiceModel.ServiceProviderHelper<IBreedingWeaningService>.Instance.SaveDefaultValue(
					module.CurrentNavigationContext.ProductionUnitId.Value,
					module.CurrentNavigationContext.POContext.UserId,
					module.InputDefaultValue));
			}

			// CancelExecutedDefault runs whether or not the dialog was confirmed.
			module.Manager.CancelExecutedDefault(module);

			// An empty list gets one new row so entry can start at once. This is also the case at
			// first opening, before any filter has loaded data.
			if (module.CurrentItems.Count == 0)
			{
				module.CurrentItems.AddDispatched();
			}

			return branew;
		}

		/// <summary>
		/// Module périodes de filtre
		/// </summary>
		public FilterPeriodModule FilterModule
		{
			get { return this.InstanceFor(FilterPeriodModule.Description); }
		}

		/// <summary>
		/// The list is reloaded with the new filter only when SaveExecutedDefault returns true.
		/// Otherwise the current rows stay as they are.
		/// </summary>
		private void FilterModule_ApplyFilters(object sender, EventArgs e)
		{
			//Cancel if SaveExecuted had been changed
			if (this.Manager.SaveExecutedDefault(this))
			{
				this.Manager.LoadExecutedDefault(this);
			}
		}

		/// <summary>
		/// Clearing the filters empties the grid directly with an empty list, without calling the
		/// weaning service.
		/// </summary>
		private void FilterModule_ClearFilters(object sender, EventArgs e)
		{
			//Cancel if SaveExecuted had been changed
			if (this.Manager.SaveExecutedDefault(this))
			{
				List<BreedingWeaning> breedingsWeanings = new List<BreedingWeaning>();
				this.CurrentEntities.LoadFrom(breedingsWeanings);
			}
		}

		#endregion - FilterModule -

		#region - ILoadingStateless -

		/// <summary>
		/// Détection des changements de contexte
		/// </summary>
		protected override void OnNavigationContextChanged()
		{
			// Réinitialiser le module des filtres
			this.FilterModule.ClearFiltersCommand.Execute(null);

			// Chargement des valeurs par défauts de lieu et de groupe
			this.LoadDefaultValues();
		}

		#endregion - ILoadingStateless -

		#region - Droits -

		#region - BreedingPreferenceContext -

		/// <summary>
		/// Per-module holder of the breeding preferences. Its static Changed handler replaces
		/// whatever value is stored with the default context, and the property setter flips
		/// BreedingPreferenceContextChanged so that the DependOn-bound properties are re-evaluated.
		/// </summary>
		static readonly UIContextValueProperty<ListOfEntities<BreedingWeaning>, InputBreedingWeaningModule,
			BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<
			ListOfEntities<BreedingWeaning>, InputBreedingWeaningModule,
			BreedingPreferenceContext>("BreedingPreferenceContext");

		/// <summary>
		/// Accès aux préférences utilisateurs de la module.
		/// </summary>
		public BreedingPreferenceContext BreedingPreferenceContext
		{
			get { return this.GetValue(_breedingPreferenceContextProperty); }
			set
			{
				// After the value is stored and PropertyChanged is raised, the flag below is
				// toggled rather than set to true. Each assignment therefore changes it and
				// notifies its dependants, even when the flag was already true.
				this.SetValue(_breedingPreferenceContextProperty, value);
				this.RaisePropertyChanged("BreedingPreferenceContext");

				// (Re)initialisation...
				this.BreedingPreferenceContextChanged = !this.BreedingPreferenceContextChanged;
			}
		}

		private static void BreedingPreferenceContextProperty_Changed(object sender,
			UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingWeaning>,
			InputBreedingWeaningModule, BreedingPreferenceContext> e)
		{
			// Whatever context was assigned, the module ends up holding
			// UIContextBase<BreedingPreferenceContext>.DefaultContext.
			e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
		}

		#endregion - BreedingPreferenceContext -

		#region - InputProductionUnit -

		/// <summary>
		/// Accès à la préférence InputProductionUnit pour l'unité de production.
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// Reads the input preferences of the current production unit. It is re-evaluated
				// when the unit or the preference context flag changes, and it feeds the
				// right-type properties, the Save rule check and the mortality command.
				return BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		#endregion - InputProductionUnit -

		#endregion - Droits -

		#region - UI -

		#region - BreedingPreferenceContextChanged -

		/// <summary>
		/// Propriété de changement du contexte des préférences
		/// </summary>
		public static readonly ViewValueProperty<InputBreedingWeaningModule, bool> BreedingPreferenceContextChangedProperty =
			new ViewValueProperty<InputBreedingWeaningModule, bool>("BreedingPreferenceContextChanged");

		/// <summary>
		/// Indicateur de changement du contexte des préférences
		/// </summary>
		public bool BreedingPreferenceContextChanged
		{
			get { return this.GetValue(BreedingPreferenceContextChangedProperty); }
			set { this.SetValue(BreedingPreferenceContextChangedProperty, value); }
		}

		#endregion - BreedingPreferenceContextChanged -

		#region - Droits de lecture/écriture -

		#region - Droits généraux -

		#region - BatchesManagement -

		/// <summary>
		/// Accès à la mode de gestion des bande sur les préférences.
		/// </summary>
		/// <seealso  cref="BatchesManagementMode"/>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public BatchesManagementMode BatchesManagement
		{
			get
			{
				// Starts from the zero value, so a production unit with no batch-management
				// preference yields the enum's zero value. This getter reads the default context
				// directly, not the module's BreedingPreferenceContext property.
				BatchesManagementMode ret = 0;
				var pref = UIContextBase<BreedingPreferenceContext>.DefaultContext.
					GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
				if (pref != null)
				{
					ret = pref.BatchesManagementMode;
				}
				return ret;
			}
		}

		#endregion - BatchesManagement -

		#region - WeaningBatchRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur la bande des sevrages).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType WeaningBatchRightType
		{
			// The batch field is visible for any batch-management mode other than None.
			get { return RightTypeHelper.VisibilityToRightType(this.BatchesManagement != BatchesManagementMode.None); }
		}

		#endregion - WeaningBatchRightType -

		#region - OperatorRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur l'opérateur).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorRightType
		{
			// Operator visibility follows the IsInputEventOperator preference of the current unit.
			get { return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputEventOperator); }
		}

		#endregion - OperatorRightType -

		#region - SowsGroupRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur le groupe).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SowsGroupRightType
		{
			// Sow-group visibility follows the IsInputSowGroup preference of the current unit.
			get { return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputSowGroup); }
		}

		#endregion - SowsGroupRightType -

		#region - WeaningLastEventRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (modif possible sur le dernier événement).
		/// </summary>
		[DependOn("CurrentItems.CurrentItem.IsAdding")]
		[DependOn("CurrentItems.CurrentItem.IsAdded")]
		[DependOn("CurrentItems.CurrentPosition")]
		public RightType WeaningLastEventRightType
		{
			// Only a row being added or just added makes the last-event fields visible. With no
			// current row, or with a saved row, the visibility flag is false.
			get { return RightTypeHelper.VisibilityToRightType(this.CurrentItems.CurrentItem != null && (this.CurrentItems.CurrentItem.IsAdding || this.CurrentItems.CurrentItem.IsAdded)); }
		}

		#endregion - WeaningLastEventRightType -

		#region - PigletMortalityValuesRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur les bouton relatif aux valeurs de mortalité des porcelets).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItems.CurrentPosition")]
		public RightType PigletMortalityValuesRightType
		{
			get
			{
				// The mortality buttons stay available when the preference is off but the current
				// row already holds mortality values, so values already recorded remain reachable.
				// A null IsInputDeadPiglets counts as false.
				return RightTypeHelper.VisibilityToRightType(
					this.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false)
					|| (this.CurrentItems.CurrentItem != null
					&& !this.CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty()));
			}
		}

		#endregion - PigletMortalityValuesRightType -

		/// <summary>
		/// Accès à l'état d'affichage du bouton des valeurs de mortalité des porcelets.
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public ButtonKinds PigletMortalityValuesButtonKinds
		{
			get
			{
				// A unit that records dead piglets gets the primary button style, and any other
				// unit gets the normal style. A null preference counts as off.
				if (this.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false))
				{
					return ButtonKinds.Primary;
				}
				return ButtonKinds.Normal;
			}
		}

		#region - LocalizationRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur le lieu).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItems.CurrentPosition")]
		public RightType LocalizationRightType
		{
			get
			{
				// With no row, or a row being added, visibility follows the preference alone. A
				// saved row also shows the location when it already has one, so a stored location
				// is not hidden after the preference is switched off.
				if (this.CurrentItems.CurrentItem == null || this.CurrentItems.CurrentItem.IsAdded || this.CurrentItems.CurrentItem.IsAdding)
				{
					return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputLocalization);
				}
				return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputLocalization || this.CurrentItems.CurrentItem.LocalizationId.HasValue);
			}
		}

		#endregion - LocalizationRightType -

		#region - EventOperatorLocalizationRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur l'opérateur et le lieu).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItems.CurrentPosition")]
		public RightType EventOperatorLocalizationRightType
		{
			get
			{
				if (this.CurrentItems.CurrentItem == null || this.CurrentItems.CurrentItem.IsAdded || this.CurrentItems.CurrentItem.IsAdding)
				{
					// Uses the same rule as LocalizationRightType, widened to the operator
					// preference. The group shows when either preference is on, and for a saved
					// row also when it stores a location.
					return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputEventOperator || this.PreferenceInputProductionUnit.IsInputLocalization);
				}
				return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputEventOperator || this.PreferenceInputProductionUnit.IsInputLocalization || this.CurrentItems.CurrentItem.LocalizationId.HasValue);
			}
		}

		#endregion - EventOperatorLocalizationRightType -

		#region - TattooingRightType -

		/// <summary>
		/// Accès au type de restriction en fonctions des préférences
		/// (restriction en affichage sur les tatouages).
		/// </summary>
		[DependOn("ProductionUnitChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType TattooingRightType
		{
			get
			{
				// Combines two restrictions and keeps the stricter one: the right attached to the
				// tattooing function, and visibility from whether the Weaning flag is set in
				// InputFormTattooings.
				return RightTypeHelper.GetMoreRestritive(FunctionManager.Instance.GetFunction("Ribbon_Re_Genetic_InputTattooingFarrowing").RightType,
					RightTypeHelper.VisibilityToRightType(PreferenceInputProductionUnit.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Weaning)));
			}
		}

		#endregion - TattooingRightType -

		#endregion - Droits généraux -
 
		#endregion - Droits de lecture/écriture -

		#region - WeaningNatureTabControl -

		#region - WeaningTabHeader

		/// <summary>
		/// Header du Wizard à gauche
		/// </summary>
		[DependOn("CurrentItems.Count")]
		[DependOn("CurrentItems.CurrentItem.WeaningNature")]
		[DependOn("CurrentItems.CurrentPosition")]
		public string WeaningTabHeader
		{
			get
			{
				// An adopted row gets the adoptive weaning header. Any other nature, or no current
				// row, gets the standard header.
				if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.WeaningNature == BreedingEventNature.Adopted)
				{
					return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.AdoptiveWeaningTabHeader");
				}
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.WeaningTabHeader");
			}
		}

		#endregion - WeaningTabHeader

		#endregion - WeaningNatureTabControl -

		#region - Synthèse -

		#region - WeanedBy -

		/// <summary>
		/// s'affiche dans la synthèse en haut de l'IHM : " sevrée(s) par "
		/// </summary>
		[NotifyPropertyChangedOptions(false)]
		public static string WeanedBy
		{
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.Weaned"); }
		}

		#endregion - WeanedBy -

		#region - Synthèse Pesée des sevrés -

		#region - WeanedByNumberProperty_Changed -

		/// <summary>
		/// Replaces the total weight each time the weaned count changes, using the new count and
		/// the current weight.
		/// </summary>
		private void WeanedByNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
			// Calcul du poid total des sevrés
			e.EntityView.WeanedTotalWeight = this.CalculateWeanedTotalWeight(e.CurrentValue, e.EntityView.WeanedTotalWeight);
		}

		#endregion - WeanedByNumberProperty_Changed -

		#region - CalculateWeanedTotalWeight

		private decimal? CalculateWeanedTotalWeight(int? weanedByNumber, decimal? weanedTotalWeight)
		{
			// Multiplies the count by the default average weight: 12 weaned at a default of 6.5
			// gives 78. When the count or the default average is missing, the current total is
			// returned unchanged, so a weight typed by hand is kept.
			if (weanedByNumber != null && this.InputDefaultValue != null && this.InputDefaultValue.WeanedAverageWeight != null)
			{
				return weanedByNumber * this.InputDefaultValue.WeanedAverageWeight;
			}
			return weanedTotalWeight;
		}

		#endregion - CalculateWeanedTotalWeight

		#endregion - Synthèse Pesée des sevrés -

		#endregion - Synthèse -

		#endregion - UI -

		#region - Contracts -

		/// <summary>
		/// Save
		/// </summary>
		protected override BusinessResult<IList<BreedingWeaning>> Save(IList<BreedingWeaning> addedEntities, IList<BreedingWeaning> updatedEntities, IList<BreedingWeaning> deletedEntities)
		{
			// Null lists throw ArgumentNullException. Empty lists are accepted and simply skip
			// their loops.
			if (addedEntities == null)
			{
				throw new ArgumentNullException("addedEntities");
			}

			if (updatedEntities == null)
			{
				throw new ArgumentNullException("updatedEntities");
			}

			if (deletedEntities == null)
			{
				throw new ArgumentNullException("deletedEntities");
			}

			// Validation runs in two passes, and the service is called only if both leave the
			// result successful. The first pass checks each added entity against the weaning rule
			// with the unit preferences and limits. The second pass checks the batch of each added
			// or modified row.
			BusinessResult<IList<BreedingWeaning>> ret = new BusinessResult<IList<BreedingWeaning>>();

			// Contrôle des données avant sauvegarde
			foreach (var item in addedEntities)
			{
				// Vérification des données valides.
				ret.Merge(BreedingWeaningRule.Check(item, true, this.PreferenceInputProductionUnit, this.BreedingPreferenceContext.PreferenceLimit, false));
			}

			// The batch pass walks the grid views rather than the entity lists, so it sees the
			// edited values. Rows without a weaning date are not batch-checked.
			foreach (BreedingWeaningView breedingWeaningView in this.CurrentItems)
			{
				if (breedingWeaningView.IsAdded || breedingWeaningView.IsModified)
				{
					// Pour chaque lot, si il est passé à :
					// - addé alors il n'est pas encore enregistré
					// - modifié alors il est déjà enregistré

					// Si type de sevrage = sevrage alors l'événement doit avoir une date de sevrage
					if (breedingWeaningView.WeaningDate.HasValue)
					{
						// One event is built for each row and checked on its own. The farrowing
						// batch is passed as PreviousBatchId next to the weaning BatchId.
						BatchBreedingEventParams batchEvent = new BatchBreedingEventParams()
						{
							Id = breedingWeaningView.Id,
							Kind = BreedingEventKind.Weaning,
							Nature = breedingWeaningView.WeaningNature,
							BatchId = breedingWeaningView.BatchId,
							CoveringDate = breedingWeaningView.CoveringDate,
							FarrowingDate = breedingWeaningView.FarrowingDate,
							WeaningDate = breedingWeaningView.WeaningDate,
							PreviousBatchId = breedingWeaningView.FarrowingBatchId
						};

						List<BatchBreedingEventParams> breedingEvents = new List<BatchBreedingEventParams>
						{
							batchEvent
						};

						// Appel du service de contrôle des bandes de l'événement.
						BusinessResult<List<Guid>> checkBatches = this.InstanceFor(BatchDataProvider.Description).
							CheckBatches(UserContext.Current.Specification.Id,
							this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), breedingEvents);
						// Violations from the batch check are re-targeted to the row's BatchId
						// property before they are merged.
						ret.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingWeaningView.BatchId, checkBatches));
					}
				}
			}

			// Added, updated and deleted entities go to the service in a single SaveWeanings call
			// for the current farm and production unit. FarmId.Value and ProductionUnitId.Value
			// throw if either is missing.
			if (ret.IsSuccess)
			{
				// Appel du service de sauvegarde
				BusinessResult<BreedingWeaningSaved> brSave =
					ServiceModel.ServiceProviderHelper<IBreedingWeaningService>.Instance.SaveWeanings(
					UserContext.Current.Specification.Id,
					this.CurrentNavigationContext.FarmId.Value,
					this.CurrentNavigationContext.ProductionUnitId.Value,
					addedEntities.ToList(), updatedEntities.ToList(), deletedEntities.ToList(), true);

				// The save result is merged even when it fails, so the service's violations are
				// reported. The follow-up steps run only when everything succeeded and a value
				// came back.
				ret.Merge(brSave);

				// ret.Value receives the deleted entities the service refused to delete, matched
				// by id against NotDeletedIds. For example, deleting A and B with only B's id in
				// NotDeletedIds returns just B. Those entities are the ones the not-deleted texts
				// and EntityToText describe.
				if (ret.IsSuccess && brSave.Value != null)
				{
					// Traitement du résultat d'enregistrement :
					// Calcul des ids des entités non supprimées
					ret.Value = deletedEntities.Where(entity => brSave.Value.NotDeletedIds.Contains(entity.Id)).ToList();

					// Ajoutez les truies retournées au cache
					foreach (WeaningSow sow in brSave.Value.Sows)
					{
						// Sows returned by the save go into the sow cache, so later LoadSow calls,
						// such as those in EntityToText and the preload sort, read their saved
						// state. Every row is then refreshed.
						this.InstanceFor(WeaningSowDataProvider.Description).AddToCache(
							this.CurrentNavigationContext.ProductionUnitId.Value, sow);
					}

					// Rafraîchissement des lignes
					foreach (BreedingWeaningView view in this.CurrentItems)
					{
						view.Refresh();
					}
				}
			}

			// Batch stock statistics are recomputed only after a successful save, through an async
			// call whose return value is not used here.
			if (ret.IsSuccess)
			{
				// Mise à jour les statistiques du stock de la bande
				this.InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(
					this.CurrentNavigationContext.ProductionUnitId.Value);
			}

			return ret;
		}

		/// <summary>
		/// Messange de confirmation de suppression pour tous les éléments
		/// </summary>
		protected override string GetNotDeleteOneMessageResourceId
		{
			// Resource texts used when the service refuses deletions. Each getter resolves its
			// string again on every read.
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.NotDeletedOne"); }
		}

		///<summary>
		/// Clé de message de confirmation de suppression pour élément supprimé sur plusieurs
		///</summary>
		protected override string GetNotDeleteLimited1MessageResourceId
		{
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.NotDeletedLimited1"); }
		}

		///<summary>
		/// Messange de confirmation de suppression pour élément supprimé sur plusieurs
		///</summary>
		protected override string GetNotDeleteLimited2MessageResourceId
		{
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.NotDeletedLimited2"); }
		}

		///<summary>
		/// Messange de confirmation de suppression pour élément supprimé sur plusieurs
		///</summary>
		protected override string GetNotDeleteMoreMessageResourceId
		{
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.NotDeletedMore"); }
		}

		///<summary>
		/// Messange d'avertissement de suppression pour plusieurs
		///</summary>
		protected override string GetDeleteManyItemsRequestMessageResourceId(IEnumerable<BreedingWeaningView> views)
		{
			// Returns an empty string when none of the views needs a warning. Otherwise it returns
			// the count message followed by each warning that applies, added once however many
			// views trigger it. For example, three views of which one follows a mid-cycle or
			// service event give the three-item message plus the mid-cycle/covering warning.
			bool hasWarnings = false;
			string message = ApplicationResources.Instance.GetString(
				"Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.ManyItemsRequestMessage", views.Count());

			if (views.Any(item => item.PreviousEventKind == BreedingEventKind.MidCycle || item.PreviousEventKind == BreedingEventKind.Service))
			{
				hasWarnings = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageMidCycleCovering");
			}

			// An adopted weaning whose litter already has a piglet health treatment date adds the
			// treatment warning.
			if (views.Any(item => item.WeaningNature == BreedingEventNature.Adopted && item.MaxPigletHealthTreatmentDate.HasValue))
			{
				hasWarnings = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageManyPigletTreatment");
			}

			if (!hasWarnings)
			{
				return string.Empty;
			}

			return message;
		}

		///<summary>
		/// Messange d'avertissement de suppression
		///</summary>
		protected override string GetDeleteRequestMessageResourceId(BreedingWeaningView view)
		{
			// Uses the same scheme for one view. An empty string means no warning, so the base
			// DeleteRequestMessage text is returned only together with at least one warning.
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			bool hasWarnings = false;
			string message = ApplicationResources.Instance.GetString(
				"Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessage");

			if (view.PreviousEventKind == BreedingEventKind.MidCycle || view.PreviousEventKind == BreedingEventKind.Service)
			{
				hasWarnings = true;
				message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessageMidCycleCovering");
			}

			if (view.WeaningNature == BreedingEventNature.Adopted)
			{
				if (view.MaxPigletHealthTreatmentDate.HasValue)
				{
					hasWarnings = true;
					message += ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.DeleteRequestMessagePigletTreatment");
				}
			}

			if (!hasWarnings)
			{
				return string.Empty;
			}

			return message;

		}

		///<summary>
		/// Texte d'une entité non supprimée
		///</summary>
		protected override string EntityToText(BreedingWeaning entity)
		{
			// Builds the line naming an entity that could not be deleted, from the sow's register
			// number and the weaning date. WeaningDate.Value throws if the entity has no date, and
			// a sow missing from the provider gives an empty string.
			if (entity == null)
			{
				throw new System.ArgumentNullException("entity");
			}

			WeaningSow sow = this.InstanceFor(WeaningSowDataProvider.Description).LoadSow(this.CurrentNavigationContext.ProductionUnitId.Value, entity.SowId);
			if (sow != null)
			{
				return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.NotDeleted", sow.RegisterNo, entity.WeaningDate.Value);
			}

			return string.Empty;
		}

		/// <summary>
		/// Load
		/// </summary>
		protected override BusinessResult<IList<BreedingWeaning>> Load()
		{
			// Affichage du curseur d'attente
			Wait.ShowWaitStatus();
			// Nothing is fetched unless the filter has a start date, an end date or a batch. With
			// none of them, the service is not called and the result is a successful empty list.
			BusinessResult<IList<BreedingWeaning>> ret = new BusinessResult<IList<BreedingWeaning>>();

			// Contrôle du paramètre de lecture
			if (FilterModule.CurrentItem.DateFrom != null || FilterModule.CurrentItem.DateTo != null || !FilterModule.CurrentItem.BatchId.IsNullOrEmpty())
			{
				// The service receives the filter entity, while the check above reads
				// FilterModule.CurrentItem.
				BusinessResult<BreedingWeaningLoaded> brLoadWeanings = ServiceModel.ServiceProviderHelper<IBreedingWeaningService>.Instance.LoadWeanings(this.CurrentNavigationContext.ProductionUnitId.Value, this.FilterModule.CurrentEntity);

				// Affectation du résultat du service
				ret.Merge(brLoadWeanings);
				if (ret.IsSuccess && brLoadWeanings.Value != null)
				{
					// The loaded weanings become the result first. The remark completion below
					// then changes them in place.
					ret.Value = brLoadWeanings.Value.Weanings;

					// Sow caching and remark completion sit under the non-empty sow list, so
					// weanings returned without sows keep their remark values as the service sent
					// them.
					if (!brLoadWeanings.Value.Sows.IsNullOrEmpty())
					{
						foreach (WeaningSow sow in brLoadWeanings.Value.Sows)
						{
							this.InstanceFor(WeaningSowDataProvider.Description).AddToCache(
								this.CurrentNavigationContext.ProductionUnitId.Value, sow);
						}

						// Weaning remarks are completed with the breeding-event previews, then
						// piglet remarks with the piglet previews. A failed first load stops the
						// second, and any merged failure turns the whole load into a failure.
						var brRemarkValuesPreviewed = 
							this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).
							LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.Event);
						ret.Merge(brRemarkValuesPreviewed);
						if (ret.IsSuccess)
						{
							foreach (var item in ret.Value)
							{
								RemarkValuesView.CompleteRemarkValues(item.WeaningRemarkValues, brRemarkValuesPreviewed.Value);
							}

							brRemarkValuesPreviewed = 
							this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).
							LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.None);
							ret.Merge(brRemarkValuesPreviewed);
							if (ret.IsSuccess)
							{
								foreach (var item in ret.Value)
								{
									RemarkValuesView.CompleteRemarkValues(item.PigletsRemarkValues, brRemarkValuesPreviewed.Value);
								}
							}
						}
					}
				}
			}
			else
			{
				ret.Value = new List<BreedingWeaning>();
			}

			return ret;
		}

		/// <summary>
		/// Actions à exécuter après le chargement des données, en cas de succès
		/// Initialisation des totaux
		/// </summary>
		protected override void AfterLoad()
		{
			// base.AfterLoad runs first, then the sums are rebuilt from the loaded rows so the
			// average and balance properties match them.
			base.AfterLoad();

			// Mise à jour des totaux
			this.CurrentItems.DataTotal.InitTotals(this.CurrentItems);

			// For each adopted row, piglet remark lines that are not in the adoptive-weaning
			// preview list become read-only, and the remark values are refreshed so the change is
			// shown. The adoptive list is loaded again for every adopted row.
			foreach (BreedingWeaningView breedingWeaningView in this.CurrentItems)
			{
				if (breedingWeaningView.WeaningNature == BreedingEventNature.Adopted)
				{
					BusinessResult<List<PreviewedRemarkValue>> brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.AdoptiveWeaning);
					if (this.CheckBusinessResult(brRemarkValues))
					{
						foreach (var pigletsRemarkValueView in breedingWeaningView.PigletsRemarkValues.PreviewedValues.Values)
						{
							// [debt] 6295.On modifie la valeur de RightType.
							if (!brRemarkValues.Value.Any(item => GuidHelper.IsEqual(item.RemarkId, pigletsRemarkValueView.RemarkId)))
							{
								pigletsRemarkValueView.PreviewedValueRightType = RightType.ReadOnly;
							}
						}
					}

					breedingWeaningView.PigletsRemarkValues.Values.Refresh();
				}
			}


		}
		#endregion - Contracts -

		#region - Evenements de l'UI -

		#region - Initialisation des valeurs -

		/// <summary>
		/// Valeur par défaut en entrée
		/// </summary>
		public DefaultValueBreedingWeaning InputDefaultValue
		{
			// Null until the first LoadDefaultValues call. After it, the property is never null,
			// because a fresh instance is assigned before the service is asked.
			get;
			set;
		}

		#region - LoadDefaultValues -

		/// <summary>
		/// Resets the defaults to an empty DefaultValueBreedingWeaning before calling the service.
		/// A failed load or a missing value therefore leaves blank defaults rather than those of
		/// the previous farm or unit. The sow-to-wean parameters instead keep their previous value
		/// when the service returns none.
		/// </summary>
		private void LoadDefaultValues()
		{
			// Valeurs par défauts
			this.InputDefaultValue = new DefaultValueBreedingWeaning();

			// Chargement du service de paramétrage
			BusinessResult<BreedingWeaningDefaultValueLoaded> brLoadDefaultValues =
				ServiceModel.ServiceProviderHelper<IBreedingWeaningService>.Instance.LoadDefaultValues(
				this.CurrentNavigationContext.FarmId.Value,
				this.CurrentNavigationContext.ProductionUnitId.Value,
				this.CurrentNavigationContext.POContext.UserId);

			// Si aucun problème pendant le chargement alors on traite les paramétrage
			if (this.CheckBusinessResult(brLoadDefaultValues) && brLoadDefaultValues.Value != null)
			{

				// Each part of the loaded defaults replaces the current one only when the service
				// returned it.
				if (brLoadDefaultValues.Value.DefaultValueBreedingWeaning != null)
				{
					this.InputDefaultValue = brLoadDefaultValues.Value.DefaultValueBreedingWeaning;
				}

				if (brLoadDefaultValues.Value.SowToWeanParams != null)
				{
					this._sowsToWeanDefaultValue = brLoadDefaultValues.Value.SowToWeanParams;
				}
			}
		}

		#endregion - LoadDefaultValues -

		#region - [4239] NH alimentation auto S- lorsque 2ème femelle sur page de sevrage EVOLUTIONS -

		#region - BreedingWeaningViewInstance_SetDefaultValues -

		private void BreedingWeaningViewInstance_SetDefaultValues(object sender,
			EntityInstancePropertySetDefaultValuesEventArgs<BreedingWeaning,
			BreedingWeaningView> e)
		{
			// CopyDefaultValue runs before InitializeRemarkValues, and both read the new entity's
			// WeaningNature. Passing true creates a new piglet remark set in every case.
			this.CopyDefaultValue(e.NewEntity);
			this.InitializeRemarkValues(e.NewEntity, true);
		}

		#endregion - BreedingWeaningViewInstance_SetDefaultValues -

		#endregion - [4239] NH alimentation auto S- lorsque 2ème femelle sur page de sevrage EVOLUTIONS -

		#endregion - Initialisation des valeurs -

		#region - Préload -

		/// <summary>
		/// Etat de préchargement des truies
		/// </summary>
		public static readonly State PreLoadState = new State("PreLoad");

		#region - SowsToWeanCommand -

		/// <summary>
		/// Propriété de commande SowsToWean
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> SowsToWeanCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("SowsToWeanCommand", SowsToWeanCommandProperty_Execute);

		/// <summary>
		/// Commande SowsToWean
		/// </summary>
		public ViewCommand SowsToWeanCommand
		{
			get { return this.GetValue(SowsToWeanCommandProperty); }
		}

		private static void SowsToWeanCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			// Each preload command first goes through SaveExecutedDefault and opens its lookup
			// only when that returns true.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				ShowListSows(e.EntityView, PreloadKind.SowsToWean);
			}
		}

		#endregion - SowsToWeanCommand -

		#region - SowsBatchCommand -

		/// <summary>
		/// Propriété de commande SowsBatch
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> SowsBatchCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("SowsBatchCommand", SowsBatchCommandProperty_Execute);

		/// <summary>
		/// Commande SowsBatch
		/// </summary>
		public ViewCommand SowsBatchCommand
		{
			get { return this.GetValue(SowsBatchCommandProperty); }
		}

		private static void SowsBatchCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				ShowListSows(e.EntityView, PreloadKind.SowsBatch);
			}
		}

		#endregion - SowsBatchCommand -

		#region - OtherSelectionCommand -

		/// <summary>
		/// Propriété de commande OtherSelection
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> OtherSelectionCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("OtherSelectionCommand", OtherSelectionCommandProperty_Execute);

		/// <summary>
		/// Commande OtherSelection
		/// </summary>
		public ViewCommand OtherSelectionCommand
		{
			get { return this.GetValue(OtherSelectionCommandProperty); }
		}

		private static void OtherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				ShowListSows(e.EntityView, PreloadKind.OtherSelection);
			}
		}

		#endregion - OtherSelectionCommand -

		#region - SowInputDelayCommand -

		/// <summary>
		/// Propriété de commande SowInputDelay
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> SowInputDelayCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("SowInputDelayCommand", SowInputDelayCommandProperty_Execute);

		/// <summary>
		/// Commande SowInputDelay
		/// </summary>
		public ViewCommand SowInputDelayCommand
		{
			get { return this.GetValue(SowInputDelayCommandProperty); }
		}

		private static void SowInputDelayCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			// Affichage du curseur d'attente
			Wait.ShowWaitStatus();
			// Unlike the other three preload commands, this one shows the wait cursor before the
			// save check.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				ShowListSows(e.EntityView, PreloadKind.SowInputDelay);
			}
		}

		#endregion - SowInputDelayCommand -

		#region - ShowListSows -

		/// <summary>
		/// Opens a multi-selection sow lookup of the given kind, turns each selected sow into a new
		/// weaning row and adds the rows to the grid, then reports the sows that cannot be weaned.
		/// Rows are built in memory first and added in one call under PreLoadState. The current
		/// position moves to the last row whether or not anything was added.
		/// </summary>
		private static void ShowListSows(InputBreedingWeaningModule module, PreloadKind preloadKind)
		{
			LookupHelper lookup = LookupHelper.CreateHelper(module);

			// Choix de la liste de sélection des truies
			switch (preloadKind)
			{
				// Lookup-specific handlers are attached to the new helper. The sows-to-wean lookup
				// is pre-filled from the defaults and remembers its minimum lactation on close,
				// the other-selection lookup is limited to the current unit, and the input-delay
				// lookup to weaning delays. The batch lookup gets no handler.
				case PreloadKind.SowsToWean:
					lookup.KindId = "SowsToWeanModalLookup";
					LookupSowsToWeanModule.LookupEvents[lookup].Initialize += module.SowsToWeanLookup_Initialize;
					LookupSowsToWeanModule.LookupEvents[lookup].Close += module.SowsToWeanLookup_Close;
					break;
				case PreloadKind.SowsBatch:
					lookup.KindId = "SowsBatchModalLookup";
					break;
				case PreloadKind.OtherSelection:
					lookup.KindId = "SowOtherSelectionLookup";
					LookupSowsOtherSelectionModule.LookupEvents[lookup].Initialize += module.LookupOtherSelection_Initialize;
					break;
				case PreloadKind.SowInputDelay:
					lookup.KindId = "SowInputDelayModalLookup";
					LookupSowInputDelayModule.LookupEvents[lookup].Initialize += SowInputDelayLookup_Initialize;
					break;
				default:
					// PreloadKind.none, or any value not listed above, throws
					// NotSupportedException before any dialog opens.
					throw new NotSupportedException();
			}

			lookup.IsMultiSelection = true;
			// Processing continues only after Ok with at least one selected key. Cancelling, or Ok
			// with nothing picked, just moves to the last row.
			if (lookup.ShowDialog() == DialogResult.Ok && lookup.SelectedKeys.Count > 0)
			{
				Wait.ShowWaitStatus();
				List<BreedingWeaning> breedingWeanings = new List<BreedingWeaning>();
				List<WeaningSow> notAddedSows = new List<WeaningSow>();

				// Lecture des truies sélectionnées
				BusinessResult<List<WeaningSow>> brSows = module.InstanceFor(WeaningSowDataProvider.Description).
					LoadSows(module.CurrentNavigationContext.ProductionUnitId.Value, (List<Guid>)lookup.SelectedKeys);
				// If the sow load fails, no rows are built. The refused-sow check and the final
				// move still run, and with no refused sows they show nothing.
				if (module.CheckBusinessResult(brSows))
				{
					// Tri courant sur le numéro de boucle
					SortDescription sortDescription = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");

					// SortDescription is a struct. When the grid is not sorted on
					// RegisterNoForSort, FirstOrDefault returns a default value whose PropertyName
					// is null, and the rows below are appended in lookup order.
					foreach (WeaningSow sow in brSows.Value)
					{
						// Sows refused by BreedingWeaningRule.CanAddWeaning are collected for the
						// message at the end instead of being added.
						if (!BreedingWeaningRule.CanAddWeaning(sow))
						{
							notAddedSows.Add(sow);
						}
						else
						{
							// WeaningNature is Weaning when the sow's last event is a farrowing or
							// a partial weaning, and Adopted otherwise; for example, a sow whose
							// last event is a full weaning gets Adopted. Both the previous-event
							// and last-event fields take the sow's last event.
							BreedingWeaning breedingWeaning = new BreedingWeaning()
							{
								Id = Guid.NewGuid(),
								SowId = sow.Id,
								PreviousEventDate = sow.LastEventDate,
								PreviousEventKind = sow.LastEventKind,
								PreviousEventNature = sow.PreviousEventNature,
								LastEventId = sow.LastEventId,
								LastEventDate = sow.LastEventDate,
								LastEventKind = sow.LastEventKind,
								LastEventNature = sow.LastEventNature,
								ToCull = sow.ToCull,
								RegisterNo = sow.RegisterNo,
								SowsGroupIds = sow.SowsGroupIds,
								Parity = sow.Parity,
								WeaningNature = sow.LastEventKind == BreedingEventKind.Farrowing
									|| (sow.LastEventKind == BreedingEventKind.Weaning && sow.LastEventNature == BreedingEventNature.PartialWeaning)
									? BreedingEventNature.Weaning
									: BreedingEventNature.Adopted,
								CoveringDate = sow.CoveringDate,
								AbortionDate = sow.AbortionDate,
								FarrowingId = sow.FarrowingId,
								FarrowingDate = sow.FarrowingDate,
								FarrowingBatchId = sow.FarrowingBatchId,
								PartialWeaningDate = sow.PartialWeaningDate,
								PartialWeanedByNumber = sow.PartialWeanedByNumber,
								PartialWeanedOfNumber = sow.PartialWeanedOfNumber
							};

							// Only a standard weaning takes the sow's batch, litter counts,
							// treatments and mortality values, with missing tattooing counts set
							// to 0. It keeps the sow's piglet remarks, hence false below. An
							// adopted row starts with new piglet remarks.
							if (breedingWeaning.WeaningNature == BreedingEventNature.Weaning)
							{
								breedingWeaning.BatchId = sow.BatchId;
								breedingWeaning.LivebornNumber = sow.LivebornNumber;
								breedingWeaning.StillbornNumber = sow.StillbornNumber;
								breedingWeaning.MummifiedNumber = sow.MummifiedNumber;
								breedingWeaning.AdoptedNumber = sow.AdoptedNumber;
								breedingWeaning.RemovedNumber = sow.RemovedNumber;
								breedingWeaning.DeadNumber = sow.DeadNumber;
								breedingWeaning.KeptNumber = sow.KeptNumber;
								breedingWeaning.TattooingNumber = sow.TattooingNumber.GetValueOrDefault(0);
								breedingWeaning.FemalesTattooingNumber = sow.FemalesTattooingNumber.GetValueOrDefault(0);
								breedingWeaning.MalesTattooingNumber = sow.MalesTattooingNumber.GetValueOrDefault(0);
								breedingWeaning.StillbornsTattooingNumber = sow.StillbornsTattooingNumber.GetValueOrDefault(0);
								breedingWeaning.MaxPigletHealthTreatmentDate = sow.MaxPigletHealthTreatmentDate;
								breedingWeaning.PigletHealthTreatments = sow.PigletHealthTreatments;
								breedingWeaning.PigletMortalityValues = sow.PigletMortalityValues;
								breedingWeaning.PigletsRemarkValues = sow.PigletRemarkValues;
								module.InitializeRemarkValues(breedingWeaning, false);
							}
							else
							{
								module.InitializeRemarkValues(breedingWeaning, true);
							}

							// Defaults are copied after the nature is known, because
							// CopyDefaultValue computes PigletsAge only for Weaning rows that have
							// a farrowing date.
							module.CopyDefaultValue(breedingWeaning);

							// Lieu de la truie si aucun lieu par défaut
							if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.LocalizationId) && !GuidHelper.IsNullOrEmpty(sow.LocalizationId))
							{
								// The sow's own location is used only when there is no default
								// location and the location's sub-stage type accepts a weaning
								// event. A failed load is reported and leaves the location empty.
								BusinessResult<Localization> brLocalization =
									module.InstanceFor(LocalizationDataProvider.Description).LoadLocalization(sow.LocalizationId.Value);
								if (module.CheckBusinessResult(brLocalization) &&
									LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Weaning, brLocalization.Value.SubStageType))
								{
									breedingWeaning.LocalizationId = sow.LocalizationId;
								}
							}

							// Insertion selon le tri courant
							if (!string.IsNullOrEmpty(sortDescription.PropertyName))
							{
								// Insertion keeps the new rows ordered among themselves by
								// normalised register number. The new row goes before the first
								// existing one that should follow it, or at the end. Ascending
								// example: existing A10 and A30 with new A20; A30 at index 1
								// compares after A20, so A20 lands at index 1. Each comparison
								// fetches the earlier row's sow through LoadSow.
								int index = breedingWeanings.Count;
								for (int i = 0; i < breedingWeanings.Count; i++)
								{
									string registerNo = BreederRule.RegisterNoForSort(module.InstanceFor(WeaningSowDataProvider.Description).
										LoadSow(module.CurrentNavigationContext.ProductionUnitId.Value, breedingWeanings[i].SowId).RegisterNo);
									string sowRegisterNo = BreederRule.RegisterNoForSort(sow.RegisterNo);
									if ((sortDescription.Direction == ListSortDirection.Ascending && string.Compare(registerNo, sowRegisterNo, StringComparison.CurrentCultureIgnoreCase) > 0)
										|| (sortDescription.Direction == ListSortDirection.Descending && string.Compare(registerNo, sowRegisterNo, StringComparison.CurrentCultureIgnoreCase) < 0))
									{
										index = i;
										break;
									}
								}

								breedingWeanings.Insert(index, breedingWeaning);
							}
							else
							{
								breedingWeanings.Add(breedingWeaning);
							}
						}
					}
				}

				if (breedingWeanings.Any())
				{
					// PreLoadState is public and active only during this bulk add. The finally
					// clause clears it even if the add or a remark load throws.
					module.States.Include(PreLoadState);
					try
					{
						// Adds every built row without changing the current position. The move
						// happens at the end of the method.
						module.CurrentItems.AddRangeEntityWithoutMove(breedingWeanings);

						// This loop visits every row in the grid, not only the new ones, so
						// adopted rows that were already there have the read-only remark rule
						// applied again.
						foreach (BreedingWeaningView breedingWeaningView in module.CurrentItems)
						{
							if (breedingWeaningView.WeaningNature == BreedingEventNature.Adopted)
							{
								BusinessResult<List<PreviewedRemarkValue>> brRemarkValues = module.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.AdoptiveWeaning);
								if (module.CheckBusinessResult(brRemarkValues))
								{
									foreach (var pigletsRemarkValueView in breedingWeaningView.PigletsRemarkValues.PreviewedValues.Values)
									{
										// [debt] 6295.On modifie la valeur de RightType.
										if (!brRemarkValues.Value.Any(item => GuidHelper.IsEqual(item.RemarkId, pigletsRemarkValueView.RemarkId)))
										{
											pigletsRemarkValueView.PreviewedValueRightType = RightType.ReadOnly;
										}
									}
								}

								breedingWeaningView.PigletsRemarkValues.Values.Refresh();
							}

							// Avec le parametre AdoptedRemovedDeadInputMode = Seulement sevres
							if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(module.CurrentNavigationContext.ProductionUnitId.Value).AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.WeanedOnly
								&& breedingWeaningView.WeaningNature == BreedingEventNature.Weaning
								&& lookup.SelectedKeys.Contains(breedingWeaningView.SowId))
							{
								// In WeanedOnly mode, a standard weaning gets the row's Balance as
								// weaned count and a weight recomputed from it. The SelectedKeys
								// test limits this to sows picked in this lookup, so the counts of
								// rows already in the grid are kept.
								breedingWeaningView.SetValueWithoutEdit(BreedingWeaningView.WeanedByNumberProperty, (int?)breedingWeaningView.Balance);
								breedingWeaningView.SetValueWithoutEdit(BreedingWeaningView.WeanedTotalWeightProperty, module.CalculateWeanedTotalWeight(breedingWeaningView.WeanedByNumber, breedingWeaningView.WeanedTotalWeight));
							}
						}

						// Mise à jour des totaux
						if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(module.CurrentNavigationContext.ProductionUnitId.Value).AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.WeanedOnly)
						{
							// Sums are rebuilt only in WeanedOnly mode, where the weaned counts
							// were just changed.
							module.CurrentItems.DataTotal.ClearTotals();
							module.CurrentItems.DataTotal.InitTotals(module.CurrentItems);
						}
					}
					finally
					{
						module.States.Exclude(PreLoadState);
					}
				}

				// Truies ne pouvant pas être sevrées
				if (!notAddedSows.IsNullOrEmpty())
				{
					// The message depends on how many sows were refused. One refused sow is named
					// by its register number, two to five are listed one per line, and more than
					// five give only the count; for example, seven refused sows produce a message
					// with 7.
					if (notAddedSows.Count == 1)
					{
						module.CheckBusinessError(BusinessErrorKindsCore.Weaning.CannotAddWeaningSow, "Core.Breeding.Inputs.Weanings.Errors.CantAddWeaning1", notAddedSows[0].RegisterNo);
					}
					else if (notAddedSows.Count > 1 && notAddedSows.Count <= 5)
					{
						string registerNos = string.Empty;
						foreach (WeaningSow notAddedSow in notAddedSows)
						{
							// Register numbers are joined with CRLF, which leaves a line break
							// after the last one.
							registerNos = registerNos + notAddedSow.RegisterNo + "\r\n";
						}

						module.CheckBusinessError(BusinessErrorKindsCore.Weaning.CannotAddWeaningSow, "Core.Breeding.Inputs.Weanings.Errors.CantAddWeaning2", registerNos);
					}
					else if (notAddedSows.Count > 5)
					{
						module.CheckBusinessError(BusinessErrorKindsCore.Weaning.CannotAddWeaningSow, "Core.Breeding.Inputs.Weanings.Errors.CantAddWeaning3", notAddedSows.Count);
					}
				}
			}

			module.CurrentItems.MoveCurrentToLast();
		}

		#endregion - ShowListSows -

		#endregion - Préload -

		#region - Préload Lookup -

		/// <summary>
		/// Gives the entity a new weaning remark set every time. The piglet set is created anew
		/// when createPigletsRemark is true or none exists. Otherwise the existing set is kept and
		/// only its SubConceptKind follows the nature: AdoptiveWeaning for Adopted, Event for the
		/// others.
		/// </summary>
		private void InitializeRemarkValues(BreedingWeaning entity, bool createPigletsRemark)
		{
			entity.WeaningRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.BreedingEvent, SubConceptKind = RemarkSubConceptKind.Event };

			if (createPigletsRemark || entity.PigletsRemarkValues == null)
			{
				if (entity.WeaningNature == BreedingEventNature.Adopted)
				{
					entity.PigletsRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Piglet, SubConceptKind = RemarkSubConceptKind.AdoptiveWeaning };
				}
				else
				{
					entity.PigletsRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Piglet, SubConceptKind = RemarkSubConceptKind.Event };
				}
			}
			else
			{
				if (entity.WeaningNature == BreedingEventNature.Adopted)
				{
					entity.PigletsRemarkValues.SubConceptKind = RemarkSubConceptKind.AdoptiveWeaning;
				}
				else
				{
					entity.PigletsRemarkValues.SubConceptKind = RemarkSubConceptKind.Event;
				}
			}

			// Both sets are then completed with preview values. The piglet completion uses the
			// Event previews whatever the nature, and it runs only when the weaning previews
			// loaded.
			var brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).
				LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingEvent, RemarkSubConceptKind.Event);
			if (this.CheckBusinessResult(brRemarkValues))
			{
				RemarkValuesView.CompleteRemarkValues(entity.WeaningRemarkValues, brRemarkValues.Value);
				brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).
				LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Event);
				if (this.CheckBusinessResult(brRemarkValues))
				{
					RemarkValuesView.CompleteRemarkValues(entity.PigletsRemarkValues, brRemarkValues.Value);
				}
			}
		}

		#region - OtherSelection -

		private void LookupOtherSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
		{
			// Restricts the other-selection lookup to sows of the current production unit.
			e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
		}

		#endregion - OtherSelection -

		#region - SowInputDelay -

		private static void SowInputDelayLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowInputDelayParams> e)
		{
			// The input-delay lookup lists only weaning delays.
			e.Params.Kind = InputDelayKind.Weaning;
		}

		#endregion - SowInputDelay -

		#region - SowsToWean -

		/// <summary>
		/// Remembered sows-to-wean lookup parameters, of which only LactationDurationMin is read
		/// back. The field is set from the service in LoadDefaultValues and updated when the lookup
		/// closes, so the last minimum typed is kept until a later load returns parameters.
		/// </summary>
		private SowToWeanParams _sowsToWeanDefaultValue;

		private void SowsToWeanLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowToWeanParams> e)
		{
			// Batch, group and location criteria are cleared on every opening. The start date is
			// the default weaning date, or today when none is set.
			e.Params.BatchId = null;
			e.Params.SowsGroupIds.Clear();
			e.Params.LocalizationIds.Clear();
			e.Params.DateFrom = InputDefaultValue.WeaningDate.HasValue ? InputDefaultValue.WeaningDate : DateTime.Today;
			e.Params.LactationDurationMin = this._sowsToWeanDefaultValue != null ? this._sowsToWeanDefaultValue.LactationDurationMin : null;
		}

		private void SowsToWeanLookup_Close(object sender, CloseLookupModuleEventArgs<SowToWeanParams> e)
		{
			// Creates the holder on the first close if the service provided none, then keeps the
			// minimum lactation for the next opening.
			if (this._sowsToWeanDefaultValue == null)
			{
				this._sowsToWeanDefaultValue = new SowToWeanParams();
			}

			this._sowsToWeanDefaultValue.LactationDurationMin = e.Params.LactationDurationMin;
		}

		#endregion - SowsToWean -

		#region - Tiers -

		private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Thirds.ThirdParam> e)
		{
			// The operator lookup offers visible veterinarians and operators of the current farm,
			// shown with first name and without site number.
			e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new List<Thirds.ThirdType>
			{
				Thirds.ThirdType.Veterinary,
				Thirds.ThirdType.Operator
			};
			e.Params.OnlyVisible = true;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}

		#endregion - Tiers -

		#region - SowsGroup -

		static private void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			e.Params.IsActive = true;
		}

		#endregion - SowsGroup -

		#endregion - Préload Lookup -

		#region - RemarkAddedUINotifier -

		private void AddRemark_Notified(object notifier, UINotifierAddedEventArgs<Remark> e)
		{
			// Skipped while the default-value dialog is open, when the notification has no
			// PropertyCaller, or when there is no current row. A piglet remark goes to the current
			// line of the piglet remark set, and any other concept kind to the weaning remark set.
			// When that set has no current line, nothing is written.
			if (!this.States.IsActive(_isOpenDefaultValueForm))
			{
				if (e.PropertyCaller != null && this.CurrentItems.CurrentItem != null)
				{
					if (e.Value.ConceptKind == RemarkConceptKind.Piglet)
					{
						// Initialisation des valeurs par défauts
						if (this.CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem != null)
						{
							this.CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.BeginEdit();
							this.CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
							this.CurrentItems.CurrentItem.PigletsRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
						}
					}
					else
					{
						// Initialisation des valeurs par défauts
						if (this.CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem != null)
						{
							this.CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.BeginEdit();
							this.CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
							this.CurrentItems.CurrentItem.WeaningRemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
						}
					}
				}
			}
		}

		#endregion - RemarkAddedUINotifier -

		#region - [4239] NH alimentation auto S- lorsque 2ème femelle sur page de sevrage EVOLUTIONS -

		#region - CopyDefaultValue -

		/// <summary>
		/// Copies each default that is set onto the entity and leaves the other fields alone.
		/// PigletsAge is the whole number of days from farrowing to weaning and is set only for
		/// Weaning rows with a farrowing date; since TimeSpan.Days truncates, a gap of 27 days and
		/// 20 hours gives 27.
		/// </summary>
		private void CopyDefaultValue(BreedingWeaning breedingWeaning)
		{
			if (this.InputDefaultValue.WeaningDate.HasValue)
			{
				breedingWeaning.WeaningDate = this.InputDefaultValue.WeaningDate.Value;
				if (breedingWeaning.WeaningNature == BreedingEventNature.Weaning)
				{
					if (breedingWeaning.FarrowingDate.HasValue)
					{
						breedingWeaning.PigletsAge = breedingWeaning.WeaningDate.Value.Subtract(breedingWeaning.FarrowingDate.Value).Days;
					}
				}
			}

			if (this.InputDefaultValue.WeaningOperatorId.HasValue)
			{
				breedingWeaning.OperatorId = this.InputDefaultValue.WeaningOperatorId;
			}

			// Sow groups are replaced as a whole, and only when the default list is not empty.
			if (this.InputDefaultValue.SowsGroupIds.Any())
			{
				breedingWeaning.SowsGroupIds.Clear();
				breedingWeaning.SowsGroupIds.AddRange(this.InputDefaultValue.SowsGroupIds);
			}

			if (this.InputDefaultValue.LocalizationId.HasValue)
			{
				breedingWeaning.LocalizationId = this.InputDefaultValue.LocalizationId;
			}
		}

		#endregion - CopyDefaultValue -

		#region - DefaultValueCommand -

		/// <summary>
		/// Propriété de commande DefaultValue
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> DefaultValueCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);

		/// <summary>
		/// Commande DefaultValue
		/// </summary>
		public ViewCommand DefaultValueCommand
		{
			get { return this.GetValue(DefaultValueCommandProperty); }
		}

		private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			// Uses the same save gate as the preload commands, then opens the dialog and reports
			// its save result through CheckBusinessResult.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
			}
		}

		#endregion - DefaultValueCommand -

		#region - BreedingWeaningViewInstance_PreviewEdit -

		/// <summary>
		/// Before a saved row enters edit mode, its sow is checked against the other rows being
		/// edited; new rows are skipped. On a duplicate, the violation messages are shown as
		/// information and Handled is set on the event.
		/// </summary>
		private void BreedingWeaningViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<BreedingWeaning,
			BreedingWeaningView> e)
		{
			// On ne doit pas vérifier les trule au chargement et aux add
			if (!e.EntityView.IsAdding && !e.EntityView.IsAdded)
			{
				// Contrôle des données avant sauvegarde
				BusinessResult brdoublonBreeder = this.CheckSowAllreadyUsed(e.EntityView, e.EntityView.SowId);
				if (!brdoublonBreeder.IsSuccess)
				{
					DialogBox.ShowInformation(brdoublonBreeder.GetAllViolationMessages());
					e.Handled = true;
				}
			}
		}

		#endregion - BreedingWeaningViewInstance_PreviewEdit -

		#region - SowIdProperty_Changing -

		/// <summary>
		/// Runs before SowId takes the proposed value. An empty id is not checked, and a duplicate
		/// sow is reported through the row's CheckBusinessResult rather than by throwing.
		/// </summary>
		private void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, Guid> e)
		{
			// Contrôle si il n'y a pas un autre enregistrement du module ayant la même truie associé
			if (!e.ProposedValue.IsNullOrEmpty())
			{
				e.EntityView.CheckBusinessResult(this.CheckSowAllreadyUsed(e.EntityView, e.ProposedValue));
			}
		}

		#endregion - SowIdProperty_Changing -

		#region - SowIdProperty_Changed -

		/// <summary>
		/// Active while SowIdProperty_Changed sets the location, so LocalizationIdProperty_Changing
		/// skips the occupancy check for that automatic change.
		/// </summary>
		private static readonly State _changeRegisterNo = new State("ChangeRegisterNo");

		private void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingWeaning, BreedingWeaningView, Guid> e)
		{
			// Nothing is copied when the sow is cleared. e.EntityView.Sow is used without a null
			// test, so the new id must resolve to a sow.
			if (!e.CurrentValue.IsNullOrEmpty())
			{
				// The fields are written with SetValueWithoutEdit. The previous-event fields take
				// the sow's last event. WeaningNature becomes Weaning when that event is a
				// farrowing or its nature is partial weaning, and Adopted otherwise.
				WeaningSow sow = e.EntityView.Sow;

				// ToCull : Rebuté
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.ToCullProperty, sow.ToCull);

				// RegisterNo : N° Boucle
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.RegisterNoProperty, sow.RegisterNo);

				#region - Fixer la date de précédent événement -

				// Identifiant du dernier événement de la truie
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.LastEventIdProperty, sow.LastEventId);

				// Type de l'événement de la truie
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.LastEventKindProperty, sow.LastEventKind);

				// Date du dernier événement de la truie (non nullable)
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.LastEventDateProperty, sow.LastEventDate);

				// Nature du dernier événement de la truie
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.LastEventNatureProperty, sow.LastEventNature);

				// Date de précédent événement
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PreviousEventDateProperty, sow.LastEventDate);

				// Type de précédent événement
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PreviousEventKindProperty, sow.LastEventKind);

				// Nature de précédent événement
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PreviousEventNatureProperty, sow.LastEventNature);

				#endregion - Fixer la date de précédent événement -

				// Parity : Rang de portée
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.ParityProperty, sow.Parity);

				// WeaningNature : Nature de sevrage
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.WeaningNatureProperty, e.EntityView.LastEventKind == BreedingEventKind.Farrowing || sow.LastEventNature == BreedingEventNature.PartialWeaning ? BreedingEventNature.Weaning : BreedingEventNature.Adopted);

				// CoveringDate : Date de saillie
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.CoveringDateProperty, sow.CoveringDate);

				// AbortionDate : Date d'avortement
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.AbortionDateProperty, sow.AbortionDate);

				// FarrowingId : Identifiant de truie mise-bas
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.FarrowingIdProperty, sow.FarrowingId);

				// FarrowingDate : Date de mise-bas
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.FarrowingDateProperty, sow.FarrowingDate);

				// FarrowingBatchId : Identifiant de bande des repro
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.FarrowingBatchIdProperty, sow.FarrowingBatchId);

				// PartialWeaningDate : Date de sevrage partiel
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PartialWeaningDateProperty, sow.PartialWeaningDate);

				// PartialWeanedByNumber : Nombre de sevrés partiel
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PartialWeanedByNumberProperty, sow.PartialWeanedByNumber);

				// PartialWeanedOfNumber : Nombre de porcelets partiel
				e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PartialWeanedOfNumberProperty, sow.PartialWeanedOfNumber);

				// A standard weaning takes the sow's batch, litter counts and treatments, with
				// missing tattooing counts set to 0. In WeanedOnly mode the weaned count becomes
				// the row's Balance and the weight is recomputed from it.
				if (e.EntityView.WeaningNature == BreedingEventNature.Weaning)
				{
					// BatchId : Identifiant de bande des sevrés
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.BatchIdProperty, sow.BatchId);

					// LivebornNumber : Nombre de nés vivants
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.LivebornNumberProperty, sow.LivebornNumber);

					// StillbornNumber : Nombre de mort-né
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.StillbornNumberProperty, sow.StillbornNumber);

					// MummifiedNumber : Nombre de momifiés
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.MummifiedNumberProperty, sow.MummifiedNumber);

					// AdoptedNumber : Nombre d'adopté
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.AdoptedNumberProperty, sow.AdoptedNumber);

					// RemovedNumber : Nombre d'enlevé
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.RemovedNumberProperty, sow.RemovedNumber);

					// DeadNumber : Nombre de mort
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.DeadNumberProperty, sow.DeadNumber);

					// KeptNumber : Nombre de gardé
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.KeptNumberProperty, sow.KeptNumber);

					// TattooingNumber : Nombre de compléments de tatouages
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.TattooingNumberProperty, sow.TattooingNumber ?? 0);

					// FemalesTattooingNumber : Nombre de compléments de tatouages des femelles
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.FemalesTattooingNumberProperty, sow.FemalesTattooingNumber ?? 0);

					// MalesTattooingNumber : Nombre de compléments de tatouages des males
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.MalesTattooingNumberProperty, sow.MalesTattooingNumber ?? 0);

					// StillbornsTattooingNumber : Nombre de compléments de tatouages des mort-nés
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.StillbornsTattooingNumberProperty, sow.StillbornsTattooingNumber ?? 0);

					// Avec le parametre AdoptedRemovedDeadInputMode = Seulement sevres
					if (this.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.WeanedOnly)
					{
						// WeanedByNumber : Nombre de sevrés
						e.EntityView.SetValueWithoutEdit(BreedingWeaningView.WeanedByNumberProperty, e.EntityView.Balance);

						// WeanedTotalWeight : Poids de sevrés
						e.EntityView.WeanedTotalWeight = this.CalculateWeanedTotalWeight(e.EntityView.WeanedByNumber, e.EntityView.WeanedTotalWeight);
					}

					// Valeurs de mortalité des porcelets
					e.EntityView.PigletMortalityValues.Clear();
					// Mortality lines are cleared and refilled from the sow without moving the
					// list position.
					e.EntityView.PigletMortalityValues.AddRangeEntityWithoutMove(sow.PigletMortalityValues);

					// Type de remarque des porcelets
					if (sow.PigletRemarkValues != null)
					{
						// The sow's piglet remark set is reused with its sub-concept forced to
						// Event; without one, an empty Piglet/Event set is created. Either set is
						// completed with the Event previews when they load, then stored on the
						// row.
						sow.PigletRemarkValues.SubConceptKind = RemarkSubConceptKind.Event;
						BusinessResult<List<PreviewedRemarkValue>> brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Event);
						if (this.CheckBusinessResult(brRemarkValues))
						{
							//Ajout des valeurs de synthése à la collection.
							RemarkValuesView.CompleteRemarkValues(sow.PigletRemarkValues, brRemarkValues.Value);
						}

						// Remarque(s) de l'événement de sevrage
						e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PigletsRemarkValuesProperty, sow.PigletRemarkValues);
					}
					else
					{
						RemarkValues pigletRemarkValues = new RemarkValues()
						{
							ConceptKind = RemarkConceptKind.Piglet,
							SubConceptKind = RemarkSubConceptKind.Event
						};

						BusinessResult<List<PreviewedRemarkValue>> brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Event);
						if (this.CheckBusinessResult(brRemarkValues))
						{
							//Ajout des valeurs de synthése à la collection.
							RemarkValuesView.CompleteRemarkValues(pigletRemarkValues, brRemarkValues.Value);
						}

						// Remarque(s) de l'événement de sevrage
						e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PigletsRemarkValuesProperty, pigletRemarkValues);
					}

					// PigletsAge needs both dates; with either one missing it keeps its previous
					// value. For example, a weaning 21 days after farrowing gives 21.
					DateTime? weaningDate = e.EntityView.WeaningDate;
					if (weaningDate != null)
					{
						DateTime? farrowingDate = e.EntityView.FarrowingDate;
						if (farrowingDate != null)
						{
							// PigletsAge : Age des porcelets
							e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PigletsAgeProperty, ((DateTime) e.EntityView.WeaningDate).Subtract((DateTime) e.EntityView.FarrowingDate).Days);
						}
					}

					// PigletHealthTreatment : Soin de la portée
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.MaxPigletHealthTreatmentDateProperty, sow.MaxPigletHealthTreatmentDate);
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PigletHealthTreatmentsProperty, sow.PigletHealthTreatments);
				}
				else if (e.EntityView.WeaningNature == BreedingEventNature.Adopted)
				{
					// An adopted row gets a new AdoptiveWeaning piglet remark set, completed with
					// the Event previews. Remark lines that are not among the adoptive-weaning
					// previews are then made read-only, the same rule as in AfterLoad and
					// ShowListSows.
					RemarkValues weaningRemarkValues = new RemarkValues()
					{
						ConceptKind = RemarkConceptKind.Piglet,
						SubConceptKind = RemarkSubConceptKind.AdoptiveWeaning
					};

					var brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Event);
					if (this.CheckBusinessResult(brRemarkValues))
					{
						//Ajout des valeurs de synthése à la collection.
						RemarkValuesView.CompleteRemarkValues(weaningRemarkValues, brRemarkValues.Value);
					}

					// Remarque(s) de l'événement de sevrage
					e.EntityView.SetValueWithoutEdit(BreedingWeaningView.PigletsRemarkValuesProperty, weaningRemarkValues);

					brRemarkValues = this.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.AdoptiveWeaning);
					// [debt] 6295.On modifie la valeur de RightType.
					foreach (var pigletsRemarkValueView in e.EntityView.PigletsRemarkValues.PreviewedValues.Values)
					{
						if (!brRemarkValues.Value.Any(item => GuidHelper.IsEqual(item.RemarkId, pigletsRemarkValueView.RemarkId)))
						{
							pigletsRemarkValueView.PreviewedValueRightType = RightType.ReadOnly;
						}
					}
				}

				// Mise à jour des totaux
				this.CurrentItems.DataTotal.ClearTotals();
				// Sums are cleared and rebuilt after any sow change, because counts, weight and
				// batch values on the row may all have changed.
				this.CurrentItems.DataTotal.InitTotals(this.CurrentItems);

				// Lecture des groupe de la truie pour initialisation
				e.EntityView.SowsGroupIds.Clear();
				// Sow groups come from the defaults when any are set, otherwise from the sow. With
				// neither, the row keeps an empty list.
				if (this.InputDefaultValue.SowsGroupIds.Any())
				{
					foreach (Guid sowsGroupId in this.InputDefaultValue.SowsGroupIds)
					{
						e.EntityView.SowsGroupIds.Add(sowsGroupId);
					}
				}
				else if (e.EntityView.Sow.SowsGroupIds.Any())
				{
					foreach (Guid sowsGroupId in e.EntityView.Sow.SowsGroupIds)
					{
						e.EntityView.SowsGroupIds.Add(sowsGroupId);
					}
				}

				//Le changement de localization est automatique à l'issue de ce changement, il ne doit donc pas activer le SetFreeSowsLocalization
				this.States.Include(_changeRegisterNo);

				// Valider le lieu de la truie ou celui par défaut
				e.EntityView.LocalizationId = null;
				// The location is reset to null first, then set to the default location, or else
				// to the sow's location when its sub-stage type accepts a weaning.
				// _changeRegisterNo is active around these assignments, so they skip the occupancy
				// check.
				if (!InputDefaultValue.LocalizationId.IsNullOrEmpty())
				{
					e.EntityView.LocalizationId = this.InputDefaultValue.LocalizationId;
				}
				else if (!e.EntityView.Sow.LocalizationId.IsNullOrEmpty())
				{
					BusinessResult<Localization> brLocalization =
						this.InstanceFor(LocalizationDataProvider.Description).LoadLocalization(e.EntityView.Sow.LocalizationId.Value);
					// Si on trouve pas la localisation de la truie (supprimé par exemple) alors, on retournera null
					// Si on trouve bien la localization de la truie mais son type incorrect par exemple bande de sevrage
					// Alors la lecture retournera null.
					// Sinon on pourra valider la localization de la truie.
					if (this.CheckBusinessResult(brLocalization) &&
						LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Weaning, brLocalization.Value.SubStageType))
					{
						e.EntityView.LocalizationId = e.EntityView.Sow.LocalizationId;
					}
				}

				//On n'est plus dans le cas où l'on change le numéro
				this.States.Exclude(_changeRegisterNo);
			}
		}

		#endregion - SowIdProperty_Changed -

		#region - LocalizationIdProperty_Changing -

		/// <summary>
		/// Checks a proposed location before it is stored, unless the change comes from
		/// SowIdProperty_Changed. A null proposal is not checked, and only single-place locations
		/// are examined.
		/// </summary>
		private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, Guid?> e)
		{
			//On check la localization uniquement si cette dernière et différente de celle initialisé selon les valeur par défaut de l'utilisateur. Puisque dans ce cas on ce trouve dans le cas où le numero a changé et donc on doit aussi changer le lieu pour ça.
			if (!this.States.IsActive(_changeRegisterNo))
			{
				//Lorsque l'on essaie de valider une localisation on controle l'occupation du lieu.
				if (e.ProposedValue.HasValue)
				{
					// Every check collects into this result, which is merged into the change's
					// BusinessResult at the end.
					BusinessResult branewRetour = new BusinessResult();

					string message = string.Empty;
					bool setFreeSowsLocalization = false;
					BusinessResult<List<ProductionUnitBreeder>> brBreeders = new BusinessResult<List<ProductionUnitBreeder>>();

					BusinessResult<Localization> brLocalization =
						this.InstanceFor(LocalizationDataProvider.Description).
						LoadLocalization(e.ProposedValue.Value);
					branewRetour.Merge(brLocalization);

					// When the location cannot be loaded, no occupancy check runs and only the
					// load failure is returned.
					if (brLocalization != null && brLocalization.IsSuccess)
					{
						//Si on est sur une localisation unique
						if (brLocalization.Value.PlaceNumber == 1)
						{
							//Recherche des truies
							brBreeders = ServiceModel.ServiceProviderHelper<ILocalizationService>.Instance.
								GetLocalizationUniquePlace(e.ProposedValue.Value);
							branewRetour.Merge(brBreeders);
							// Grid and service occupants are compared only when the service call
							// for the single place succeeded.
							if (branewRetour.IsSuccess)
							{
								//Recherche d'une truie associée à cet entité
								List<BreedingWeaningView> lstLocalizationsUnique = this.CurrentItems.Where(item => !item.IsReadOnly && !item.LocalizationId.IsNullOrEmpty() && GuidHelper.IsEqual(item.LocalizationId, e.ProposedValue.Value) &&
									(item.IsAdding || item.IsAdded || item.IsModified || item.IsModifying)).ToList();

								// A grid row counts as an occupant only when it is writable, holds
								// this same location, and is being added or modified; unchanged
								// rows are ignored. The first such row supplies the register
								// number for the message.
								if (!lstLocalizationsUnique.IsNullOrEmpty())
								{
									message = lstLocalizationsUnique[0].Sow.RegisterNo;
								}

								// A service occupant is assumed when the service lists a sow other
								// than this row's, or more than one sow. Its first register number
								// is used only if no grid row already supplied one.
								if (brBreeders.IsSuccess && !brBreeders.Value.IsNullOrEmpty()
									&& (brBreeders.Value.Exists(item => !GuidHelper.IsEqual(item.Id, e.EntityView.SowId))
									|| brBreeders.Value.Count > 1))
								{
									// setFreeSowsLocalization is set only from the service's
									// occupant list. Grid occupants alone clear grid rows but
									// never free the location on the server.
									setFreeSowsLocalization = true;
									if (StringHelper.IsNullOrEmpty(message))
									{
										message = brBreeders.Value[0].RegisterNo;
									}
								}

								// Any occupant found triggers a confirmation. On OK, the matching
								// grid rows lose their location, and the location is freed on the
								// server when the service reported occupants. On cancel, a
								// LocalizationOccupied error is added to the result.
								if (!StringHelper.IsNullOrEmpty(message))
								{
									//Si on confirme l'utilisateur on libère les truies sur la grilles, puis on libère les autres.
									if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode(e.ProposedValue.Value), message)) == MessageBoxResult.OK)
									{
										//Si on a déja des truies on les libère.
										if (lstLocalizationsUnique != null && lstLocalizationsUnique.Any())
										{
											foreach (BreedingWeaningView item in lstLocalizationsUnique)
											{
												item.SetValueWithoutEdit(BreedingWeaningView.LocalizationIdProperty, null);
											}
										}

										if (setFreeSowsLocalization)
										{
											BusinessResult brSowSynthesisLocalizationToDel =
											ServiceModel.ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
											branewRetour.Merge(brSowSynthesisLocalizationToDel);

										}
									}
									else
									{
										//L'utilisateur décide d'annuler l'ajout -> Message d'informatin
										branewRetour.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", message);
									}
								}
							}
						}
					}

					// All outcomes, including the location load result, reach the caller through
					// e.BusinessResult.
					e.BusinessResult.Merge(branewRetour);
				} 

			}
		}

		private string LocalizationFullPathCode(Guid localizationId)
		{
			// Returns the location's full path code for the confirmation text, or null after
			// reporting a failed lookup.
			BusinessResult<string> result = this.InstanceFor(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
			this.CheckBusinessResult(result);
			if (!result.IsSuccess)
			{
				return null;
			}

			return result.Value;
		}

		#endregion - LocalizationIdProperty_Changing -

		#region - CheckSowAllreadyUsed -

		/// <summary>
		/// Contrôle que la truie actuelle n'est pas déjà saisie sur l'événement de sevrage
		/// </summary>
		/// <param name="currentView"></param>
		/// <param name="currentSowId"></param>
		/// <returns></returns>
		private BusinessResult CheckSowAllreadyUsed(BreedingWeaningView currentView, Guid currentSowId)
		{
			// A sow counts as duplicated only when another row, with a different Id, holds it and
			// is being added, added, modified or modifying; saved rows untouched in this session
			// are not compared. For example, row 1 adding sow S and row 2 switching to S gives the
			// BreederAllreadyUsed error for row 2.
			BusinessResult brdoublonBreeder = new BusinessResult();

			if (CurrentItems.Any(item => (item.IsAdding || item.IsAdded || item.IsModifying || item.IsModified)
				&& !GuidHelper.IsEqual(currentView.Id, item.Id)
				&& GuidHelper.IsEqual(currentSowId, item.SowId)))
			{
				brdoublonBreeder.AddError(BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Errors.BreederAllreadyUsed");
			}
			return brdoublonBreeder;
		}

		#endregion - CheckSowAllreadyUsed -

		#region - InitDataTotal -

		private void InitDataTotal()
		{
			// Registers the named sums read by the average and balance properties below. The names
			// must match the keys passed to GetTotal and the DependOn paths. TotalPigletsAgeSum
			// sums a TotalPigletsAge property given by name.
			this.CurrentItems.DataTotal.AddSum("AdoptedNumberSum", BreedingWeaningView.AdoptedNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("RemovedNumberSum", BreedingWeaningView.RemovedNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("DeadNumberSum", BreedingWeaningView.DeadNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("WeanedByNumberSum", BreedingWeaningView.WeanedByNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("WeanedOfNumberSum", BreedingWeaningView.WeanedOfNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("PartialWeanedByNumberSum", BreedingWeaningView.PartialWeanedByNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("LivebornNumberSum", BreedingWeaningView.LivebornNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("TattooingNumberSum", BreedingWeaningView.TattooingNumberProperty.Name);
			this.CurrentItems.DataTotal.AddSum("WeanedTotalWeightSum", BreedingWeaningView.WeanedTotalWeightProperty.Name);
			this.CurrentItems.DataTotal.AddSum("TotalPigletsAgeSum", "TotalPigletsAge");
		}

		#endregion - InitDataTotal -

		#region - TotalPigletsAgeAverage -

		/// <summary>
		///  Total d'âge des porcelets en moyenne
		/// </summary>
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		[DependOn("CurrentItems.DataTotal.TotalPigletsAgeSum")]
		public decimal PigletsAgeAverage
		{
			get
			{
				// Average piglet age is the summed TotalPigletsAge divided by the summed weaned
				// count; for example, 560 over 20 weaned gives 28. The result is 0 when there are
				// no sums or no weaned piglets.
				if (this.CurrentItems != null && this.CurrentItems.HasDataTotal)
				{
					if (this.CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault() > 0)
					{
						return this.CurrentItems.DataTotal.GetTotal("TotalPigletsAgeSum").GetValueOrDefault() / this.CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value;
					}
				}
				return 0;
			}
		}
		#endregion - TotalPigletsAgeAverage -

		#region - WeanedAverageWeightAverage -

		/// <summary>
		///  Poids moyen par porcelet sevré
		/// </summary>
		[DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		public decimal WeanedAverageWeightAverage
		{
			get
			{
				// Weight per weaned piglet is the total weight over the total weaned count; for
				// example, 140 over 20 gives 7. The result is 0 when nothing is weaned, which
				// avoids a division by zero.
				if (this.CurrentItems != null && this.CurrentItems.HasDataTotal)
				{
					if (this.CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault() > 0)
					{
						return (this.CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum").GetValueOrDefault() / this.CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value);
					}
				}
				return 0;
			}
		}
		#endregion - WeanedAverageWeightAverage -

		#region - WeanedTotalWeightAverage -

		/// <summary>
		///  Poids total moyen des sevrés par sevrage pesé
		/// </summary>
		[DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
		[DependOn("CurrentItems.Count")]
		public decimal WeanedTotalWeightAverage
		{
			get
			{
				// Mean total weight per weighed row: the weight sum is divided by the number of
				// rows with a non-null weight, not by all rows. For example, weights of 60 and 80
				// plus one empty weight give 140 / 2 = 70.
				if (this.CurrentItems != null && this.CurrentItems.Count > 0 && this.CurrentItems.HasDataTotal)
				{
					if (this.CurrentItems.Any(item => item.WeanedTotalWeight != null))
					{
						return this.CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum").GetValueOrDefault() /
						   this.CurrentItems.Where(item => item.WeanedTotalWeight != null).ToList().Count;
					}
				}
				return 0;
			}
		}
		#endregion - WeanedTotalWeightAverage -

		#region - Balance -

		/// <summary>
		///  Balance des porcelets : nés vivants, morts, adoptés, enlevés, sevrés et sevrés partiels
		/// </summary>
		[DependOn("CurrentItems.DataTotal.LivebornNumberSum")]
		[DependOn("CurrentItems.DataTotal.DeadNumberSum")]
		[DependOn("CurrentItems.DataTotal.AdoptedNumberSum")]
		[DependOn("CurrentItems.DataTotal.RemovedNumberSum")]
		[DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
		[DependOn("CurrentItems.DataTotal.PartialWeanedByNumberSum")]
		public int Balance
		{
			get
			{
				// Each sum is cast to int and passed to CalculateBalanceStandardWeaning. Without
				// sums, the balance is 0.
				if (this.CurrentItems != null && this.CurrentItems.HasDataTotal)
				{
					return BreedingWeaningRule.CalculateBalanceStandardWeaning((int)this.CurrentItems.DataTotal.GetTotal("LivebornNumberSum").GetValueOrDefault(),
						(int)this.CurrentItems.DataTotal.GetTotal("DeadNumberSum").GetValueOrDefault(),
						(int)this.CurrentItems.DataTotal.GetTotal("AdoptedNumberSum").GetValueOrDefault(),
						(int)this.CurrentItems.DataTotal.GetTotal("RemovedNumberSum").GetValueOrDefault(),
						(int)this.CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault(),
						(int)this.CurrentItems.DataTotal.GetTotal("PartialWeanedByNumberSum").GetValueOrDefault());
				}
				return 0;
			}
		}
		#endregion - Balance -

		#region - WeaningPigletMortality -

		#region - PigletMortalityValuesCommand -

		/// <summary>
		/// Propriété de commande PigletMortalityValues
		/// </summary>
		public static readonly ViewCommandProperty<InputBreedingWeaningModule> PigletMortalityValuesCommandProperty = new ViewCommandProperty<InputBreedingWeaningModule>("PigletMortalityValuesCommand", PigletMortalityValuesCommandProperty_Execute, new IExtendedInputGesture[] { new ExtendedKeyGesture(Key.F4) });

		/// <summary>
		/// Commande PigletMortalityValues
		/// </summary>
		public ViewCommand PigletMortalityValuesCommand
		{
			get { return this.GetValue(PigletMortalityValuesCommandProperty); }
		}

		private static void PigletMortalityValuesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingWeaningModule> e)
		{
			// Bound to F4. The mortality form opens only for a current row in a unit that records
			// dead piglets; otherwise the command does nothing.
			if (e.EntityView.CurrentItems.CurrentItem != null)
			{
				if (e.EntityView.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false))
				{
					PigletMortalityValuesParameter param = new PigletMortalityValuesParameter();
					param.Context = e.EntityView;
                    // Only lines with a Number are passed, taken from the updating entities so
                    // that unsaved edits are included. The form's save comes back through
                    // SavePigletMortalityValues.
                    param.PigletMortalityValues = e.EntityView.CurrentItems.CurrentItem.PigletMortalityValues.Select(item => item.UpdatingEntity).Where(item => item.Number.HasValue).ToList();

					// Gérer la sauvegarde de la fenêtre de gestion du reports de l'IHM
                    param.SaveHandler = e.EntityView.SavePigletMortalityValues;

                    param.HandlerEventKind = BreedingEventKind.Weaning;

					param.ProductionUnitId = e.EntityView.CurrentNavigationContext.ProductionUnitId.Value;
					// A missing liveborn count is sent as 0, while the adopted and removed counts
					// are passed as they are.
					param.LivebornNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.LivebornNumber.GetValueOrDefault(0);
					param.AdoptedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.AdoptedNumber;
					param.RemovedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.RemovedNumber;
					param.FarrowingDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.FarrowingDate;
					param.WeaningDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.WeaningDate;
					param.WeaningEventNature = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.WeaningNature;

					// Valeurs dépendant du type d'événement : sevré ou adoptif
					if (e.EntityView.CurrentItems.CurrentItem.WeaningNature == BreedingEventNature.Adopted)
					{
						// For an adopted row, the mortality date range runs from the previous
						// event to the weaning date and starts at the previous event date, or
						// today when there is none. The error text names that event, with
						// DateTime.MinValue passed as the last-event date.
						param.PigletMortalityValueDateInit = e.EntityView.CurrentItems.CurrentItem.PreviousEventDate.GetValueOrDefault(DateTime.Today);
						param.IntervalDateMin = e.EntityView.CurrentItems.CurrentItem.PreviousEventDate;
						param.IntervalDateMax = e.EntityView.CurrentItems.CurrentItem.WeaningDate;

						// En fonction du type de l'événement précédent
						// On construit le texte à afficher dans l'utre classe
						DateTime lastEventDate = DateTime.MinValue;
						string lastEventKindLabel =
							BreederRule.GetLastEventKindLabel(lastEventDate,
																e.EntityView.CurrentItems.CurrentItem.PreviousEventDate,
																e.EntityView.CurrentItems.CurrentItem.PreviousEventKind,
																e.EntityView.CurrentItems.CurrentItem.PreviousEventNature,
																null,
																null);

						param.IntervalDateErrorMessage = ApplicationResources.Instance.
							GetString("Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenAdoptedWeaningDateAndPreviousWeaningDate",
							lastEventKindLabel, param.IntervalDateMin);

						param.PreviousEventDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.PreviousEventDate;
						param.PreviousEventKind = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.PreviousEventKind;
						param.PreviousEventNature = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.PreviousEventNature;
					}
					else
					{
						// For a standard weaning, the range runs from farrowing to weaning and
						// starts at the farrowing date, or today when there is none. The partial
						// weaning date and count are passed along.
						param.PigletMortalityValueDateInit = e.EntityView.CurrentItems.CurrentItem.FarrowingDate.GetValueOrDefault(DateTime.Today);
						param.IntervalDateMin = e.EntityView.CurrentItems.CurrentItem.FarrowingDate;
						param.IntervalDateMax = e.EntityView.CurrentItems.CurrentItem.WeaningDate;
						param.IntervalDateErrorMessage = ApplicationResources.Instance.
							GetString("Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenFarrowingDateAndWeaningDate");

						param.PartialWeaningDate = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.PartialWeaningDate;
						param.PartialWeanedNumber = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.PartialWeanedByNumber;
					}

					// Affichage de la fenêtre
					InputPigletMortalityValuesFormProxy.Instance.ShowDialog(false, param);
				}
			}
		}

		#endregion - PigletMortalityValuesCommand -

		#region - SavePigletMortalityValues -

		private BusinessResult SavePigletMortalityValues(List<PigletMortalityValue> pigletMortalityValues)
		{
			BusinessResult ret = new BusinessResult();

            // Works on the current row's updating entity, so that row must still be current when
            // the form saves.
            BreedingWeaning breedingWeaning = this.CurrentItems.CurrentItem.UpdatingEntity;

			// [debt] 3041 : 
			//	Si l'on a renseignement la date de sevrage, la somme des valeurs ne correspondent pas au nombre de porcelet dans l'IHM. 
			//	On doit recaluler le nombre de morts.
			if (breedingWeaning.WeaningDate != null)
			{
				// With a weaning date set, DeadNumber is raised to the sum of the mortality
				// numbers when that sum is larger, and never lowered. For example, DeadNumber 2
				// with lines of 1 and 3 becomes 4, while DeadNumber 5 stays 5.
				int? numberTotal = pigletMortalityValues.Sum(item => item.Number);
				if (numberTotal != null)
				{
					if (breedingWeaning.DeadNumber < (int)numberTotal)
					{
						breedingWeaning.DeadNumber = (int)numberTotal;
					}
				}
			}

			if (ret.IsSuccess)
			{
                // The new lines replace the entity's list, and SetValues pushes the whole entity
                // back into the current row.
                breedingWeaning.PigletMortalityValues = pigletMortalityValues;
				this.CurrentItems.CurrentItem.SetValues(breedingWeaning, true);
			}

			return ret;
		}

		#endregion - SavePigletMortalityValues -

		#region - AddPigletMortalityNotifier -

		private void AddPigletMortality_Notified(object notifier, UINotifierAddedEventArgs<PigletMortality> e)
		{
			// A newly created mortality kind is written into the current mortality line of the
			// current row, which is put in edit mode first. With no row, no lines or no current
			// line, nothing happens.
			if (this.CurrentItems.CurrentItem != null)
			{
				if (!this.CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty())
				{
					if (this.CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem != null)
					{
						// Initialisation des valeurs par défauts
						this.CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.BeginEdit();
						this.CurrentItems.CurrentItem.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
					}
				}
			}
		}

		#endregion - AddPigletMortalityNotifier -

		#endregion - WeaningPigletMortality -

		#endregion - [4239] NH alimentation auto S- lorsque 2ème femelle sur page de sevrage EVOLUTIONS -

		#endregion - Evenements de l'UI -
	}
}
