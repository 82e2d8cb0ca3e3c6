namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputDefaultValueChangeLocalization
{
	using System.CodeDom.Compiler;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using System;
	using System.Collections.Generic;

	public class DefaultValueChangeLocalizationView : EntityViewBase<DefaultValueChangeLocalization>
	{
		#region Properties

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityInstanceProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView> DefaultValueChangeLocalizationViewInstance = new EntityInstanceProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, System.Nullable<System.Guid>>("LocalizationId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, System.Nullable<bool>> NoLocalizationProperty = new EntityValueProperty<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, System.Nullable<bool>>("NoLocalization");

		#region For Lookup Core
		public NavigationContext CurrentNavigationContext { get; set; }

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(LocalizationIdProperty)); }
			set { this.SetValue<System.Nullable<System.Guid>>((IInputPropertyDescriptor<System.Nullable<System.Guid>>)(LocalizationIdProperty), value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> NoLocalization
		{
			get { return this.GetValue<System.Nullable<bool>>((IInputPropertyDescriptor<System.Nullable<bool>>)(NoLocalizationProperty)); }
			set { this.SetValue<System.Nullable<bool>>((IInputPropertyDescriptor<System.Nullable<bool>>)(NoLocalizationProperty), value); }
		}

		#endregion For Lookup Core
		#endregion Properties

		static DefaultValueChangeLocalizationView()
        {
			#region For Lookup Core
			LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdProperty].Initialize += InputLocalizationLookup_Initialize;
			LocalizationIdProperty.Changing += LocalizationIdProperty_Changing;
			LocalizationIdProperty.Changed += LocalizationIdProperty_Changed;
			NoLocalizationProperty.Changed += NoLocalizationProperty_Changed;
			#endregion For Lookup Core
		}

		private static void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			// The lookup is raised with the view it is bound to as sender.
			var view = sender as DefaultValueChangeLocalizationView;
			if (view != null)
			{
				e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.Value;
			}
			e.Params.SubStageTypes = new List<Lanlavik.Porc.Core.Common.Localizations.SubStageType> { SubStageType.UnitProduction };
		}

		#region For Lookup Core

		private static void LocalizationIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, Guid?> e)
		{
			if (e.ProposedValue.HasValue)
			{
				BusinessResult businessResult = new BusinessResult();
				BusinessResult<Localization> locResult = e.EntityView.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
				businessResult.Merge(locResult);
				if (locResult != null && locResult.IsSuccess && locResult.Value.PlaceNumber == 1)
				{
					businessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", new object[] { e.EntityView.LocalizationFullPathCode(e.ProposedValue.Value) });
				}
				e.BusinessResult.Merge(businessResult);
			}
		}

		private static void LocalizationIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, Guid?> e)
		{
			if (e.CurrentValue.HasValue)
			{
				e.EntityView.NoLocalization = false;
			}
		}
		private static void NoLocalizationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView, bool?> e)
		{
			if (e.CurrentValue.Value)
			{
				e.EntityView.LocalizationId = null;

			}
		}

		private string LocalizationFullPathCode(System.Guid localizationId)
		{
			BusinessResult<string> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
					.GetFullPathCode(localizationId);
			CheckBusinessResult(businessResult);
			return businessResult.IsSuccess ? businessResult.Value : null;
		}

		#endregion For Lookup Core
	}
}
