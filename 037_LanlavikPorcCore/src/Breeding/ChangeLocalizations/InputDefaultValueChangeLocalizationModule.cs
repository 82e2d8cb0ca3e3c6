/*
 * Read-only module behind the default-value form, holding a DefaultValueChangeLocalization as its
 * current entity. Each time the entity view instance is initialized, the module passes its
 * navigation context into the view. The view's localization lookup reads that context to fill in
 * the production unit.
 */
namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
	using Lanlavik.Porc.Core.Common.Modules;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Data;
	using Lanlavik.ComponentModel;
	using Lanlavik.Windows.Lookups.Internal;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputDefaultValueChangeLocalization;

	public class InputDefaultValueChangeLocalizationModule : POInputItemModule<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView>
	{
		public InputDefaultValueChangeLocalizationModule()
			: base(UIModuleBaseOptions.ReadOnly)
        {
			DefaultValueChangeLocalizationView.DefaultValueChangeLocalizationViewInstance.Initialized += DefaultValueChangeLocalizationViewInstance_Initialized;
        }

		#region Form structure analysis
		static public readonly ObjectDescription<InputDefaultValueChangeLocalizationModule> InputDefaultValueChangeLocalizationModuleDescription = new ObjectDescription<InputDefaultValueChangeLocalizationModule>(ObjectScope.Instance);

		private void DefaultValueChangeLocalizationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueChangeLocalization, DefaultValueChangeLocalizationView> e)
		{
			// The view's lookup initializer reads ProductionUnitId.Value from this context, so it
			// fails when the context is missing or has no production unit.
			e.EntityView.CurrentNavigationContext = CurrentNavigationContext;
		}

		#endregion Form structure analysis

		#region Initialize

		/// <summary>
		/// The form calls this with the caller's default-value entity, which replaces the entity
		/// the module held.
		/// </summary>
		public void Initialize(DefaultValueChangeLocalization entity)
        {
			CurrentEntity = entity;
		}

		#endregion Initialize
	}
}
