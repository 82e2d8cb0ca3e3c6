/*
 * A filter module for sow input delay results that sets up production-unit navigation and keeps
 * the Kind filter in line with that unit's preferences. OnInitialized creates a NavigationManager,
 * seeds it with the current unit and, when a unit is present, installs a default filter for that
 * unit with Kind Detection. When navigation picks another unit, the handler writes it into
 * CurrentItem and moves Kind from Covering to Detection if that unit does not accept covering
 * events. A static lookup handler uses the same preference to hide Covering from the kind lookup,
 * and clearing filters pushes the filter's unit back into the navigation manager.
 */
using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Implémentation partielle de la classe FilterSowInputDelayModule
    /// pour UI.
    /// </summary>
    public class FilterSowInputDelayModule : POFilterBreedingModule<FilterSowInputDelay, FilterSowInputDelayView>
    {
        #region Static

        /// <summary>
        /// Description.
        /// </summary>
        public static readonly Lanlavik.ComponentModel.ObjectDescription<FilterSowInputDelayModule> Description = new Lanlavik.ComponentModel.ObjectDescription<FilterSowInputDelayModule>(Lanlavik.ComponentModel.ObjectScope.Local);
        //Navigation
        public NavigationManager NavigationManager {get;set;}
        /// <summary>
        /// The kind lookup handler hangs on a static lookup event, so it is added once for the type
        /// and reads the filter view that opened the lookup.
        /// </summary>
        static FilterSowInputDelayModule()
        {
            LookupInputDelayKindModule.LookupEvents[FilterSowInputDelayView.KindProperty].Initialize += InputDelayKindLookup_Initialize;
        }
        /// <summary>
        /// Initialisation du module.
        /// </summary>
        public override void OnInitialized() 
        {
            //Navigation
            this.NavigationManager = new NavigationManager();
            // Edit when the current context has many breeding production units, Read otherwise;
            // ProductionUnitIdsRightType applies the same rule.
            this.NavigationManager.NavigationRightType = (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit) 
                ? RightType.Edit 
                : RightType.Read;
            // A context with no production unit gives Guid.Empty here.
            this.NavigationManager.ProductionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId ?? Guid.Empty;
            // Subscribed before the default filter is set, so every later unit change from
            // navigation reaches the current filter item.
            this.NavigationManager.ChangeExecute +=new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
            if (!this.NavigationManager.ProductionUnitId.IsNullOrEmpty())
            {
                FilterSowInputDelay currentFilter = new FilterSowInputDelay();
                currentFilter = new FilterSowInputDelay();
                currentFilter.ProductionUnitId = this.NavigationManager.ProductionUnitId.Value;
                currentFilter.Kind = InputDelayKind.Detection;
                this.SetDefaultFilter(currentFilter);
            }
        }

        private void NavigationManager_ChangeExecute( object sender, NavigationExecuteEventArgs e )
        {
            // Opens an edit on the current filter before the unit and, possibly, Kind are changed.
            base.CurrentItem.BeginEdit();
            base.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Example: Kind is Covering and the new unit's preference has IsInputCoveringEvent
            // false, so Kind becomes Detection; any other Kind is kept as is.
            if( ( BreedingPreferenceContext.GetPreferenceInputProductionUnit( base.CurrentItem.ProductionUnitId ).IsInputCoveringEvent == false ) && ( base.CurrentItem.UpdatingEntity.Kind == InputDelayKind.Covering ) )
            {
                base.CurrentItem.Kind=InputDelayKind.Detection;
            }
        }

        /// <summary>
        /// Initialisation du paramètre du lookup des types de l'apport.
        /// </summary>
        private static void InputDelayKindLookup_Initialize(Object sender, InitializeLookupModuleEventArgs<InputDelayKindParams> e)
        {
            // Without a filter view or production unit, Covering stays offered; otherwise the
            // unit's preference decides.
            FilterSowInputDelayView currentItem = sender as FilterSowInputDelayView;
            // With no filter view as sender, or no unit on it, the else branch keeps Covering
            // offered.
            if (currentItem != null && !currentItem.ProductionUnitId.IsNullOrEmpty())
            {
                e.Params.IsCoveringVisible = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(currentItem.ProductionUnitId).IsInputCoveringEvent;
            }
            else
            {
                e.Params.IsCoveringVisible = true;
            }
        }

        /// <summary>
        /// Read again from the navigation context on each get, so it follows the current context
        /// rather than the value set at initialization.
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                return (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit) ? RightType.Edit : RightType.Read;
            }
        }

        protected override void OnClearFilters( )
        {
            // Copied before the base clear runs, so the navigation manager shows the unit the
            // filter held at that moment.
            this.NavigationManager.ProductionUnitId = base.CurrentItem.ProductionUnitId;
            base.OnClearFilters();
        }

        #endregion
    }
}
