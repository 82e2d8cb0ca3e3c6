/*
 * Provides a lookup over third sources that resolves a key to one entity, loads the full list, and
 * shows each view by its entity's Name. Both loads go through the third-source data provider with
 * the PO context from the current navigation context, and each result is checked before its value
 * is returned.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using EntityBase = Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Thirds.ThirdSource>;
 
namespace Lanlavik.Porc.Core.Thirds
{
	public class LookupThirdSourceModule : UICustomLookupModule<LookupThirdSourceModule, ThirdSource, ThirdSourceKey>
	{
		protected override ThirdSource KeyToEntity(ThirdSourceKey key)
		{
			// The navigation context is read on every call, not cached.
			BusinessResult<ThirdSource> result = InstanceFor<ThirdSourceDataProvider>(ThirdSourceDataProvider.Description).LoadThirdSource(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, key);
			CheckBusinessResult(result);
			return result.Value;
		}

		protected override IEnumerable<ThirdSource> LoadEntities()
		{
			// The list is loaded with the same PO context as single-key lookups.
			BusinessResult<List<ThirdSource>> result = InstanceFor<ThirdSourceDataProvider>(ThirdSourceDataProvider.Description).LoadThirdSources(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
			CheckBusinessResult(result);
			return result.Value;
		}

		protected override string ViewToText(EntityBase view)
		{
			if (view == null)
			{
				// A null view is rejected rather than shown as empty text.
				throw new ArgumentNullException("view");
			}

			return view.Entity.Name;
		}

	}
}
