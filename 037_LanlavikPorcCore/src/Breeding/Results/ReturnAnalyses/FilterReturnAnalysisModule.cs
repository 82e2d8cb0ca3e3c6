using System;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Represents a <see cref="POFilterBreedingModule{TEntity,TView}"/> for <see cref="ResultReturnAnalysis.FilterReturnAnalysisView"/>.
	/// </summary>
	public class FilterReturnAnalysisModule : POFilterBreedingModule<FilterReturnAnalysis, ResultReturnAnalysis.FilterReturnAnalysisView>
	{
		/// <summary>
		/// The <see cref="ObjectDescription{T}"/> for this instance.
		/// </summary>
		public static readonly ObjectDescription<FilterReturnAnalysisModule> Description = new ObjectDescription<FilterReturnAnalysisModule>(ObjectScope.View);
		/// <summary>
		/// Returns the initial right type for the Production Unit IDs field.
		/// </summary>
		public RightType ProductionUnitIdsRightType
		{
			get
			{
				// Several breeding production units give the field RightType.None; with one or
				// none it is NoneAndExplicitOnly.
				if (InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
				{
					return RightType.None;
				}

				return RightType.NoneAndExplicitOnly;
			}
		}

		/// <summary>
		/// Returns the initial right type for the Sows' Group IDs field.
		/// </summary>
		[DependOn("DefaultFilterChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitIds.Count")]
		public RightType SowsGroupIdsRightType
		{
			get
			{
				// Any is false on an empty preference list, so the field gets None when no unit
				// takes sow group input.
				if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
				{
					// Count != 1 covers both zero and several selected production units; either
					// makes the field read-only.
					if (CurrentItem.ProductionUnitIds.Count != 1)
					{
						return RightType.ReadOnly;
					}

					return RightType.NoneAndExplicitOnly;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Returns the initial right type for the Localization IDs field.
		/// </summary>
		[DependOn("DefaultFilterChanged")]
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitIds.Count")]
		public RightType LocalizationIdsRightType
		{
			get
			{
				// Same rule as SowsGroupIdsRightType, keyed on IsInputLocalization and recomputed
				// on the same three triggers.
				if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
				{
					if (CurrentItem.ProductionUnitIds.Count != 1)
					{
						return RightType.ReadOnly;
					}

					return RightType.NoneAndExplicitOnly;
				}
				else
				{
					return RightType.None;
				}
			}
		}

		/// <summary>
		/// Returns the initial right type for the Breed IDs field.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BreedIdsRightType
		{
			get
			{
				// Unlike the group and localization rights, this does not depend on how many
				// production units are selected.
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
				{
					return RightType.None;
				}

				return RightType.NoneAndExplicitOnly;
			}
		}

		/// <summary>
		/// Returns the initial right type for the Operator Third IDs field.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorThirdIdsRightType
		{
			get
			{
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator))
				{
					return RightType.None;
				}

				return RightType.NoneAndExplicitOnly;
			}
		}

		/// <summary>
		/// Returns the initial right type for the Birth Third IDs field.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BirthThirdIdsRightType
		{
			get
			{
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth))
				{
					return RightType.None;
				}

				return RightType.NoneAndExplicitOnly;
			}
		}

		/// <summary>
		/// Returns the initial right type for the Origin Third IDs field.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OriginThirdIdsRightType
		{
			get
			{
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin))
				{
					return RightType.None;
				}

				return RightType.NoneAndExplicitOnly;
			}
		}

		/// <summary>
		/// Overrided.
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();

			// Both handlers are keyed by this module's FilterLiteralExpressionAdapter instance, so
			// only remark lookups raised through that adapter get these parameters.
			LookupRemarkListValueModule.LookupEvents[InstanceFor(FilterLiteralExpressionAdapter.Description)].Initialize += LookupRemarkListValueModule_Initialize;
			LookupRemarkBooleanListValueModule.LookupEvents[InstanceFor(FilterLiteralExpressionAdapter.Description)].Initialize += LookupRemarkBooleanListValueModule_Initialize;
		}

		private static void LookupRemarkListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
		{
			// A sender that is not a FilterField leaves the parameters untouched.
			var filterField = sender as FilterField;
			if (filterField != null)
			{
				e.Params.ConceptKind = RemarkConceptKind.ReturnTypes;

				e.Params.IsPreviewed = false;
				// Guid(string) throws FormatException when the field Id is not a GUID string, and
				// ArgumentNullException when it is null.
				e.Params.RemarkId = new Guid(filterField.Id);
			}
		}

		private static void LookupRemarkBooleanListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
		{
			e.Params.IsPreviewed = false;
		}

		/// <summary>
		/// Overrided.
		/// </summary>
		protected override void OnApplyFilters()
		{
			//Avoid a filter with the SowsGroupIds or LocalizationIds parameter if the filter already has other parameters
			if (this.IsAdvancedMode && CurrentItem.ProductionUnitIds.Count > 1)
			{
				// This matches the ReadOnly right these fields get when the unit count is not 1,
				// so values typed in earlier are not applied.
				CurrentItem.SowsGroupIds.Clear();
				CurrentItem.LocalizationIds.Clear();
			}

			// Clearing must come before the base call so the emptied lists are the ones applied.
			base.OnApplyFilters();
		}
	}
}
