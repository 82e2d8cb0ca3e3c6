/*
 * Provides a lookup of weaning sows in the current production unit, resolved by key, by a filtered
 * search, or by typed text. LoadEntities returns an empty list until filter params exist, and
 * otherwise loads at most CountMax sows matching the criteria. Typed text is accepted only when
 * the first search hit's RegisterNo equals it, and RegisterNo is also what the lookup displays.
 */
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	public class LookupWeaningSowModule : UICustomLookupModule<LookupWeaningSowModule, WeaningSow, InputBreedingWeaning.WeaningSowView, System.Guid, LookupParamsEmpty>
	{
		private NavigationContext CurrentNavigationContext
		{
			get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}

		#region Constructors

		protected override WeaningSow KeyToEntity(System.Guid key)
		{
			return InstanceFor<WeaningSowDataProvider>(WeaningSowDataProvider.Description).LoadSow(CurrentNavigationContext.ProductionUnitId.Value, key);
		}

		protected override IEnumerable<WeaningSow> LoadEntities()
		{
			if (FilterParams == null)
			{
				return new List<WeaningSow>();
			}

			var businessResult = InstanceFor<WeaningSowDataProvider>(WeaningSowDataProvider.Description).LoadSows(
				UserContext.Current.Specification.Id ,
				CurrentNavigationContext.ProductionUnitId.Value,
				(string)FilterParams.Criteria,
				FilterParams.CountMax.Value);

			CheckBusinessResult(businessResult);

			return businessResult.Value;
		}

		protected override WeaningSow UnknownValueToNewEntity(string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				var businessResult = InstanceFor<WeaningSowDataProvider>(WeaningSowDataProvider.Description).
					LoadSows(
					UserContext.Current.Specification.Id,
					CurrentNavigationContext.ProductionUnitId.Value,
					text,
					1);
				// Asks for a single match. If the search fails, returns no rows, or returns a sow
				// whose RegisterNo differs from the text (for example "123" returning "1234"), the
				// base fallback handles the text.
				if (CheckBusinessResult(businessResult) && businessResult.Value != null && businessResult.Value.Count > 0)
				{
					if (POStringHelper.AreEqual(businessResult.Value[0].RegisterNo, text))
					{
						return businessResult.Value[0];
					}
				}
			}
			return base.UnknownValueToNewEntity(text);
		}

		protected override string ViewToText(WeaningSowView view)
		{
			if (view != null && view.Entity != null)
			{
				return view.Entity.RegisterNo;
			}

			// A null view or a view without an entity shows as empty text rather than failing.
			return string.Empty;
		}

		#endregion
	}
}
