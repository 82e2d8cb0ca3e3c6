/*
 * Serves a lookup of breeders to cull, keyed by Guid. It is scoped to the production unit of the
 * current navigation context. KeyToEntity resolves one selected key and LoadEntities fetches the
 * whole candidate list, each through the culling data provider. Each load result passes through
 * CheckBusinessResult before its value goes back to the lookup base. The visibility flags come
 * from the preferences of the current production unit, so they can change when the navigation
 * context changes. The farm preference comes from the default context without a unit.
 */
using System.Collections.Generic;

using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    public class LookupSowsToCullModule : POCustomLookupModule<LookupSowsToCullModule, ToCullBreeder, InputBreedingOutput.ToCullBreederView, System.Guid, LookupParamsEmpty>
    {
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // This is looked up again on every get rather than cached, so it always follows
                // the production unit currently selected in navigation.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        public bool BatchVisible
        {
            get
            {
                // The batch column shows for every management mode except None, whatever other
                // modes exist.
                return (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None);
            }
        }
        public bool LocalizationVisible
        {
            get
            {
                // Localization shows only when the production unit's input preference enables it.
                return PreferenceInputProductionUnit.IsInputLocalization;
            }
        }

        /// <summary>
        /// This is static and taken from the default context, so it does not depend on the current
        /// production unit.
        /// </summary>
        public static Breeding.Preferences.PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                return Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
            }

        }

        protected override ToCullBreeder KeyToEntity(System.Guid key)
        {
            // Resolves a key chosen in the lookup to its entity, loaded within the current
            // production unit.
            Data.BusinessResult<ToCullBreeder> loadResult = this.InstanceFor<ToCullBreederDataProvider>().LoadSowToCull(this.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value, key);

            this.CheckBusinessResult(loadResult);

            return loadResult.Value;
        }

        protected override IEnumerable<ToCullBreeder> LoadEntities()
        {
            // Fetches every breeder to cull for the current production unit, which the lookup
            // lists as its choices.
            Data.BusinessResult<List<ToCullBreeder>> loadResult = this.InstanceFor<ToCullBreederDataProvider>().LoadSowsToCull(this.InstanceFor<Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);

            this.CheckBusinessResult(loadResult);

            return loadResult.Value;
        }
    }
}
