/*
 * Drives the boar live-stock list filter screen. Each RightType property returns Input or Ignore
 * for one filter field. The ProductionUnitIds right comes from the navigation context, the
 * LocalizationIds right from any unit's input preferences, and the other rights from the input
 * preferences of the production unit selected in the current filter item. After Initialize, a
 * navigation change writes the new production unit into the filter item inside an edit. Clearing
 * filters first pushes the entity's production unit back to the navigation manager and only then
 * runs the base clearing.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoar;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class FilterLiveStockListBoarModule : POFilterBreedingNavigationModule<FilterLiveStockListBoar, FilterLiveStockListBoarView>
    {
        /// <summary>
        /// Droit sur la propriété ProductionUnitId
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {

                // The production unit field is only offered when the navigation context holds more
                // than one breeding production unit; with a single unit the choice is fixed and
                // the field is ignored.
                return (InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit) ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété BreedIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListBoarView.ProductionUnitId))]
        public RightType BreedIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Preferences are looked up for CurrentItem.ProductionUnitId, so switching unit
                // can turn the breed field on or off; it is Input only when that unit's
                // IsInputBreed is set.
                return inputPUnião.IsInputBreed ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété BirthThirdIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListBoarView.ProductionUnitId))]
        public RightType BirthThirdIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Same lookup as the breed right, but keyed on whether the unit asks for the farm
                // of birth.
                return inputPUnião.IsInputStockFarmOfBirth ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété OriginThirdIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListBoarView.ProductionUnitId))]
        public RightType OriginThirdIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Same lookup again, keyed on whether the unit asks for the farm of origin.
                return inputPUnião.IsInputStockFarmOfOrigin ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété LocalizationIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType LocalizationIdsRightType
        {
            // Unlike the other rights, this one ignores the selected unit: localization is Input
            // if any unit's preferences enable it, and Ignore when the preference list is empty,
            // because Any returns false then.
            get
            {
                // Droit
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.Input : RightType.Ignore;
            }
        }

        #region InitializeFunCtions

        public override void Initialize(IUIModule module)
        {
            // The base module is initialized before the handler is attached; each Initialize call
            // attaches the handler once more.
            base.Initialize(module);

            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // BeginEdit is called before the production unit is overwritten, so the change happens
            // inside an edit of the filter item.
            CurrentItem.BeginEdit();
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
        }


        #endregion

        protected override void OnClearFilters()
        {
            // on remet la navigation à produire après que NavigationManager_ChangeExecute est nettoyé la navigation
            NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;

            // The navigation manager is synchronised from CurrentEntity before base.OnClearFilters
            // runs, so the navigation ends up on the entity's unit.
            base.OnClearFilters();
        }

        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ObjectDescription<FilterLiveStockListBoarModule> Description = new ObjectDescription<FilterLiveStockListBoarModule>(ObjectScope.Module);
    }
}
