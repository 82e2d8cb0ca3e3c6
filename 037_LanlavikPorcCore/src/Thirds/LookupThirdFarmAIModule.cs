/*
 * Supplies a lookup of AI entries for the farm in the current navigation context, limited to the
 * third ids carried by the entity being updated. KeyToEntity loads one entry by its Guid key, and
 * LoadEntities loads the list with the last flag false. When the typed text matches no listed
 * entry, UnknownValueToNewEntity reloads with that flag true and picks an entry by name or site
 * number. Every data call reads FarmId.Value, so a context without a farm id throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds.Lookups;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Thirds
{
	public class LookupThirdFarmAIModule : UICustomLookupModule<LookupThirdFarmAIModule, ThirdFarmAI, ThirdFarmAIView, Guid, ThirdFarmAIParams>
	{
		protected override ThirdFarmAI KeyToEntity(Guid key)
		{
			NavigationContext currentNavigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
			BusinessResult<ThirdFarmAI> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadFarmAI(currentNavigationContext.FarmId.Value, key);
			// The return of the check is not used here, so Value is returned whatever it reports;
			// UnknownValueToNewEntity uses the check's result as a guard instead.
			base.CheckBusinessResult(businessResult);
			return businessResult.Value;
		}

		protected override IEnumerable<ThirdFarmAI> LoadEntities()
		{
			NavigationContext currentNavigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
			BusinessResult<List<ThirdFarmAI>> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadFarmAIs(currentNavigationContext.FarmId.Value, base.Params.UpdatingEntity.ThirdIds, false);
			base.CheckBusinessResult(businessResult);
			return businessResult.Value;
		}

		protected override string ViewToText(ThirdFarmAIView view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			// Name is preferred; an entry with a null or empty name shows its site number, e.g.
			// Name "" and SiteNumber "12" displays "12".
			if (!string.IsNullOrEmpty(view.Entity.Name))
			{
				return view.Entity.Name;
			}
			return view.Entity.SiteNumber;
		}

		protected override ThirdFarmAI UnknownValueToNewEntity(string text)
		{
			ThirdFarmAI result = null;
			// Null or empty text returns null without any data call.
			if (!string.IsNullOrEmpty(text))
			{
				NavigationContext currentNavigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
				BusinessResult<List<ThirdFarmAI>> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadFarmAIs(currentNavigationContext.FarmId.Value, base.Params.UpdatingEntity.ThirdIds, true);
				if (base.CheckBusinessResult(businessResult))
				{
					// Takes the first entry whose name or site number equals the text under
					// POStringHelper.AreEqual; null when none matches or the check fails.
					result = businessResult.Value.FirstOrDefault((ThirdFarmAI item) => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.SiteNumber, text));
				}
			}
			return result;
		}
	}
}
