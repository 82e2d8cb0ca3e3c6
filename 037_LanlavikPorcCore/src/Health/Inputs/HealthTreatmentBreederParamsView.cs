using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Data;


namespace Lanlavik.Porc.Core.Health.Inputs
{
	/// <summary>
	/// EntityView of HealthTreatmentBreederParams
	/// </summary>
	public class HealthTreatmentBreederParamsView : EntityViewBase<HealthTreatmentBreederParams>
	{
		/// <summary>
		/// CurrentNavigationContext
		/// </summary>
		public NavigationContext CurrentNavigationContext
		{
			get
			{
				return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
			}
		}
		/// <summary>
		/// Récupération du paramètre PreferenceIsInputHeatManaging (Saisie chaleur)
		/// </summary>
		public bool PreferenceInputHeatManaging
		{
			get
			{
				return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value).IsInputHeatManaging;
			}
		}

		/// <summary>
		/// Récupération du paramètre PreferenceIsInputHeatManaging (Saisie chaleur), en inverse
		/// </summary>
		public bool PreferenceInputHeatManagingInverted
		{
			get
			{
				return ! PreferenceInputHeatManaging;
			}
		}

		/// <summary>
		/// Récupération du paramétrage Lot
		/// </summary>
		public bool PreferenceBatch
		{
			get
			{
				return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NotUsed;
			}
		}

