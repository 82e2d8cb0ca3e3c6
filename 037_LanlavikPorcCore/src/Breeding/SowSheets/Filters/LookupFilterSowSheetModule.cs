/*
 * Backs a sow lookup that searches sows of the current navigation production unit through
 * FilterSowSheetDataProvider and shows each sow by its register number. The list load uses the
 * filter criteria and CountMax together with the OnlyPresent and OnlySows flags from Params. Typed
 * text that matches no known entry is searched again with a limit of one. The single hit is kept
 * only if its register number equals the text; otherwise the base fallback applies.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters {
	/// <summary>
	/// LookupFilterSowSheetModule is a wizard helper to field LookupFilterSowSheet.
	/// </summary>
	public class LookupFilterSowSheetModule : UICustomLookupModule<LookupFilterSowSheetModule, FilteredSow, FilteredSowView, Guid, FilteredSowParams> {

		protected override FilteredSow KeyToEntity(Guid key) {
			return this.InstanceFor<FilterSowSheetDataProvider>(FilterSowSheetDataProvider.Description).LoadSow(key);
		}

		protected override IEnumerable<FilteredSow> LoadEntities() {
			// With no filter parameters nothing is queried and the lookup shows an empty list.
			if (this.FilterParams != null) {
				// Both ProductionUnitId and CountMax are nullable and read with Value, so they
				// must be set before loading.
				var req = this.InstanceFor<FilterSowSheetDataProvider>(FilterSowSheetDataProvider.Description).LoadSows(this.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, this.FilterParams.Criteria, this.FilterParams.CountMax.Value, this.Params.Entity.OnlyPresent, this.Params.Entity.OnlySows);
				this.CheckBusinessResult(req);
				return req.Value;
			} else {
				return new List<FilteredSow>();
			}
		}

		protected override FilteredSow UnknownValueToNewEntity(string text) {
			if (!String.IsNullOrEmpty(text)) {
				// The typed text replaces the criteria and the result count is capped at 1, so
				// only the first hit is ever checked.
				var req = this.InstanceFor<FilterSowSheetDataProvider>(FilterSowSheetDataProvider.Description).LoadSows(this.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, text, 1, this.Params.Entity.OnlyPresent, this.Params.Entity.OnlySows);

				// A hit is accepted only when its register number matches the text by
				// POStringHelper.AreEqual, so a partial match such as text "12" finding "123"
				// falls through to the base handling.
				if (CheckBusinessResult(req) && req.Value != null && req.Value.Count > 0 && POStringHelper.AreEqual(req.Value[0].RegisterNo, text)) {
					return req.Value[0];
				}
			}
			return base.UnknownValueToNewEntity(text);
		}

		protected override String ViewToText(FilteredSowView view) {
			if (view == null) {
				throw new ArgumentNullException("view");
			}

			return view.Entity.RegisterNo;
		}

		protected override void OnInitialize(InitializeTrigger trigger, ref object param) {
			base.OnInitialize(trigger, ref param);
			// The right value below is static and read from preferences, so bindings are told to
			// re-read it on each initialization.
			this.RaisePropertyChanged("IsInputAdditionalNoRightType");
		}

		public static RightType IsInputAdditionalNoRightType {
			get {
				return (BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo) ? RightType.Yes : RightType.No;
			}
		}
	}
}
