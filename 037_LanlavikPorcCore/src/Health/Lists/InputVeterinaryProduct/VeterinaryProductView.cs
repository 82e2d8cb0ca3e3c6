using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Rights;



namespace Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct
{
	public class VeterinaryProductView : Lanlavik.Windows.Data.EntityViewBase<VeterinaryProduct>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView> VeterinaryProductViewInstance;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Guid> IdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Guid>> HealthReasonIdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> NameProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> ShortNameProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Boolean>> VisibleProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>> StartUseDateProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>> EndUseDateProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> WithdrawalPeriodProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> ChineWithdrawalPeriodProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> MarketingAuthorizationNoProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> CommentProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Decimal>> DoseLevelProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> HealthUnitIdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> UnitFactorIdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> AdministrationRouteIdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> DurationProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>> MedicationIntervalProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String> TherapeuticClassIdProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Boolean>> IsUsedProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty;
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> RepositoryConceptEntityKeyProperty;
		/// <summary>
		/// Static constructor of <see cref="Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView"/>
		/// </summary>
		static VeterinaryProductView()
		{
			// Set view constraints
			VeterinaryProductViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView>();
			IdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Guid>("Id");
			HealthReasonIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Guid>>("HealthReasonId");
			NameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("Name");
			ShortNameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("ShortName");
			VisibleProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Boolean>>("Visible");
			StartUseDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>>("StartUseDate");
			EndUseDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>>("EndUseDate");
			WithdrawalPeriodProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("WithdrawalPeriod");
			ChineWithdrawalPeriodProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("ChineWithdrawalPeriod");
			MarketingAuthorizationNoProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("MarketingAuthorizationNo");
			CommentProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("Comment");
			DoseLevelProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Decimal>>("DoseLevel");
			HealthUnitIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("HealthUnitId");
			UnitFactorIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("UnitFactorId");
			AdministrationRouteIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("AdministrationRouteId");
			DurationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("Duration");
			MedicationIntervalProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>("MedicationInterval");
			TherapeuticClassIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>("TherapeuticClassId");
			IsUsedProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Boolean>>("IsUsed");
			RepositoryConceptLinksProperty = new EntityReferenceProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
			RepositoryConceptEntityKeyProperty = new EntityValueProperty<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("RepositoryConceptEntityKey");
			
			VeterinaryProductViewInstance.SetDefaultValues += VeterinaryProductViewInstance_SetDefaultValues;
			VeterinaryProductViewInstance.Validating += VeterinaryProductViewInstance_Validating;
			
			((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, String>)NameProperty).MaxLength = 200;
			((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, String>)ShortNameProperty).MaxLength = 10;
			((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, String>)MarketingAuthorizationNoProperty).MaxLength = 30;
			((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, String>)TherapeuticClassIdProperty).IsNullable = false;
			((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>)HealthUnitIdProperty).IsNullable = false;
			
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Decimal>>)DoseLevelProperty, Lanlavik.Porc.Core.Common.POPropertyType.DoseLevel);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>)DurationProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>)MedicationIntervalProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>)WithdrawalPeriodProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>)ChineWithdrawalPeriodProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty((ValuePropertyDescriptor<VeterinaryProduct, VeterinaryProductView, System.String>)CommentProperty, Lanlavik.Porc.Core.Common.POPropertyType.Comment);
			
			LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
			LookupRepositoryVeterinaryProductModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryVeterinaryProductModule_Initialize;
			
			
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>)TherapeuticClassIdProperty).Changed += TherapeuticClassIdProperty_Changed;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)DurationProperty).Changing += DurationProperty_Changing;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)DurationProperty).Changed += DurationProperty_Changed;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)HealthUnitIdProperty).Changed += HealthUnitIdProperty_Changed;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)MedicationIntervalProperty).Changing += MedicationIntervalProperty_Changing;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>>)StartUseDateProperty).Changing += StartUseDateProperty_Changing;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>>)EndUseDateProperty).Changing += EndUseDateProperty_Changing;
			((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>)TherapeuticClassIdProperty).Changing += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<VeterinaryProduct, VeterinaryProductView, String>;
	((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.String>)TherapeuticClassIdProperty).Changed += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<VeterinaryProduct, VeterinaryProductView, String>;
((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)WithdrawalPeriodProperty).Changing += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>;
	((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)WithdrawalPeriodProperty).Changed += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>;