		/// <summary>
		/// Récupération du paramètre PreferenceIsInputLocalization (Saisie localisations)
		/// </summary>
		public bool PreferenceInputLocalization
		{
			get
			{
				return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value).IsInputLocalization;
			}
		}

		/// <summary>
		/// Récupération du paramètre PreferenceIsInputSowGroup (Saisie groupes truie)
		/// </summary>
		public bool PreferenceInputSowGroup
		{
			get
			{
				return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value).IsInputSowGroup;
			}
		}

		/// <summary>
		/// Libellé sur la dernière sévénement applicable pour le filtre
		/// </summary>
		[DependOn("TreatmentDate")]
		public string FilterTitle
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.FilterTitle", TreatmentDate.GetValueOrDefault());
			}
		}
		
		/// <summary>
		/// Vrai si on a choisi un dernier évènement
		/// </summary>
		[DependOn("LastEventKind")]
		public bool IsLastEvent
		{
			get
			{
				return LastEventKind!= BreedingEventKind.None;
			}
		}

		/// <summary>
		/// Vrai si on a choisi un opérateur de recherche sur la parité
		/// </summary>
		[DependOn("OperatorParity")]
		public bool IsCompareOperatorParity
		{
			get
			{
				return OperatorParity.HasValue;
			}
		}

		/// <summary>
		/// Vrai si on a choisi un opérateur de recherche sur la parité entre une borne min et une borne max
		/// </summary>
		[DependOn("OperatorParity")]
		public bool IsCompareOperatorParityBetween
		{
			get
			{
				return OperatorParity == CompareOperator.Between;
			}
		}

		/// <summary>
		/// Vrai si on a choisi un opérateur de recherche sur le groupe
		/// </summary>
		[DependOn("OperatorGroup")]
		public bool IsCompareOperatorGroup
		{
			get
			{
				return OperatorGroup.HasValue;
			}
		}

		static HealthTreatmentBreederParamsView()
		{
			LastEventDaysProperty.MaxLength = 3;
			LastEventDaysProperty.FilterChar = "-";
			LastEventDaysProperty.FilterCharMode = FilterCharMode.Exclude;
			LastEventDaysProperty.MinValue = 0;
			POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(ParityMaxProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

			LookupOperatorModule.LookupEvents[OperatorParityProperty].Initialize += OperatorParityLookup_Initialize;
			LookupOperatorModule.LookupEvents[OperatorGroupProperty].Initialize += OperatorGroupLookup_Initialize;
			LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;
			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += GroupLookup_Initialize;

			SinceEventProperty.Changed += SinceEventProperty_Changed;
			FromToEventProperty.Changed += FromToEventProperty_Changed;
			OperatorParityProperty.Changed += OperatorParityProperty_Changed;
			OperatorGroupProperty.Changed += OperatorGroupProperty_Changed;
			HealthTreatmentBreederParamsViewInstance.Validating += HealthTreatmentBreederParamsViewInstance_Validating;

			LastEventIdProperty.Changed += LastEventIdProperty_Changed;
			IncludeGiltsProperty.Changed += IncludeGiltsProperty_Changed;
			IncludeCycledGiltsProperty.Changed += IncludeCycledGiltsProperty_Changed;
			IncludeNotCycledGiltsProperty.Changed += IncludeNotCycledGiltsProperty_Changed;
			IncludeSowsProperty.Changing += IncludeSowsProperty_Changing;
			IncludeGiltsProperty.Changing += IncludeGiltsProperty_Changing;
			IncludeCycledGiltsProperty.Changing += IncludeCycledGiltsProperty_Changing;
			IncludeNotCycledGiltsProperty.Changing += IncludeNotCycledGiltsProperty_Changing;
		}
		
		private static void OperatorParityLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
		{
			e.Params.Values = new List<CompareOperator> {
				CompareOperator.EqualTo,
				CompareOperator.NotEqualTo,
				CompareOperator.Between,
				CompareOperator.LessThan,
				CompareOperator.LessThanEqualTo,
				CompareOperator.GreaterThan,
				CompareOperator.GreaterThanEqualTo
			};
		}
		
		private static void OperatorGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
		{
			e.Params.Values = new List<CompareOperator> {
				CompareOperator.EqualTo,
				CompareOperator.NotEqualTo
			};
		}
		
		/// <summary>
		/// Définit les paramètres de recherche de l'entité Lot
		/// </summary>
		private static void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
		{
			var view = sender as HealthTreatmentBreederParamsView;
			if (view == null)
			{
				return;
			}
			e.Params.Used = true;
			e.Params.Sort = true;
			e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.Value;
			e.Params.ShowCoveredSow = false;
			e.Params.ShowFarrowingSow = false;
			e.Params.ShowWeanedSow = false;
		}

		/// <summary>
		/// Définit les paramètres de recherche de l'entité Localisation
		/// </summary>
		private static void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			var view = sender as HealthTreatmentBreederParamsView;
			if (view == null)
			{
				return;
			}
			e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.Value;
			e.Params.SubStageTypes = new List<SubStageType>{SubStageType.Breeding};
			e.Params.SelectedIds = view.UpdatingEntity.LocalizationIds;
		}

		/// <summary>
		/// Définit les paramètres de recherche de l'entité Groupe Truie
		/// </summary>
		private static void GroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			var view = sender as HealthTreatmentBreederParamsView;
			if (view == null)
			{
				return;
			}
			e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.Value;
		}

		private static void IncludeNotCycledGiltsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.CancelValue = e.ProposedValue != true && e.EntityView.IncludeSows != true && e.EntityView.IncludeCycledGilts != true;
		}

		private static void IncludeCycledGiltsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.CancelValue = e.ProposedValue != true && e.EntityView.IncludeSows != true && e.EntityView.IncludeNotCycledGilts != true;
		}

		private static void IncludeGiltsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.CancelValue = e.ProposedValue != true && e.EntityView.IncludeSows != true;
		}

		private static void IncludeSowsProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.CancelValue = e.ProposedValue != true && e.EntityView.IncludeGilts != true;
		}

		private static void IncludeGiltsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.EntityView.IncludeNotCycledGilts = e.CurrentValue;
			e.EntityView.IncludeCycledGilts = e.CurrentValue;
		}

		private static void IncludeCycledGiltsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.EntityView.IncludeGilts = e.EntityView.IncludeNotCycledGilts == true || e.CurrentValue == true;
		}

		private static void IncludeNotCycledGiltsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> e)
		{
			e.EntityView.IncludeGilts = e.CurrentValue == true || e.EntityView.IncludeCycledGilts == true;
		}
	
		private static void LastEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?> e)
		{
			var breedingEventKindNature = e.EntityView.Module.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNature(e.CurrentValue);
			if (breedingEventKindNature == null)
			{
				e.EntityView.LastEventKind = BreedingEventKind.None;
				e.EntityView.LastEventNature = BreedingEventNature.None;
			}
			else
			{
				e.EntityView.LastEventKind = breedingEventKindNature.Kind;
				e.EntityView.LastEventNature = breedingEventKindNature.Nature;
			}
			if (e.EntityView.LastEventKind == BreedingEventKind.None)
			{
				e.EntityView.LastEventMin = null;
				e.EntityView.LastEventMax = null;
				e.EntityView.LastEventDays = null;
				e.EntityView.SinceEvent = false;
				e.EntityView.FromToEvent = false;
			}	
		}
		
		private static void SinceEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool> e)
		{
			if (e.CurrentValue)
			{
				e.EntityView.FromToEvent = false;
			}
			else
			{
				e.EntityView.LastEventDays = null;
			}
		}
		
		private static void FromToEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool> e)
		{
			if (e.CurrentValue)
			{
				e.EntityView.SinceEvent = false;
			}
			else
			{
				e.EntityView.LastEventMin = null;
				e.EntityView.LastEventMax = null;
			}
		}
		
		/// <summary>
		/// Méthode de gestion du changement d'opérateur de recherche sur la parité
		/// </summary>
		private static void OperatorParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?> e)
		{
			// Si l'opérateur de recherche sur la parité change, il faut réinitialiser le maximum
			e.EntityView.ParityMax = null;
			// Si on a aucun opérateur de recherche sur la parité, il faut nettoyer le min
			if (!e.CurrentValue.HasValue)
			{
				e.EntityView.Parity = null;
			}
		}
		
		/// <summary>
		/// Méthode de gestion du changement d'opérateur de recherche sur le groupe
		/// </summary>
		private static void OperatorGroupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?> e)
		{
			// Si on a aucun opérateur de recherche sur le groupe, il faut nettoyer les groupes truie sélectionnés
			if (!e.CurrentValue.HasValue)
			{
				e.EntityView.SowsGroupIds.Clear();
			}
		}

		private static void HealthTreatmentBreederParamsViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView> e)
		{
			BusinessResult businessResult = new BusinessResult();

			// Choix du type de truie obligatoire si on est sur le menu Truie d'élevage
			if (e.EntityView.IsForBreederHealthTreatment == true
				&& e.EntityView.IncludeGilts != true
				&& e.EntityView.IncludeNotCycledGilts != true
				&& e.EntityView.IncludeCycledGilts != true
				&& e.EntityView.IncludeSows != true
				)
            {
                businessResult.AddError(() => e.EntityView.IncludeSows, BusinessErrorKindsCore.FemaleKindNotDefined, "Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.FemaleKindNotDefined");
            }

			// Validation des dates de borne
			if (e.EntityView.LastEventMax != null && DateHelper.IsGreaterThan(e.EntityView.LastEventMin, e.EntityView.LastEventMax, DateComparisonType.Day))
			{
				businessResult.AddError(() => e.EntityView.LastEventMax, BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.EndDateStartDateInvalid");
			}

			// Dans le cas d'une recherche sur parité avec opérateur, la valeur d'entrée est obligatoire
			if (e.EntityView.OperatorParity != null && e.EntityView.Parity == null)
			{
				businessResult.AddError(() => e.EntityView.Parity, BusinessErrorKindsCore.ParityEmpty, "Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.ParityEmpty");
			}

			// Dans le cas d'une recherche sur parité "Entre", la valeur min et max sont obligatoires
			if (e.EntityView.OperatorParity == CompareOperator.Between)
			{
				if (e.EntityView.ParityMax == null)
				{
					businessResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityEmpty, "Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.ParityEmpty");
				}
				if (e.EntityView.Parity > e.EntityView.ParityMax)
				{
					businessResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityInvalid, "Core.Health.Inputs.LookupHealthTreatmentPreloadedSow.ParityInvalid");
				}
			}

			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// TreatmentDate
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?> TreatmentDateProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?>("TreatmentDate");

		/// <summary>
		/// IsForBreederHealthTreatment
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> IsForBreederHealthTreatmentProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("IsForBreederHealthTreatment");

		/// <summary>
		/// IncludeSows
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> IncludeSowsProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("IncludeSows");

		/// <summary>
		/// IncludeGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> IncludeGiltsProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("IncludeGilts");

		/// <summary>
		/// IncludeNotCycledGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> IncludeNotCycledGiltsProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("IncludeNotCycledGilts");

		/// <summary>
		/// IncludeCycledGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> IncludeCycledGiltsProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("IncludeCycledGilts");

		/// <summary>
		/// ExcludeSowsToCull
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?> ExcludeSowsToCullProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, bool?>("ExcludeSowsToCull");

		/// <summary>
		/// LastEventKind
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, BreedingEventKind>("LastEventKind");

		/// <summary>
		/// LastEventNature
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, BreedingEventNature>("LastEventNature");

		/// <summary>
		/// LastEventMin
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?> LastEventMinProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?>("LastEventMin");

		/// <summary>
		/// LastEventMax
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?> LastEventMaxProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, DateTime?>("LastEventMax");

		/// <summary>
		/// LastEventDays
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?> LastEventDaysProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?>("LastEventDays");

		/// <summary>
		/// OperatorParity
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?> OperatorParityProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?>("OperatorParity");

		/// <summary>
		/// Parity
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?> ParityProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?>("Parity");

		/// <summary>
		/// ParityMax
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?> ParityMaxProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, int?>("ParityMax");

		/// <summary>
		/// BatchId
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid?> BatchIdProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid?>("BatchId");

		/// <summary>
		/// OperatorGroup
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?> OperatorGroupProperty = new EntityValueProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, CompareOperator?>("OperatorGroup");

		/// <summary>
		/// SowsGroupIds
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid>("SowsGroupIds");

		/// <summary>
		/// LocalizationIds
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView, Guid>("LocalizationIds");
		
		/// <summary>
		/// The view instance description.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView> HealthTreatmentBreederParamsViewInstance = new EntityInstanceProperty<HealthTreatmentBreederParams, HealthTreatmentBreederParamsView>();

		/// <summary>
		/// Backing property for the LastEventId property.
		/// </summary>
		public static readonly ViewValueProperty<HealthTreatmentBreederParamsView, int?> LastEventIdProperty = new ViewValueProperty<HealthTreatmentBreederParamsView, int?>("LastEventId", ViewPropertyOptions.NotifyValueChange);
		
		/// <summary>
		/// Gets or sets the LastEventId value.
		/// </summary>
		public int? LastEventId {
			get { return GetValue(LastEventIdProperty); }
			set { SetValue(LastEventIdProperty, value); }
		}

		/// <summary>
		/// Backing property for the SinceEvent property.
		/// </summary>
		public static readonly ViewValueProperty<HealthTreatmentBreederParamsView, bool> SinceEventProperty = new ViewValueProperty<HealthTreatmentBreederParamsView, bool>("SinceEvent", ViewPropertyOptions.NotifyValueChange);
		
		/// <summary>
		/// Gets or sets the SinceEvent value.
		/// </summary>
		public bool SinceEvent {
			get { return GetValue(SinceEventProperty); }
			set { SetValue(SinceEventProperty, value); }
		}

		/// <summary>
		/// Backing property for the FromToEvent property.
		/// </summary>
		public static readonly ViewValueProperty<HealthTreatmentBreederParamsView, bool> FromToEventProperty = new ViewValueProperty<HealthTreatmentBreederParamsView, bool>("FromToEvent", ViewPropertyOptions.NotifyValueChange);
		
		/// <summary>
		/// Gets or sets the FromToEvent value.
		/// </summary>
		public bool FromToEvent {
			get { return GetValue(FromToEventProperty); }
			set { SetValue(FromToEventProperty, value); }
		}

		/// <summary>
		/// TreatmentDate
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? TreatmentDate {
			get { return GetValue(TreatmentDateProperty); }
			set { SetValue(TreatmentDateProperty, value); }
		}

		/// <summary>
		/// IsForBreederHealthTreatment
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsForBreederHealthTreatment {
			get { return GetValue(IsForBreederHealthTreatmentProperty); }
			set { SetValue(IsForBreederHealthTreatmentProperty, value); }
		}

		/// <summary>
		/// IncludeSows
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IncludeSows {
			get { return GetValue(IncludeSowsProperty); }
			set { SetValue(IncludeSowsProperty, value); }
		}

		/// <summary>
		/// IncludeGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IncludeGilts {
			get { return GetValue(IncludeGiltsProperty); }
			set { SetValue(IncludeGiltsProperty, value); }
		}

		/// <summary>
		/// IncludeNotCycledGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IncludeNotCycledGilts {
			get { return GetValue(IncludeNotCycledGiltsProperty); }
			set { SetValue(IncludeNotCycledGiltsProperty, value); }
		}

		/// <summary>
		/// IncludeCycledGilts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IncludeCycledGilts {
			get { return GetValue(IncludeCycledGiltsProperty); }
			set { SetValue(IncludeCycledGiltsProperty, value); }
		}

		/// <summary>
		/// ExcludeSowsToCull
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ExcludeSowsToCull {
			get { return GetValue(ExcludeSowsToCullProperty); }
			set { SetValue(ExcludeSowsToCullProperty, value); }
		}

		/// <summary>
		/// LastEventKind
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventKind LastEventKind {
			get { return GetValue(LastEventKindProperty); }
			set { SetValue(LastEventKindProperty, value); }
		}

		/// <summary>
		/// LastEventNature
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventNature LastEventNature {
			get { return GetValue(LastEventNatureProperty); }
			set { SetValue(LastEventNatureProperty, value); }
		}

		/// <summary>
		/// LastEventMin
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastEventMin {
			get { return GetValue(LastEventMinProperty); }
			set { SetValue(LastEventMinProperty, value); }
		}

		/// <summary>
		/// LastEventMax
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastEventMax {
			get { return GetValue(LastEventMaxProperty); }
			set { SetValue(LastEventMaxProperty, value); }
		}

		/// <summary>
		/// LastEventDays
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LastEventDays {
			get { return GetValue(LastEventDaysProperty); }
			set { SetValue(LastEventDaysProperty, value); }
		}

		/// <summary>
		/// OperatorParity
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public CompareOperator? OperatorParity {
			get { return GetValue(OperatorParityProperty); }
			set { SetValue(OperatorParityProperty, value); }
		}

		/// <summary>
		/// Parity
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity {
			get { return GetValue(ParityProperty); }
			set { SetValue(ParityProperty, value); }
		}

		/// <summary>
		/// ParityMax
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? ParityMax {
			get { return GetValue(ParityMaxProperty); }
			set { SetValue(ParityMaxProperty, value); }
		}

		/// <summary>
		/// BatchId
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? BatchId {
			get { return GetValue(BatchIdProperty); }
			set { SetValue(BatchIdProperty, value); }
		}

		/// <summary>
		/// OperatorGroup
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public CompareOperator? OperatorGroup {
			get { return GetValue(OperatorGroupProperty); }
			set { SetValue(OperatorGroupProperty, value); }
		}

		/// <summary>
		/// SowsGroupIds
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> SowsGroupIds {
			get { return GetValue(SowsGroupIdsProperty); }
			set { SetValue(SowsGroupIdsProperty, value); }
		}

		/// <summary>
		/// LocalizationIds
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> LocalizationIds {
			get { return GetValue(LocalizationIdsProperty); }
			set { SetValue(LocalizationIdsProperty, value); }
		}
	}
}
