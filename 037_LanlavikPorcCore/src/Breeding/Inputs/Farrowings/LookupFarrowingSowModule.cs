/*
 * This lookup offers sows of the current production unit for farrowing input. A key is resolved to
 * one sow, and typed criteria are resolved to up to CountMax matches for autocompletion. Text the
 * lookup does not know is accepted only when the first sow found has exactly that register number.
 * The register number is also the displayed text, so what is shown and what is typed match. The
 * navigation context is fetched again on each access.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using FarrowingSowView = Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.FarrowingSowView;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
	public class LookupFarrowingSowModule : UICustomLookupModule<LookupFarrowingSowModule, FarrowingSow, FarrowingSowView, Guid, LookupParamsEmpty>
	{
		#region Lookup

		// Pour l'initialisation avec une valeur associée
		protected override FarrowingSow KeyToEntity(Guid key)
		{
			return
				InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description)
					.LoadSow(CurrentNavigationContext.ProductionUnitId.Value, key);
		}

		// charge la liste pour la saisie semi-auto
		// Load la liste des elmts du lookup
		protected override IEnumerable<FarrowingSow> LoadEntities()
		{
			// Without filter parameters, an empty list is returned and the provider is never
			// called.
			if (FilterParams == null)
			{
				return new List<FarrowingSow>();
			}

			var loadSows = InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description)
				  .LoadSows(CurrentNavigationContext.ProductionUnitId.Value, (string)FilterParams.Criteria, FilterParams.CountMax.Value);

			// The result is checked before Value is read, so provider errors go through the
			// module's handling first.
			CheckBusinessResult(loadSows);

			return loadSows.Value;
		}

		// Recherche la truie saisie quand la valeur est inconnue du lookup
		protected override FarrowingSow UnknownValueToNewEntity(string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				var loadSows = InstanceFor<FarrowingSowDataProvider>()
					.LoadSows(CurrentNavigationContext.ProductionUnitId.Value, text, 1);

				// For example, if "1234" is typed and the first row returned has register number
				// "12345", the comparison fails and the base behaviour applies instead.
				if (CheckBusinessResult(loadSows) && loadSows.Value != null && loadSows.Value.Count > 0 && POStringHelper.AreEqual(loadSows.Value[0].RegisterNo, text))
				{
					return loadSows.Value[0];
				}
			}

			// Empty text and text without an exact first match both fall back to the base lookup
			// behaviour.
			return base.UnknownValueToNewEntity(text);
		}

		// code métier d'affichage dans les lookup
		protected override string ViewToText(FarrowingSowView view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			// The register number is the same value UnknownValueToNewEntity compares typed text
			// against.
			return view.Entity.RegisterNo;
		}

		#endregion

		#region private methods

		private NavigationContext CurrentNavigationContext
		{
			get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}
		#endregion
	}
}
