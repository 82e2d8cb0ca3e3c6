using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp;
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps {
    /// <summary>
    /// Description of the module <see cref="Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUp"/> entity.
    /// This module is dedicated to the filter view <see cref="Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp.FilterBatchesFollowUpView"/>.
    /// </summary>
    public partial class FilterBatchesFollowUpModule : POFilterBreedingNavigationModule<FilterBatchesFollowUp, FilterBatchesFollowUpView>
    {
		/// <summary>
		/// Gets the <see cref="ObjectDescription{TObject}"/> of the <see cref="FilterBatchesFollowUpModule"/> module.
		/// </summary>
		public static readonly ObjectDescription<FilterBatchesFollowUpModule> Description = new ObjectDescription<FilterBatchesFollowUpModule>(ObjectScope.Session);
		
		/// <summary>
		/// Gets the batches management preference of the current production unit.
		/// </summary>
		[DependOn("CurrentItem.ProductionUnitId")]
		private Preferences.PreferenceBatchesManagement PreferenceBatchesManagement
		{
			// Returns null when there is no current item or no production unit is selected, so
			// callers must check for null.
			get
			{
				// GuidHelper.IsNullOrEmpty treats both a null id and Guid.Empty as "no unit
				// selected".
				if (this.CurrentItem == null || GuidHelper.IsNullOrEmpty(this.CurrentItem.ProductionUnitId))
				{
					return null;
				}
				// Looked up again on every read; the DependOn attributes make bindings refresh
				// when ProductionUnitId changes.
				return BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitId);
			}
		}
		
		/// <summary>
		/// Gets the <see cref="RightType.ReadWrite"/> right if the batches management mode is "with batch".
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BatchManagementRightType
		{
			// Any mode other than WithoutBatch shows the batch fields. With no preference, this
			// and NoBatchManagementRightType are both Invisible.
			get
			{
				return PreferenceBatchesManagement != null && PreferenceBatchesManagement.BatchesManagementMode != Core.Breeding.Preferences.BatchesManagementMode.WithoutBatch
					? RightType.ReadWrite
					: RightType.Invisible;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="RightType.ReadWrite"/> right if the batches management mode is "without batch".
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType NoBatchManagementRightType
		{
			// Exactly the complement of BatchManagementRightType whenever a preference exists, so
			// exactly one of the two sets of fields is visible.
			get
			{
				return PreferenceBatchesManagement != null && PreferenceBatchesManagement.BatchesManagementMode == Core.Breeding.Preferences.BatchesManagementMode.WithoutBatch
					? RightType.ReadWrite
					: RightType.Invisible;
			}
		}
		
		public FilterBatchesFollowUpModule()
		{
		}
		
		/// <summary>
		/// Subscribes once for the type to a static descriptor's event; the handler runs on the
		/// module that holds the FilterBatchesFollowUpView being validated.
		/// </summary>
		static FilterBatchesFollowUpModule()
		{
			FilterBatchesFollowUpView.FilterBatchesFollowUpViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView>>(OnFilterBatchesFollowUpViewInstance_Validating);
		}
		
		private static void OnFilterBatchesFollowUpViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView> e)
		{
			var module = e.EntityView.Module as FilterBatchesFollowUpModule;
			if (module != null)
			{
				module.FilterBatchesFollowUpViewInstance_Validating(sender, e);
			}
		}
		
		private void FilterBatchesFollowUpViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterBatchesFollowUp, FilterBatchesFollowUpView> e)
		{
			// Uses the current unit's batch mode to pick which business rules apply to the filter
			// being edited.
			Preferences.PreferenceBatchesManagement preference = this.PreferenceBatchesManagement;
			if (preference == null)
			{
				return;
			}
			e.EntityView.CheckBusinessResult (BatchesFollowUpRule.CheckFilterBatchesFollowUp (e.EntityView.UpdatingEntity, preference.BatchesManagementMode));
		}

        /// <summary>
        /// base.Initialize must run first so that NavigationManager exists before the handler is
        /// attached.
        /// </summary>
        public override void Initialize (Windows.Data.Internal.IUIModule module)
		{
			base.Initialize (module);
			this.NavigationManager.ChangeExecute += new EventHandler<Core.Company.Navigations.NavigationExecuteEventArgs> (this.NavigationManager_ChangeExecute);
		}
		
		/// <summary>
		/// Copies the production unit picked in navigation into the filter and toggles
		/// ProductionUnitChanged so that bindings notice the change.
		/// </summary>
		private void NavigationManager_ChangeExecute (object sender, Core.Company.Navigations.NavigationExecuteEventArgs e)
		{
			// BeginEdit opens an edit on the current item before ProductionUnitId is written.
			this.CurrentItem.BeginEdit();
			// The cast requires e.ProductionUnit to have a value; a null value throws.
			this.CurrentItem.ProductionUnitId = (Guid)e.ProductionUnit.Value;
			// The flag's value carries no meaning; flipping it is only a change signal.
			this.ProductionUnitChanged = !this.ProductionUnitChanged;
		}
        /// <summary>
        /// Sets the navigation back to the filter's unit before the base class clears the filters.
        /// </summary>
        protected override void OnClearFilters ()
        {
            // Keeps the navigation on the filter's current production unit.
            this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;
			this.ProductionUnitChanged = !this.ProductionUnitChanged;
            base.OnClearFilters();
        }
    }
}
#pragma warning restore 1591
