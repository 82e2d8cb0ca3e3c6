/*
 * Filter module for breeder persistence results. It exposes read/write rights and display flags
 * worked out from the current filter item and the breeding preferences of its production unit.
 * Initialize has to run before the rest. It wires the navigation manager's ChangeExecute so the
 * filter moves to the newly chosen production unit and drops its batch and sow group choices. It
 * also hooks the localization lookup so that lookup is scoped to that unit. Clearing filters
 * pushes the entity's production unit back into navigation before the base clear runs.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Results.BreederPersistences.ResultBreederPersistence;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;
using System.Linq;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
	public class FilterBreederPersistenceModule : POFilterBreedingNavigationModule<FilterBreederPersistence, FilterBreederPersistenceView>
	{
		#region Description
		public static readonly ObjectDescription<FilterBreederPersistenceModule> Description = new ObjectDescription<FilterBreederPersistenceModule>(ObjectScope.Control);
		#endregion

		#region Rights management
		public Lanlavik.Rights.RightType ProductionUnitIdsRightType
		{
			// The production unit field is writable only when the current navigation context
			// reports HasManyBreedingProductionUnit; otherwise its right is None.
			get { return (this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit) ? RightType.ReadWrite : RightType.None; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public Lanlavik.Rights.RightType BatchIdsRightType
		{
			// Batch choice is writable for any batch management mode of the current unit other
			// than None.
			get { return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.None ? RightType.ReadWrite : RightType.None; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public Lanlavik.Rights.RightType SowsGroupIdsRightType
		{
			// Sow group choice follows the unit's input preference IsInputSowGroup.
			get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId).IsInputSowGroup ? RightType.ReadWrite : RightType.None; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public Lanlavik.Rights.RightType LocalizationIdsRightType
		{
			get
			{
				var preferenceInputProductionUnit = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
				return !preferenceInputProductionUnit.IsInputLocalization ? RightType.None : RightType.ReadWrite;
			}
		}
		#endregion

		#region Parity field
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.OperatorParity")]
		[DependOn("DefaultFilterChanged")]
		public bool IsCompareOperatorParity
		{
			// Any non-null operator sets this flag, including Between, so for Between both parity
			// flags are true.
			get { return CurrentItem.OperatorParity != null; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.OperatorParity")]
		[DependOn("DefaultFilterChanged")]
		public bool IsCompareOperatorParityBetween
		{
			get { return CurrentItem.OperatorParity == CompareOperator.Between; }
		}

		[DependOn("CurrentItem.LastEventKind")]
		[DependOn("DefaultFilterChanged")]
		public bool IsLastEvent
		{
			// Any last event kind other than None sets this flag.
			get { return CurrentItem.LastEventKind != Breeding.BreedingEventKind.None; }
		}
		#endregion

		#region Initialize

		public override void Initialize(IUIModule module)
		{
			base.Initialize(module);
			NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
			LookupHierarchicalLocalizationModule.LookupEvents[FilterBreederPersistenceView.LocalizationIdsProperty].Initialize += LookupLocalization_Initialize;
		}
		private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
		{
			// The item enters edit mode before it is changed. The batch and sow groups picked
			// under the previous unit are cleared so they do not carry over to the new one.
			CurrentItem.BeginEdit();
			CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
			CurrentItem.BatchId = null;
			CurrentItem.SowsGroupIds.Clear();
		}

		private void LookupLocalization_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			// The lookup is read at its initialization, so it uses whatever production unit the
			// filter holds at that moment, limited to Period sub-stages.
			e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
			e.Params.SubStageTypes = (new[] { SubStageType.Period }).ToList<SubStageType>();
		}

		protected override void OnClearFilters()
		{
			// Navigation is set back to the entity's production unit before the base clear runs.
			NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;
			base.OnClearFilters();
		}
		#endregion
	}
}
