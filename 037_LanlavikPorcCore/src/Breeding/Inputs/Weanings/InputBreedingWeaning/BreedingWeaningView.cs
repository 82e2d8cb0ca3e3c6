#region Usings

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using System.Windows.Input;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Localizations;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

#endregion Usings

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning
{
	public class BreedingWeaningView : EntityViewBase<BreedingWeaning>
	{
		
		#region Property Declarations

		public ViewCommand TattooingCommand
		{
			get
			{
				return this.GetValue<ViewCommand>(BreedingWeaningView.TattooingCommandProperty);
			}
		}

		public static readonly ViewBase<BreedingWeaning>.ViewCommandProperty<BreedingWeaningView> TattooingCommandProperty = new ViewBase<BreedingWeaning>.ViewCommandProperty<BreedingWeaningView>("TattooingCommand", BreedingWeaningView.TattooingCommandProperty_Execute, BreedingWeaningView.TattooingCommandProperty_CanExecute,
				new IExtendedInputGesture[] { new ExtendedKeyGesture(Key.F4)});

		private static void TattooingCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<BreedingWeaningView> e)
		{
			e.CanExecute = !e.EntityView.IsReadOnly;
		}

		private static void TattooingCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<BreedingWeaningView> e)
		{
			if (!e.EntityView.FarrowingId.IsNullOrEmpty() && e.EntityView.LivebornNumber > 0)               
			{
				Lanlavik.Wait.ShowWaitStatus();
				//Fermeture du formulaire de saisie tatouages en écriture dans le cas où il est déjà ouvert avec une autre mise-bas
				if (UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.HasInstance())
				{
					var form = UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.GetInstance() as InputTattooingFarrowingForm;
					if (form != null && UIManager.Instance.IsShowing(form))
					{
						form.Close();
					}
				}

				UIFormProxy<InputTattooingFarrowingFormProxy>.Instance.ShowDialog(
                    false,
					new InputTattooingFarrowingFormParameter { BreedingEventId = e.EntityView.FarrowingId.Value,
                                                               ObjectProvider = e.EntityView.Module });

                var tattooingFarrowingResult = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingFarrowing(UserContext.Current.Specification.Id,
                                                                                                              e.EntityView.CurrentNavigationContext.FarmId.GetValueOrDefault(),
                                                                                                              e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                                                                                                              e.EntityView.FarrowingId.Value);			
                if (tattooingFarrowingResult.IsSuccess && tattooingFarrowingResult.Value != null)
                {
                    e.EntityView.SetValueWithoutEdit(TattooingNumberProperty, tattooingFarrowingResult.Value.FemalesTattooings.Count + tattooingFarrowingResult.Value.MalesTattooings.Count);
                    e.EntityView.SetValueWithoutEdit(FemalesTattooingNumberProperty, tattooingFarrowingResult.Value.FemalesTattooings.Where(item => !item.IsStillborn).Count());
                    e.EntityView.SetValueWithoutEdit(MalesTattooingNumberProperty, tattooingFarrowingResult.Value.MalesTattooings.Where(item => !item.IsStillborn).Count());                
                    e.EntityView.SetValueWithoutEdit(StillbornsTattooingNumberProperty, tattooingFarrowingResult.Value.FemalesTattooings.Where(item => item.IsStillborn).Count() + tattooingFarrowingResult.Value.MalesTattooings.Where(item => item.IsStillborn).Count());
                }


				if (e.EntityView.Module is InputBreedingWeaningModule)
                {
					(e.EntityView.Module as InputBreedingWeaningModule).CurrentItems.DataTotal.ClearTotals();
					(e.EntityView.Module as InputBreedingWeaningModule).CurrentItems.DataTotal.InitTotals((e.EntityView.Module as InputBreedingWeaningModule).CurrentItems);
                }
			}
		}

		public NavigationContext CurrentNavigationContext
		{
			get { return this.Module == null ? new NavigationContext() : this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}

		#endregion Init Commands

		#region Constructors

		public BreedingWeaningView()
		{
			UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[OperatorIdProperty].Initialize += LookupThird_Initialize;
			UILookupModuleBase<LookupBatchBreedingEventModule, Batch, EntityViewBase<Batch>, Guid, BatchBreedingEventParams, EntityViewBase<BatchBreedingEventParams>>.LookupEvents[BatchIdProperty].Initialize += LookupBatch_Initialize;
			UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[LocalizationIdProperty].Initialize += InputLocalizationLookup_Initialize;	
			PigletMortalityValueView.DateProperty.Changing += this.PigletMortalityDateProperty_Changing;
			PigletMortalityValueView.PigletMortalityValueViewInstance.Initialized += this.PigletMortalityValueViewInstance_Initialized;
			PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += this.PigletMortalityValueViewInstance_Validating;
			RemarkValuesView.ValuesProperty.PreviewFilter += ValuesProperty_PreviewFilter;
		}

		#endregion Constructors

		#region Event Handlers

		static BreedingWeaningView()
		{
			BreedingWeaningViewInstance.Validating += BreedingWeaningViewInstance_Validating;
			BreedingWeaningViewInstance.SetDefaultValues += BreedingWeaningViewInstance_SetDefaultValues;
			BreedingWeaningViewInstance.Initialized += BreedingWeaningViewInstance_Initialized;

			WeaningDateProperty.Changing += WeaningDateProperty_Changing;
			WeaningDateProperty.Changed += WeaningDateProperty_Changed;
			PigletsAgeProperty.Changing += PigletsAgeProperty_Changing;
			AdoptedNumberProperty.Changing += AdoptedNumberProperty_Changing;
			RemovedNumberProperty.Changing += RemovedNumberProperty_Changing;
			DeadNumberProperty.Changing += DeadNumberProperty_Changing;
			WeanedByNumberProperty.Changing += WeanedByNumberProperty_Changing;
			FarrowingDateProperty.Changed += FarrowingDateProperty_Changed;

			AdoptedNumberProperty.IsNullable = false;
			RemovedNumberProperty.IsNullable = false;
			DeadNumberProperty.IsNullable = false;
			WeanedByNumberProperty.IsNullable = false;

			SowIdProperty.SetInputProperty(POPropertyType.RegisterNo);
			BatchIdProperty.SetInputProperty(POPropertyType.BatchNumber);
			AdoptedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			RemovedNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			DeadNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			WeanedByNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			WeanedOfNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			PigletsAgeProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			WeanedTotalWeightProperty.MinValue = 0;
			WeanedTotalWeightProperty.MaxValue = 1000;
			WeanedTotalWeightProperty.FixedInteger = true;
			WeanedTotalWeightProperty.FixedDecimal = true;
			WeanedTotalWeightProperty.FormatText = "##0.00";
			WeanedTotalWeightProperty.InputFormatText = "##0.00";
			WeanedTotalWeightProperty.FilterChar = "-";
			WeanedTotalWeightProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Deny;
		}

		private static void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingWeaning, BreedingWeaningView, DateTime?> e)
        {
            if(!e.EntityView.PigletMortalityValues.IsNullOrEmpty())
            {
                foreach(PigletMortalityValueView x in e.EntityView.PigletMortalityValues)
                {
                    x.PigletMortalityValueDateInit = e.EntityView.FarrowingDate.HasValue ? e.EntityView.FarrowingDate.Value : DateTime.Today;
                }
            }
        }

        private static void BreedingWeaningViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingWeaning, BreedingWeaningView> e)
        {
            if (!e.EntityView.PigletMortalityValues.HasDataTotal)
            {
                e.EntityView.PigletMortalityValues.DataTotal.AddSum("TotalPigletMortalityValuesNumber", PigletMortalityValueView.NumberProperty.Name);
                e.EntityView.PigletMortalityValues.DataTotal.InitTotals(e.EntityView.PigletMortalityValues);
            }
        }

		private void ValuesProperty_PreviewFilter(object sender, PreviewFilterEventArgs<RemarkValueView> e)
		{
			e.Accept = (e.EntityView.PreviewedValueRightType == Lanlavik.Rights.RightType.ReadWrite);
		}

		private void LookupThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Salesman);
			e.Params.ThirdTypes.Add(ThirdType.Operator);
			e.Params.OnlyVisible = true;
		}

		private void LookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
		{
			e.Params.Id = this.Id;
			e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
			e.Params.Kind = BreedingEventKind.Weaning;
			e.Params.BatchId = this.BatchId;
			e.Params.CoveringDate = this.CoveringDate;
			e.Params.FarrowingDate = this.FarrowingDate;
			e.Params.WeaningDate = this.WeaningDate;
			e.Params.PreviousBatchId = this.FarrowingBatchId;
		}
		private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
			e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Standard };
		}

		private static void BreedingWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingWeaning, BreedingWeaningView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.KeptNumber = 0;
			e.NewEntity.WeanedOfNumber = 0;
		}

		public override bool IsReadOnly
		{
			get
			{
				bool readOnly = base.IsReadOnly;
				if (!readOnly && this.Module != null)
				{
					if (this.Module.States.IsActive(InputBreedingWeaningModule.PreLoadState) || this.IsAdding || this.IsAdded || this.IsModifying || this.IsModified)
					{
						readOnly = false;
					}
					else
					{
						if (this.Sow != null)
						{
							// Surcharge de la lecture du master
							return this.Sow.OutputDate != null || !Sow.LastEventId.IsEqual(Id);
						}
						else
						{
							return false;
						}
					}
				}
				return readOnly;
			}
			set
			{
				base.IsReadOnly = value;
			}
		}

		[DependOn("IsAdding")]
		[DependOn("IsAdded")]
		public Lanlavik.Rights.RightType SowRightType
		{
			get
			{
				return !IsAdding && !IsAdded ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.ReadWrite;
			}
		}

		[DependOn("WeaningDate")]
		[DependOn("IsReadOnly")]
		public Lanlavik.Rights.RightType BatchRightType
		{
			get
			{
				return this.IsReadOnly || ! WeaningDate.HasValue ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.ReadWrite;
			}
		}

		[DependOn("WeaningNature")]
		[DependOn("IsReadOnly")]
		public Lanlavik.Rights.RightType PigletsAgeRightType
		{
			get
			{
				return this.IsReadOnly || WeaningNature != BreedingEventNature.Adoptive ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.ReadWrite;
			}
		}

		public Lanlavik.Rights.RightType TattooingRightType
		{
			get
			{
				return Lanlavik.Windows.Rights.RightTypeHelper.GetMoreRestritive(Lanlavik.Windows.Rights.FunctionManager.Instance.GetFunction("Ribbon_Re_Genetic_InputTattooingFarrowing").RightType,
					Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(WeaningNature != BreedingEventNature.Adoptive && PreferenceInputProductionUnit.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Fostering)));
			}
		}

		[DependOn("SowId")]
		public WeaningSow Sow
		{
			get
			{
				return SowId.IsNullOrEmpty() ? null :
					Module.InstanceFor<WeaningSowDataProvider>(WeaningSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, SowId);
			}
		}

        private DateTime? _weaningDateInitFake = null;
		public DateTime? WeaningDateInitFake 
        {
            get 
            {
                return _weaningDateInitFake.HasValue ? _weaningDateInitFake : WeaningDateInit; 
            }
            set
            {
                _weaningDateInitFake = value; 
            }
        }
		[DependOn("SowId")]
		public DateTime? WeaningDateInit
		{
			get
			{
				if (Sow != null)
				{
					if (BatchesManagement == BatchesManagementMode.IndividualBatches && this.WeaningNature == BreedingEventNature.Standard)                    
					{
						if (this.FarrowingBatchId.HasValue)
						{
							BusinessResult<Batch> farrowingsBatch = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, FarrowingBatchId.Value);

							if (farrowingsBatch.IsSuccess && farrowingsBatch.Value != null && this.WeaningNature == BreedingEventNature.Standard &&
								this.FarrowingDate != null && FarrowingDate.Value.CompareTo(farrowingsBatch.Value.EventDate) <= 0)
							{
								return farrowingsBatch.Value.EventDate;
							}
							return null;
						}
					}

                    // CDX DGI-21.1.0 - WEANING DATE AVERAGE AGE
					if (this.WeaningNature == BreedingEventNature.Standard && this.FarrowingDate.HasValue)
					{
						return this.FarrowingDate.Value.AddDays(PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
					}
				}
				return null;
            }
		}

		[DependOn("SowId")]
		public string LastEvent
		{
			get
			{
				if (Sow == null)
				{
					return string.Empty;
				}
				else
				{
					return SowRule.GetLastEventLabel(
						  Sow.EntryParity,
						  true,
						  Sow.EntryDate,
						  Sow.LastEventLastParityKind,
						  Sow.LastEventLastParityNature,
						  Sow.LastEventLastParityDate,
						  Sow.LastEventLastParityParity,
						  Sow.OutputDate);
				}
			}
		}

		[DependOn("FarrowingDate")]
		[DependOn("WeaningDate")]
		[DependOn("WeanedByNumber")]
		public int? TotalPigletsAge
		{
			get
			{
				if (!FarrowingDate.HasValue || !WeaningDate.HasValue || !WeanedByNumber.HasValue) return null;
				var d = WeaningDate.Value.Subtract(FarrowingDate.Value).Days;
				return d * WeanedByNumber.Value;
			}
		}

		[DependOn("LivebornNumber")]
		[DependOn("DeadNumber")]
		[DependOn("AdoptedNumber")]
		[DependOn("RemovedNumber")]
        [DependOn("WeanedByNumber")]
        [DependOn("PartialWeanedByNumber")]
		public int Balance
		{
            get 
            {
                if(WeaningNature == BreedingEventNature.Adoptive)
                {
                    return BreedingWeaningRule.CalculateBalanceAdoptiveWeaning(
                        DeadNumber.GetValueOrDefault(0), 
                        AdoptedNumber.GetValueOrDefault(0),
                        RemovedNumber.GetValueOrDefault(0),
                        WeanedByNumber.GetValueOrDefault(0));
                }
                return BreedingWeaningRule.CalculateBalanceStandardWeaning(
					LivebornNumber.GetValueOrDefault(0),
					DeadNumber.GetValueOrDefault(0),
					AdoptedNumber.GetValueOrDefault(0),
					RemovedNumber.GetValueOrDefault(0),
					WeanedByNumber.GetValueOrDefault(0),
					PartialWeanedByNumber.GetValueOrDefault(0));
            } 
		}

		[DependOn("Balance")]
		public string BalanceLabel
		{
			get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.BalanceNumber", Balance); }
		}

		[DependOn("WeanedTotalWeight")]
		[DependOn("WeanedByNumber")]
		public decimal? WeanedAverageWeight
		{
			get { return WeanedByNumber.HasValue && WeanedTotalWeight.HasValue ? BreedingWeaningRule.GetWeanedAverageWeight(WeanedByNumber.Value, WeanedTotalWeight) : null; }
		}

		[DependOn("WeanedAverageWeight")]
		public string WeanedAverageWeightLabel
		{
			get { return WeanedAverageWeight == null ? string.Empty : ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.WeanedAverageWeight", WeanedAverageWeight); }
		}

		[DependOn("SowId")]
		public string RegisterNoForSort
		{
			get { return this.Sow == null ? string.Empty : BreederRule.RegisterNoForSort(this.Sow.RegisterNo); }
		}

		[DependOn("LocalizationId")]
		public Localization Localization
		{
			get
			{
				if (LocalizationId.IsNullOrEmpty())
				{
					return null;
				}

				BusinessResult<Localization> result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).
					LoadLocalization(LocalizationId.Value);
				if (result.IsSuccess)
				{
					return result.Value;
				}
				return null;
			}
		}

        [DependOn("TattooingNumber")]
        [DependOn("FemalesTattooingNumber")]
        [DependOn("MalesTattooingNumber")]
        [DependOn("StillbornsTattooingNumber")]
        public string TattooingNumberToolTip
        {
            get
            {
                if (StillbornsTattooingNumber.GetValueOrDefault() > 0)
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.TattooingNumberLabelMN", FemalesTattooingNumber, MalesTattooingNumber, StillbornsTattooingNumber);
                else
                    return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.TattooingNumberLabel", FemalesTattooingNumber, MalesTattooingNumber);
            }
        }

        public static PreferenceLimit PreferenceLimit 
        {
			get { return BreedingPreferenceContext.DefaultContext.PreferenceLimit; }
        }
        
        public BatchesManagementMode BatchesManagement
		{
            get
			{
                var specification = BatchesManagementMode.GlobalBatches;
                var preference = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value);
				if (preference != null) { specification = preference.BatchesManagementMode; }
				return specification;
            }
        }

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
				return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        #endregion Event Handlers

		#region Properties Event Handlers

		private static void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, DateTime?> e)
		{
			BreedingWeaningView view = e.EntityView;
			view.CheckBusinessResult(BatchHelper.GetDefaultBatch(
				e.EntityView.Module,
				UserContext.Current.Specification.Id,
				e.EntityView.CurrentNavigationContext.ProductionUnitId.Value,
				e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.CoveringDate : null,
				e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.FarrowingDate : null,
				e.ProposedValue,
				BreedingEventKind.Weaning,
				e.EntityView.WeaningNature,
				e.EntityView.BatchId,
				e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.FarrowingBatchId : null,
                e.EntityView.BatchesManagement,
                BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value),
                Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country
                ));

			if (e.ProposedValue != null)
			{
				BusinessResult<PreferenceSpecification> preferences = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).
                                                                      LoadPreferenceSpecification();
				if (e.EntityView.CheckBusinessResult(preferences))
				{
					e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate(e.ProposedValue.Value,
                                                                                preferences.Value.WeaningDateToleranceMax,
                                                                                preferences.Value.WeaningDateToleranceMaxWarning));
				}
			}
		}

		private static void PigletsAgeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
            if (e.EntityView.WeaningNature == BreedingEventNature.Adoptive)
            {
                e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckPigletsAgeMax(e.ProposedValue.GetValueOrDefault(), PreferenceLimit));
            }
		}

		private static void AdoptedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
			if (e.ProposedValue != null)
			{
				e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckAdoptedNumber(
					e.EntityView.KeptNumber,
					e.EntityView.LivebornNumber,
					e.ProposedValue.Value,
                    PreferenceLimit));
			}
		}

		private static void RemovedNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
			if (e.ProposedValue != null)
			{
				e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckRemovedNumber(e.ProposedValue.Value, PreferenceLimit));
			}
		}

		private static void DeadNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
			if (e.ProposedValue != null)
			{
				e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDeadNumber(e.ProposedValue.Value, PreferenceLimit));
			}
		}

		private static void WeanedByNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingWeaning, BreedingWeaningView, int?> e)
		{
			if (e.ProposedValue != null)
			{
                e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckWeanedByNumber(e.ProposedValue.Value,
                                                                                         PreferenceLimit,
                                                                                         true));
			}
		}

		private static void BreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingWeaning, BreedingWeaningView> e)
		{
			e.EntityView.OnValidate();
		}

		#endregion PropertyChanged Event-Handling

		#region Methods

		protected virtual void OnValidate()
		{
			var businessResult = new BusinessResult();
			BreedingWeaning weaning = this.UpdatingEntity;

			if (weaning.SowId.IsNullOrEmpty())
			{
                businessResult.AddError(()=> weaning.SowId,
                                        BusinessErrorKindsCore.Weaning.RegisterNoMandatory,
                                        "Core.Breeding.Inputs.Weanings.Errors.RegisterNoMandatory");
            }
            else
            {
                if (!this.Module.States.IsActive(InputBreedingWeaningModule.PreLoadState))
                {
                    businessResult.Merge(BreedingWeaningRule.Check(weaning, this.IsAdded, this.PreferenceInputProductionUnit, PreferenceLimit, true));
                    if (businessResult.IsSuccess)
                    {
                        //Check n° de lot
                        var batch = new BatchBreedingEventParams
                        {
                            Id = weaning.Id,
                            Kind = BreedingEventKind.Weaning,
                            Nature = weaning.WeaningNature,
                            BatchId = weaning.BatchId,
                            CoveringDate = weaning.CoveringDate,
                            FarrowingDate = weaning.FarrowingDate,
                            WeaningDate = weaning.WeaningDate,
                            PreviousBatchId = weaning.FarrowingBatchId
                        };
                        var batches = new List<BatchBreedingEventParams> { batch };

                        BusinessResult<List<Guid>> checkBatch = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(
                            UserContext.Current.Specification.Id,
                            CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                            batches);
                        businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.BatchId, checkBatch));
                    }

                    var remarkItems = new Dictionary<RemarksCategoryControlField, decimal>();
                    if (this.LivebornNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.LivebornNumber, this.LivebornNumber.Value);
                    if (this.AdoptedNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.AdoptedNumber, this.AdoptedNumber.Value);
                    if (this.DeadNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.DeadNumber, this.DeadNumber.Value);
                    if (this.MummifiedNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.MummuficationNumber, this.MummifiedNumber.Value);
                    if (this.RemovedNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.RemovedNumber, this.RemovedNumber.Value);
                    if (this.StillbornNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.StillbornNumber, this.StillbornNumber.Value);
                    if (this.WeanedByNumber != null)
                        remarkItems.Add(RemarksCategoryControlField.WeanedByNumber, this.WeanedByNumber.Value);
                    businessResult.Merge(this.PigletsRemarkValues.CheckCategoryTotals(remarkItems));

                    if (businessResult.IsSuccess)
                    { 
                        if (base.UpdatingEntity.MaxPigletHealthTreatmentDate.HasValue &&
                            DateHelper.IsGreaterThan(base.UpdatingEntity.MaxPigletHealthTreatmentDate, this.WeaningDate, DateComparisonType.IgnoreTime) &&
                            DialogBox.Confirm("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.PigletTreatmentDeleteConfirmMessage") != MessageBoxResult.OK)
                        {
                            this.CheckBusinessError(() => WeaningDate,
                                                    BusinessErrorKindsCore.Weaning.WeaningDateInvalid,
                                                    "Core.Breeding.Inputs.Weanings.Errors.PigletTreatmentMaxDate", base.UpdatingEntity.MaxPigletHealthTreatmentDate);
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        WeaningPigletHealthTreatment beyondWeaningDateWithMissingTotalNumberTreatment = null;
                        bool noTreatmentNumberError = false;

                        foreach (var treatment in base.UpdatingEntity.PigletHealthTreatments.Where(item => DateHelper.IsLessThanOrEqualTo(item.TreatmentDate, weaning.WeaningDate, DateComparisonType.IgnoreTime)))
                        {
                            //Recherche de l'effectif, en prenant en compte les mouvements de cheptel, à la date d'administration du traitement de santé de la bande
                            int pigletRemainsAtTreatmentDate = HealthRule.GetPigletBalanceAtTreatmentDate(treatment.TreatmentDate,
                                                                                                          weaning.PigletMortalityValues,
                                                                                                          weaning.LivebornNumber,
                                                                                                          weaning.AdoptedNumber,
                                                                                                          weaning.PartialWeaningDate,
                                                                                                          weaning.PartialWeanedByNumber);

                            if (pigletRemainsAtTreatmentDate == 0)
                            {
                                noTreatmentNumberError = true;
                            }

                            if (treatment.PigletNumber > pigletRemainsAtTreatmentDate && beyondWeaningDateWithMissingTotalNumberTreatment == null)
                            {
                                beyondWeaningDateWithMissingTotalNumberTreatment = treatment;
                            }
                            else if (beyondWeaningDateWithMissingTotalNumberTreatment != null)
                            {
                                if (treatment.PigletNumber > beyondWeaningDateWithMissingTotalNumberTreatment.PigletNumber ||
                                    ((treatment.PigletNumber == beyondWeaningDateWithMissingTotalNumberTreatment.PigletNumber) && DateHelper.IsGreaterThan(treatment.TreatmentDate, beyondWeaningDateWithMissingTotalNumberTreatment.TreatmentDate, DateComparisonType.IgnoreTime)))
                                {
                                    beyondWeaningDateWithMissingTotalNumberTreatment = treatment;
                                }
                            }
                        }

                        if (beyondWeaningDateWithMissingTotalNumberTreatment != null)
                        {
                            MessageBoxResult result = MessageBoxResult.None;
                            if (noTreatmentNumberError)
                            {
                                result = DialogBox.Confirm("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.PigletTreatmentNumberZeroConfirmMessage");
                            }
                            else
                            {
                                result = DialogBox.Confirm("Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.PigletTreatmentNumberAdjustConfirmMessage");
                            }

                            if (result != MessageBoxResult.OK)
                            {
                                this.CheckBusinessError(BusinessErrorKindsCore.Weaning.WeaningDateInvalid,
                                                        "Core.Breeding.Inputs.Weanings.Errors.PigletTreatmentRemainingNumber",
                                                        beyondWeaningDateWithMissingTotalNumberTreatment.PigletNumber,
                                                        beyondWeaningDateWithMissingTotalNumberTreatment.TreatmentDate);
                            }
                        }
                    }

                    this.SetValues(weaning, true);
                }
            }

			this.CheckBusinessResult(businessResult);
		}

		#endregion Methods

		private static void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingWeaning, BreedingWeaningView, DateTime?> e)
		{
			// CDX DGI-12.11.0 - Valeurs par défaut
			if (e.CurrentValue != null)
			{
				BusinessResult<Guid?> getDefaultBatch = BatchHelper.GetDefaultBatch(
					e.EntityView.Module,
					UserContext.Current.Specification.Id,
					e.EntityView.CurrentNavigationContext.ProductionUnitId.Value,
					e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.CoveringDate : null,
					e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.FarrowingDate : null,
					e.CurrentValue,
					BreedingEventKind.Weaning,
					e.EntityView.WeaningNature,
					e.EntityView.BatchId,
					e.EntityView.WeaningNature == BreedingEventNature.Standard ? e.EntityView.FarrowingBatchId : null,
                e.EntityView.BatchesManagement,
                    BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value),
                        Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country
					);
				if (getDefaultBatch.IsSuccess)
				{
					e.EntityView.BatchId = getDefaultBatch.Value;
				}
				e.EntityView.CheckBusinessResult(getDefaultBatch);


				if (e.EntityView.WeaningNature == BreedingEventNature.Standard && e.EntityView.FarrowingDate != null)
				{
					e.EntityView.PigletsAge = e.CurrentValue.Value.Subtract(e.EntityView.FarrowingDate.Value).Days;
				}
			}
			else
			{
				e.EntityView.BatchId = null;
				if (e.EntityView.WeaningNature == BreedingEventNature.Standard)
				{
					e.EntityView.PigletsAge = null;
				}
			}
		}

		private void PigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortalityValue, PigletMortalityValueView, DateTime?> e)
		{
			if (this.WeaningDate != null && e.ProposedValue != null)
			{
				var preferences = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).
                                  LoadPreferenceSpecification();
				if (e.EntityView.CheckBusinessResult(preferences))
				{
					PigletMortalityValue pigletMortalityValue = e.EntityView.UpdatingEntity;
					pigletMortalityValue.Date = e.ProposedValue;
                    e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate(pigletMortalityValue.Date.Value,
                                                                                preferences.Value.PigletMortalityDateToleranceMax,
                                                                                preferences.Value.PigletMortalityDateToleranceMaxWarning));


                    if (this.WeaningNature == BreedingEventNature.Adoptive)
                    {
                        e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtAdoptedWeaning(pigletMortalityValue,
                                                                                                                           this.PreviousEventDate.Value,
                                                                                                                           this.PreviousEventKind.Value,
                                                                                                                           this.PreviousEventNature.Value,
                                                                                                                           this.WeaningDate.Value));
                    }
                    else
                    {
                        e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtWeaning(pigletMortalityValue,
                                                                                                                    this.FarrowingDate.Value,
                                                                                                                    this.WeaningDate.Value));
                    }
				}
			}
		}

		private void PigletMortalityValueViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
            e.EntityView.PigletMortalityValueDateInit = (this.PreviousEventDate != null) ? this.PreviousEventDate.Value : DateTime.Today;
		}

		private void PigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
		{
			if (this.WeaningDate != null)
			{
				BusinessResult businessResult = null;
                if (this.WeaningNature == BreedingEventNature.Adoptive)
				{
					businessResult = PigletMortalityValueRule.CheckPigletMortalityValueAtAdoptedWeaning(
						e.EntityView.Id,
						base.UpdatingEntity.PigletMortalityValues,
						PreferenceLimit,
						PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode,
						0,
						(int)(this.AdoptedNumber ?? 0),
                        (int)(this.RemovedNumber ?? 0),
						this.PreviousEventDate.Value,
						this.PreviousEventKind.Value,
						this.PreviousEventNature.Value,
						this.WeaningDate.Value,
						true);
				}
				else
				{
					businessResult = PigletMortalityValueRule.CheckPigletMortalityValueAtWeaning(
						e.EntityView.Id,
						base.UpdatingEntity.PigletMortalityValues,
						PreferenceLimit,
						PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode,
						this.FarrowingDate.Value,
						LivebornNumber.GetValueOrDefault(0),
						AdoptedNumber.GetValueOrDefault(0),
						RemovedNumber.GetValueOrDefault(0),
						this.PartialWeaningDate,
						this.PartialWeanedByNumber,
                        this.WeaningDate.Value,
						true);
				}

                if (e.EntityView.CheckBusinessResult(businessResult))
                {
                    var deadTotal = this.PigletMortalityValues.Sum(item => item.Number);
                    if (deadTotal != null && DeadNumber < deadTotal)
                    {
                        this.DeadNumber = deadTotal;
                    }
                }
			}
		}

		#region Properties


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue<System.Guid>(IdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid SowId
		{
			get
			{
				return this.GetValue<System.Guid>(SowIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(SowIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return this.GetValue<string>(RegisterNoProperty);
			}
			set
			{
				this.SetValue<string>(RegisterNoProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BatchId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(BatchIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<System.Guid> SowsGroupIds
		{
			get
			{
				return this.GetValue<IList<System.Guid>>(SowsGroupIdsProperty);
			}
			set
			{
				this.SetValue<IList<System.Guid>>(SowsGroupIdsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Boolean> ToCull
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(ToCullProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(ToCullProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> Parity
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(ParityProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(ParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<DateTime> WeaningDate
		{
			get
			{
				return this.GetValue<System.Nullable<DateTime>>(WeaningDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<DateTime>>(WeaningDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Porc.Core.Breeding.BreedingEventNature WeaningNature
		{
			get
			{
				return this.GetValue<Porc.Core.Breeding.BreedingEventNature>(WeaningNatureProperty);
			}
			set
			{
				this.SetValue<Porc.Core.Breeding.BreedingEventNature>(WeaningNatureProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PigletsAge
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(PigletsAgeProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(PigletsAgeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> WeanedByNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(WeanedByNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(WeanedByNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> WeanedOfNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(WeanedOfNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(WeanedOfNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Decimal> WeanedTotalWeight
		{
			get
			{
				return this.GetValue<System.Nullable<System.Decimal>>(WeanedTotalWeightProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Decimal>>(WeanedTotalWeightProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> OperatorId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(OperatorIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(OperatorIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Porc.Core.Common.Remarks.RemarkValuesView WeaningRemarkValues
		{
			get
			{
				return this.GetValue<Porc.Core.Common.Remarks.RemarkValuesView>(WeaningRemarkValuesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
		{
			get
			{
				return this.GetValue<Porc.Core.Common.Remarks.RemarkValuesView>(PigletsRemarkValuesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LastEventId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(LastEventIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(LastEventIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastEventDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(LastEventDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(LastEventDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventKind
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventKindProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(LastEventKindProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventNature
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventNatureProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(LastEventNatureProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<DateTime> PreviousEventDate
		{
			get
			{
				return this.GetValue<System.Nullable<DateTime>>(PreviousEventDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<DateTime>>(PreviousEventDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Porc.Core.Breeding.BreedingEventKind> PreviousEventKind
		{
			get
			{
				return this.GetValue<System.Nullable<Porc.Core.Breeding.BreedingEventKind>>(PreviousEventKindProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Porc.Core.Breeding.BreedingEventKind>>(PreviousEventKindProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Porc.Core.Breeding.BreedingEventNature> PreviousEventNature
		{
			get
			{
				return this.GetValue<System.Nullable<Porc.Core.Breeding.BreedingEventNature>>(PreviousEventNatureProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Porc.Core.Breeding.BreedingEventNature>>(PreviousEventNatureProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> PartialWeaningDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(PartialWeaningDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(PartialWeaningDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PartialWeanedByNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(PartialWeanedByNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(PartialWeanedByNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> PartialWeanedOfNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(PartialWeanedOfNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(PartialWeanedOfNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> AdoptiveWeanedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(AdoptiveWeanedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(AdoptiveWeanedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> AbortionDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(AbortionDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(AbortionDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FarrowingId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(FarrowingIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(FarrowingIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<DateTime> FarrowingDate
		{
			get
			{
				return this.GetValue<System.Nullable<DateTime>>(FarrowingDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<DateTime>>(FarrowingDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FarrowingBatchId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(FarrowingBatchIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(FarrowingBatchIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> LivebornNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(LivebornNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(LivebornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> StillbornNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(StillbornNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(StillbornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MummifiedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(MummifiedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(MummifiedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> AdoptedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(AdoptedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(AdoptedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> RemovedNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(RemovedNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(RemovedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> DeadNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(DeadNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(DeadNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> KeptNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(KeptNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(KeptNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValues
		{
			get
			{
				return this.GetValue<ListView<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>>(PigletMortalityValuesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> MaxPigletHealthTreatmentDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(MaxPigletHealthTreatmentDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(MaxPigletHealthTreatmentDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<WeaningPigletHealthTreatmentView> PigletHealthTreatments
		{
			get
			{
				return this.GetValue<ListView<WeaningPigletHealthTreatmentView>>(PigletHealthTreatmentsProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> TattooingNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(TattooingNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(TattooingNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> FemalesTattooingNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(FemalesTattooingNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(FemalesTattooingNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MalesTattooingNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(MalesTattooingNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(MalesTattooingNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> StillbornsTattooingNumber
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(StillbornsTattooingNumberProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(StillbornsTattooingNumberProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityInstanceProperty<BreedingWeaning, BreedingWeaningView> BreedingWeaningViewInstance = new PropertyDescription.EntityInstanceProperty<BreedingWeaning, BreedingWeaningView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Guid> IdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Guid> SowIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Guid>("SowId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, string> RegisterNoProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, string>("RegisterNo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> BatchIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("BatchId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityListPrimitiveProperty<BreedingWeaning, BreedingWeaningView, System.Guid> SowsGroupIdsProperty = new PropertyDescription.EntityListPrimitiveProperty<BreedingWeaning, BreedingWeaningView, System.Guid>("SowsGroupIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Boolean>> ToCullProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Boolean>>("ToCull");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> ParityProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("Parity");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>> WeaningDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>>("WeaningDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Breeding.BreedingEventNature> WeaningNatureProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Breeding.BreedingEventNature>("WeaningNature");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> PigletsAgeProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("PigletsAge");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> WeanedByNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("WeanedByNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> WeanedOfNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("WeanedOfNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Decimal>> WeanedTotalWeightProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Decimal>>("WeanedTotalWeight");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> OperatorIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("OperatorId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityReferenceProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Common.Remarks.RemarkValues, Porc.Core.Common.Remarks.RemarkValuesView> WeaningRemarkValuesProperty = new PropertyDescription.EntityReferenceProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Common.Remarks.RemarkValues, Porc.Core.Common.Remarks.RemarkValuesView>("WeaningRemarkValues");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityReferenceProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Common.Remarks.RemarkValues, Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty = new PropertyDescription.EntityReferenceProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Common.Remarks.RemarkValues, Porc.Core.Common.Remarks.RemarkValuesView>("PigletsRemarkValues");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> LastEventIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("LastEventId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>> LastEventDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>>("LastEventDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>> PreviousEventDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>>("PreviousEventDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Porc.Core.Breeding.BreedingEventKind>> PreviousEventKindProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Porc.Core.Breeding.BreedingEventKind>>("PreviousEventKind");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Porc.Core.Breeding.BreedingEventNature>> PreviousEventNatureProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<Porc.Core.Breeding.BreedingEventNature>>("PreviousEventNature");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>> PartialWeaningDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>>("PartialWeaningDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> PartialWeanedByNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("PartialWeanedByNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> PartialWeanedOfNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("PartialWeanedOfNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> AdoptiveWeanedNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("AdoptiveWeanedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> LocalizationIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("LocalizationId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>> CoveringDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>>("CoveringDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>> AbortionDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>>("AbortionDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> FarrowingIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("FarrowingId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>> FarrowingDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<DateTime>>("FarrowingDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>> FarrowingBatchIdProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Guid>>("FarrowingBatchId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> LivebornNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("LivebornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> StillbornNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("StillbornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> MummifiedNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("MummifiedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> AdoptedNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("AdoptedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> RemovedNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("RemovedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> DeadNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("DeadNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> KeptNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("KeptNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityListProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValuesProperty = new PropertyDescription.EntityListProperty<BreedingWeaning, BreedingWeaningView, Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>("PigletMortalityValues");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>> MaxPigletHealthTreatmentDateProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.DateTime>>("MaxPigletHealthTreatmentDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityListProperty<BreedingWeaning, BreedingWeaningView, Lanlavik.Porc.Core.Breeding.Inputs.Weanings.WeaningPigletHealthTreatment, Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.WeaningPigletHealthTreatmentView> PigletHealthTreatmentsProperty = new PropertyDescription.EntityListProperty<BreedingWeaning, BreedingWeaningView, Lanlavik.Porc.Core.Breeding.Inputs.Weanings.WeaningPigletHealthTreatment, Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.WeaningPigletHealthTreatmentView>("PigletHealthTreatments");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> TattooingNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("TattooingNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> FemalesTattooingNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("FemalesTattooingNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> MalesTattooingNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("MalesTattooingNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>> StillbornsTattooingNumberProperty = new PropertyDescription.EntityValueProperty<BreedingWeaning, BreedingWeaningView, System.Nullable<System.Int32>>("StillbornsTattooingNumber");
		#endregion Properties


	}
}
