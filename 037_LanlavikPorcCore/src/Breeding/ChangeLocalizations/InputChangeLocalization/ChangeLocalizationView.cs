namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalization
{
	using System.CodeDom.Compiler;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
	using static Lanlavik.Porc.Core.BusinessErrorKindsCore;

	public class ChangeLocalizationView : EntityViewBase<ChangeLocalization>
	{

		public ChangeLocalizationView()
			: base()
		{
			LookupHierarchicalLocalizationModule.LookupEvents[ChangeLocalizationView.NewLocalizationIdProperty].Initialize += this.LookupLocalization_Initialize;
			ChangeLocalizationViewInstance.Validating += this.ChangeLocalizationViewInstance_Validating;
		}

		public void LookupLocalization_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
			e.Params.SubStageTypes = new System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Localizations.SubStageType> { SubStageType.UnitProduction };
		}

		public NavigationContext CurrentNavigationContext
		{
			get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}


		#region Properties
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityInstanceProperty<ChangeLocalization, ChangeLocalizationView> ChangeLocalizationViewInstance = new EntityInstanceProperty<ChangeLocalization, ChangeLocalizationView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Guid> SowIdProperty = new EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Guid>("SowId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Nullable<System.Guid>> OldLocalizationIdProperty = new EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Nullable<System.Guid>>("OldLocalizationId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Nullable<System.Guid>> NewLocalizationIdProperty = new EntityValueProperty<ChangeLocalization, ChangeLocalizationView, System.Nullable<System.Guid>>("NewLocalizationId");


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid SowId
		{
			get { return this.GetValue<System.Guid>((IInputPropertyDescriptor<System.Guid>)(SowIdProperty)); }
			set { this.SetValue<System.Guid>((IInputPropertyDescriptor<System.Guid>)(SowIdProperty), value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> OldLocalizationId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(OldLocalizationIdProperty)); }
			set { this.SetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(OldLocalizationIdProperty), value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> NewLocalizationId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(NewLocalizationIdProperty)); }
			set { this.SetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(NewLocalizationIdProperty), value); }
		}
		#endregion

		#region Derived Properties
		[DependOn("OldLocalizationId")]
		public string LocalizationFullPathCode
		{
			get
			{
				string result = string.Empty;
				if (!GuidHelper.IsNullOrEmpty(OldLocalizationId))
				{
					BusinessResult<string> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
																  .GetFullPathCode(OldLocalizationId.Value);
					CheckBusinessResult(businessResult);
					result = businessResult.IsSuccess ? businessResult.Value : string.Empty;
				}

				return result;
			}
		}

		[DependOn("SowId")] public ChangeLocalizationSow Sow
		{
			get
			{
				if (GuidHelper.IsNullOrEmpty(SowId))
					return null;
				return Module.InstanceFor<ChangeLocalizationSowDataProvider>(ChangeLocalizationSowDataProvider.Description)
															  .LoadSow(CurrentNavigationContext.ProductionUnitId.Value, SowId);
			}
		}

		[DependOn("SowId")] public string RegisterNoForSort
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId)){
					return Lanlavik.Porc.Core.Breeding.BreederRule.RegisterNoForSort(Sow.RegisterNo);
				}
				return null;
				
			}
		}
		#endregion Derived Properties

		#region Events

		private void ChangeLocalizationViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ChangeLocalization, ChangeLocalizationView> e)
		{
			if (!e.EntityView.Module.States.IsActive(InputChangeLocalizationModule.PreLoadState))
			{
				e.EntityView.CheckBusinessResult(ChangeLocalizationRule.CheckChangeLocalization(e.EntityView.UpdatingEntity));
			}
		}

		#endregion Events
	}
}
