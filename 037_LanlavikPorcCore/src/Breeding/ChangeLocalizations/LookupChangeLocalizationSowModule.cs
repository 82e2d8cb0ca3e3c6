/*
 * Lookup over the sows whose localization can be changed, keyed by sow id and displayed by
 * register number. Lists are loaded for the current navigation context's production unit, filtered
 * by the criteria and capped by the count in the filter parameters. A single key is resolved
 * without a production unit.
 */
namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalization;
	using Lanlavik.Porc.Core.Company.Navigations;

    public class LookupChangeLocalizationSowModule : UICustomLookupModule<LookupChangeLocalizationSowModule, ChangeLocalizationSow, ChangeLocalizationSowView, Guid, Lanlavik.Windows.Lookups.Internal.LookupParamsEmpty>
	{
		public static PreferenceInputFarm PreferenceInputFarm
		{
			get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
		}
		protected override ChangeLocalizationSow KeyToEntity(Guid key)
		{
			return InstanceFor<ChangeLocalizationSowDataProvider>(ChangeLocalizationSowDataProvider.Description).LoadSow(key);
		}

		protected override IEnumerable<ChangeLocalizationSow> LoadEntities()
		{
			// With no filter parameters, no query is made and the list comes back empty.
			if (FilterParams == null)
			{
				return new List<ChangeLocalizationSow>();
			}
			// The production unit is read with .Value, so a navigation context without one throws
			// InvalidOperationException here. The result is checked before its Value is returned.
			BusinessResult<List<ChangeLocalizationSow>> result = InstanceFor<ChangeLocalizationSowDataProvider>(ChangeLocalizationSowDataProvider.Description).LoadSows(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, FilterParams.Criteria, FilterParams.CountMax.Value);
			this.CheckBusinessResult(result);
			return result.Value;
		}

		protected override string ViewToText(ChangeLocalizationSowView view)
		{
			if (view == null) throw new ArgumentNullException("view");
			return view.Entity.RegisterNo;
		}
	}
}