((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)ChineWithdrawalPeriodProperty).Changing += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanging<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>;
	((UpdatablePropertyDescriptor<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.Int32>>)ChineWithdrawalPeriodProperty).Changed += Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.MinimalAttributePropertyChanged<VeterinaryProduct, VeterinaryProductView, Nullable<System.Int32>>;
		}

		private static void HealthUnitIdProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Nullable<System.Int32>> e)
		{
			if ( e.CurrentValue.HasValue )
			{
				var provider = e.EntityView.Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description);
				var result = provider.GetHealthUnit(e.CurrentValue.Value);
				if ( e.EntityView.CheckBusinessResult(result) && result.Value != null && result.Value.InputUnitFactor == HealthInputKind.Number )
				{
					e.EntityView.UnitFactorId = null;
				}
			}
		}
		/// <summary>Initializes a new instance of the Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView class.</summary>
		public VeterinaryProductView()
		{
			LookupTherapeuticClassModule.LookupEvents[TherapeuticClassIdProperty].Initialize += TherapeuticClassLookupInitialize;
			LookupMedicationIntervalModule.LookupEvents[MedicationIntervalProperty].Initialize += MedicationIntervalLookupInitialize;
		}

		private static void HealthReasonLookupInitialize( Object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e )
		{
			e.Params.OnlyVisible = true;
		}

		private void TherapeuticClassLookupInitialize( Object sender, InitializeLookupModuleEventArgs<TherapeuticClassParams> e )
		{
			e.Params.WithoutVaccine = this.IsUsed.GetValueOrDefault();
		}

		private void MedicationIntervalLookupInitialize( Object sender, InitializeLookupModuleEventArgs<MedicationIntervalLookupParams> e )
		{
			e.Params.Duration = this.Duration;
		}

		private static void LookupRepositoryVeterinaryProductModule_Initialize( Object sender, InitializeLookupModuleEventArgs<RepositoryVeterinaryProductParams> e )
		{
			if ( sender is RepositoryConceptLinkView repoLink )
				e.Params.RepositoryId = repoLink.RepositoryId;
		}

		private static void StartUseDateProperty_Changing(Object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>> e)
		{
			if ( e.ProposedValue.HasValue )
			{
				if ( e.EntityView.EndUseDate.HasValue && DateHelper.IsGreaterThanOrEqualTo( e.ProposedValue, e.EntityView.EndUseDate, DateComparisonType.DayOnly ) )
				{
					e.EntityView.CheckBusinessError( BusinessErrorKindsCore.Health.VeterinaryProductUseDateError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductUseDateError", e.ProposedValue, e.EntityView.EndUseDate );
				}
			}
		}

		private static void EndUseDateProperty_Changing(Object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, System.Nullable<System.DateTime>> e)
		{
			if ( e.ProposedValue.HasValue )
			{
				if ( e.EntityView.StartUseDate.HasValue && DateHelper.IsGreaterThanOrEqualTo( e.EntityView.StartUseDate, e.ProposedValue, DateComparisonType.DayOnly ) )
				{
					e.EntityView.CheckBusinessError( BusinessErrorKindsCore.Health.VeterinaryProductUseDateError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductUseDateError", e.EntityView.StartUseDate, e.ProposedValue );
				}
			}
		}

		private static void MedicationIntervalProperty_Changing( Object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Nullable<System.Int32> > e )
		{
			if ( e.EntityView.TherapeuticClassId != null )
			{
				var therapeuticClassResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( e.EntityView.TherapeuticClassId );
				if ( e.EntityView.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null && !therapeuticClassResult.Value.IsVaccine )
				{
					if ( e.ProposedValue.HasValue )
					{
						e.BusinessResult.Merge( VeterinaryProductRule.CheckMedicationInterval( therapeuticClassResult.Value.IsVaccine, e.ProposedValue, null ) );
					}
				}
			}
		}

		private static void DurationProperty_Changing(Object sender, UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Nullable<System.Int32> > e)
		{
			if ( e.ProposedValue != null )
			{
				if ( e.ProposedValue == 0 )
				{
					e.EntityView.CheckBusinessError( BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong5" );
				}
			}
		}

		private static void DurationProperty_Changed( Object sender, UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, Nullable<System.Int32> > e )
		{
			if ( e.EntityView.TherapeuticClassId != null )
			{
				var therapeuticClassResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( e.EntityView.TherapeuticClassId );
				if ( e.EntityView.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null && !therapeuticClassResult.Value.IsVaccine )
				{
					if ( e.CurrentValue.HasValue )
					{
						if ( e.CurrentValue.Value == 1 )
						{
							if ( !e.EntityView.MedicationInterval.HasValue )
							{
								e.EntityView.MedicationInterval = (Int32)0;
							}
						}
					}
				}
			}
		}

		private static void TherapeuticClassIdProperty_Changed( Object sender, UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView, string > e )
		{
			if ( e.EntityView.TherapeuticClassId != null )
			{
				var therapeuticClassResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( e.CurrentValue );
				if ( e.EntityView.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null )
				{
					if ( therapeuticClassResult.Value.IsVaccine )
					{
						e.EntityView.Duration = 1; // Always 1
						e.EntityView.MedicationInterval = null; // Useless
					}
				}
			}
		}

		private static void VeterinaryProductViewInstance_Validating( Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView> e )
		{
			// TherapeuticClass
			TherapeuticClass therapeuticClass = null;
			if ( !String.IsNullOrEmpty( e.EntityView.UpdatingEntity.TherapeuticClassId ) )
			{
				var therapeuticClassResult = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass( e.EntityView.UpdatingEntity.TherapeuticClassId );
				if ( e.EntityView.CheckBusinessResult( therapeuticClassResult ) )
				{
					therapeuticClass = therapeuticClassResult.Value;
				}
			}
			// HealthUnit
			HealthUnit healthUnit = null;
			if ( e.EntityView.UpdatingEntity.HealthUnitId.HasValue )
			{
				var healthUnitResult = e.EntityView.Module.InstanceFor<HealthUnitDataProvider>( HealthUnitDataProvider.Description ).GetHealthUnit( e.EntityView.UpdatingEntity.HealthUnitId.Value );
				if ( e.EntityView.CheckBusinessResult( healthUnitResult ) )
				{
					healthUnit = healthUnitResult.Value;
				}
			}
			e.EntityView.CheckBusinessResult( VeterinaryProductRule.CheckVeterinaryProduct( e.EntityView.UpdatingEntity, therapeuticClass, healthUnit ) );
		}

		private static void VeterinaryProductViewInstance_SetDefaultValues(Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.Porc.Core.Health.Lists.VeterinaryProduct, Lanlavik.Porc.Core.Health.Lists.InputVeterinaryProduct.VeterinaryProductView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.Visible = true;

			var availableConceptRepositoriesResult = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.VeterinaryProduct);
			if ( availableConceptRepositoriesResult.IsSuccess )
			{
				e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks( availableConceptRepositoriesResult.Value );
			}
			e.EntityView.ThrowBusinessResult( availableConceptRepositoriesResult );
		}

		
									
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.Id" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.HealthReasonId" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> HealthReasonId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(HealthReasonIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Guid>>(HealthReasonIdProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.Name" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String Name
		{
			get
			{
				return this.GetValue<System.String>(NameProperty);
			}
			set
			{
				this.SetValue<System.String>(NameProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.ShortName" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String ShortName
		{
			get
			{
				return this.GetValue<System.String>(ShortNameProperty);
			}
			set
			{
				this.SetValue<System.String>(ShortNameProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.Visible" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Boolean> Visible
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(VisibleProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(VisibleProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.StartUseDate" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> StartUseDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(StartUseDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(StartUseDateProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.EndUseDate" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EndUseDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(EndUseDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(EndUseDateProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.WithdrawalPeriod" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> WithdrawalPeriod
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(WithdrawalPeriodProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(WithdrawalPeriodProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.ChineWithdrawalPeriod" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> ChineWithdrawalPeriod
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(ChineWithdrawalPeriodProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(ChineWithdrawalPeriodProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.MarketingAuthorizationNo" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String MarketingAuthorizationNo
		{
			get
			{
				return this.GetValue<System.String>(MarketingAuthorizationNoProperty);
			}
			set
			{
				this.SetValue<System.String>(MarketingAuthorizationNoProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.Comment" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String Comment
		{
			get
			{
				return this.GetValue<System.String>(CommentProperty);
			}
			set
			{
				this.SetValue<System.String>(CommentProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.DoseLevel" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Decimal> DoseLevel
		{
			get
			{
				return this.GetValue<System.Nullable<System.Decimal>>(DoseLevelProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Decimal>>(DoseLevelProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.HealthUnitId" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> HealthUnitId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(HealthUnitIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(HealthUnitIdProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.UnitFactorId" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> UnitFactorId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(UnitFactorIdProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(UnitFactorIdProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.AdministrationRouteId" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdministrationRouteId
		{
			get
			{
				return this.GetValue<System.String>(AdministrationRouteIdProperty);
			}
			set
			{
				this.SetValue<System.String>(AdministrationRouteIdProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.Duration" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> Duration
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(DurationProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(DurationProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.MedicationInterval" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> MedicationInterval
		{
			get
			{
				return this.GetValue<System.Nullable<System.Int32>>(MedicationIntervalProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Int32>>(MedicationIntervalProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.TherapeuticClassId" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String TherapeuticClassId
		{
			get
			{
				return this.GetValue<System.String>(TherapeuticClassIdProperty);
			}
			set
			{
				this.SetValue<System.String>(TherapeuticClassIdProperty, value);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.IsUsed" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Boolean> IsUsed
		{
			get
			{
				return this.GetValue<System.Nullable<System.Boolean>>(IsUsedProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.Boolean>>(IsUsedProperty, value);
			}
		}
		
		/// <summary>Gets the value of the <see cref="VeterinaryProductView.RepositoryConceptLinks" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>(RepositoryConceptLinksProperty);
			}
		}
		
		/// <summary>Gets or sets the value of the <see cref="VeterinaryProductView.RepositoryConceptEntityKey" /> property.</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> RepositoryConceptEntityKey
		{
			get
			{
				return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(RepositoryConceptEntityKeyProperty);
			}
			set
			{
				this.SetValue<System.Nullable<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(RepositoryConceptEntityKeyProperty, value);
			}
		}
		
		/// <summary>Gets if RepositoryColumn is enabled.</summary>
		[DependOn(nameof(Name), nameof(TherapeuticClassId), nameof(WithdrawalPeriod) )]
		public Boolean IsRepositoryColumnEnabled
		{
			get
			{
				return !String.IsNullOrEmpty( this.Name );
			}
		}

		[DependOn(nameof(RepositoryConceptLinks) + "." + nameof(Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.Links) + "[AnyItems]." + nameof(Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinkView.Key))]
		public string ProductSheetUri 
		{
			get 
			{
				var productSheetLinkableEntityUri = String.Empty;

				foreach( var repositoryConceptLinkView in this.RepositoryConceptLinks.Links )
				{
					if( repositoryConceptLinkView.Key != null )
					{
						if( !repositoryConceptLinkView.Key.Value.Id.IsNullOrEmpty() )
						{
							var RepositoryVeterinaryProductResult = this.Module.InstanceFor<RepositoryVeterinaryProductDataProvider>( RepositoryVeterinaryProductDataProvider.Description ).LoadEntity( repositoryConceptLinkView.Key.Value );
							if( RepositoryVeterinaryProductResult.IsSuccess && RepositoryVeterinaryProductResult.Value != null && !RepositoryVeterinaryProductResult.Value.InstructionLink.IsNullOrEmpty() )
							{
								productSheetLinkableEntityUri = RepositoryVeterinaryProductResult.Value.InstructionLink;
								break;
							}
						}
					}
				}
				return productSheetLinkableEntityUri; 
			} 
		}

		[DependOn( nameof( ProductSheetUri ))]
		public string ProductSheetUriLabel
		{
			get 
			{ 
				if( !ProductSheetUri.IsNullOrEmpty() )
				{
					return ApplicationResources.Instance.GetString( "Core.Health.Lists.InputVeterinaryProductForm.Description" );
				}
				return String.Empty; 
			} 
		}
		
		public RepositoryVeterinaryProduct RepositoryVeterinaryProductionHasLockedLink
		{
			get
			{
				RepositoryVeterinaryProduct result = null;
				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					foreach( var rcl in this.RepositoryConceptLinks.Links )
					{
						if( rcl.IsLocked.GetValueOrDefault() )
						{
							var curVetRepoResult = this.Module.InstanceFor<RepositoryVeterinaryProductDataProvider>( RepositoryVeterinaryProductDataProvider.Description 
																) .LoadEntity( new RepositoryConceptEntityKey() { RepositoryId = rcl.RepositoryId, Id = rcl.Key.Value.Id } );
							if( !curVetRepoResult.IsSuccess || curVetRepoResult.Value == null )
							{
								break;
							}
							result = curVetRepoResult.Value;
							break;
						}
					}
				}
				return result;
			}
		}
		[DependOn( nameof( IsUsed ) )]
		[DependOn( nameof( TherapeuticClassId ) )]
		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof(Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink) )]
		public RightType TherapeuticClassIdRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.TherapeuticClassId.Id.IsNullOrEmpty() == false )
					{
						return RightType.VisibleButProtected;
					}
				}
				// readprotected for vaccines...
				if( !String.IsNullOrEmpty(this.TherapeuticClassId) )
				{
					var therapeuticClassResult = this.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( this.TherapeuticClassId );
					if( this.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null )
					{
						if( this.IsUsed.GetValueOrDefault() && therapeuticClassResult.Value.IsVaccine )
						{
							result = RightType.VisibleButProtected;
						}
					}
				}
				return result;
			}
		}

		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType DoseLevelRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.DoseLevel.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}
				return result;
			}
		}

		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType UnitRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.ProjectHealthUnitId.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}
				return result;
			}
		}

		[DependOn( nameof( IsUsed ) )]
		[DependOn( nameof( TherapeuticClassId ) )]
		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType DurationRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.Duration.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}

				// Vaccine, always the same
				if( !String.IsNullOrEmpty( this.TherapeuticClassId ) )
				{
					var therapeuticClassResult = this.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( this.TherapeuticClassId );
					if( this.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null )
					{
						if( therapeuticClassResult.Value.IsVaccine )
						{
							result = RightType.VisibleButProtected;
						}
					}
				}

				return result;
			}
		}

		[DependOn( nameof( TherapeuticClassId ) )]
		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType MedicationIntervalRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.MedicationInterval.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}

				// readprotected for vaccines...
				if( !String.IsNullOrEmpty( this.TherapeuticClassId ) )
				{
					var therapeuticClassResult = this.Module.InstanceFor<TherapeuticClassDataProvider>( TherapeuticClassDataProvider.Description ).GetTherapeuticClass( this.TherapeuticClassId );
					if( this.CheckBusinessResult( therapeuticClassResult ) && therapeuticClassResult.Value != null )
					{
						if( therapeuticClassResult.Value.IsVaccine )
						{
							result = RightType.VisibleButProtected;
						}
					}
				}

				return result;
			}
		}


		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType AdministrationRouteIdRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink && this.RepositoryVeterinaryProductionHasLockedLink?.AdministrationRouteName.IsNullOrEmpty() == false )
				{
					result = RightType.VisibleButProtected;
				}

				return result;
			}
		}
		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType ChineWithdrawalPeriodRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.ChineWithdrawalPeriod.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}

				return result;
			}
		}
		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType StartUseDateRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.StartUseDate.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}

				return result;
			}
		}

		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType EndUseDateRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.EndUseDate.HasValue == true )
					{
						result = RightType.VisibleButProtected;
					}
				}

				return result;
			}
		}

		[DependOn( nameof( RepositoryConceptLinks ) + "." + nameof( Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType MarketingAuthorizationNoRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink && this.RepositoryVeterinaryProductionHasLockedLink?.MarketingAuthorizationNo.IsNullOrEmpty() == false )
				{
					result = RightType.VisibleButProtected;
				}

				return result;
			}
		}

		[DependOn( nameof(HealthUnitId) )]
		[DependOn( nameof(RepositoryConceptLinks) + "." + nameof(Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView.HasLockedLink ) )]
		public RightType UnitFactorRightType
		{
			get
			{
				RightType result = RightType.Give;

				if( this.RepositoryConceptLinks.HasLockedLink )
				{
					if( this.RepositoryVeterinaryProductionHasLockedLink?.ProjectUnitFactorId.HasValue == true )
					{
						result = RightType.VisibleButProtected;
						return result;
					}
				}
				if( HealthUnitId.HasValue )
				{ 
					var healthUnitResult = this.Module.InstanceFor<HealthUnitDataProvider>( HealthUnitDataProvider.Description ).GetHealthUnit( this.HealthUnitId.Value );
					if( this.CheckBusinessResult( healthUnitResult ) && healthUnitResult.Value != null )
					{
						if( healthUnitResult.Value.InputUnitFactor == HealthInputKind.Number )
						{
							result = RightType.VisibleButProtected;
						}
					}
				}
				return result;
			}
		}
		
	}
}
