/*
 * This lookup lists sows awaiting farrowing and has its own parameter view. LoadEntities asks the
 * provider for the current user, the current production unit and the entity being updated. The
 * visibility flags come from batch-management and production-unit input preferences. The
 * constructor hooks the parameter view's localization lookup so that it offers only breeding
 * localizations of the production unit.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Lookups;
using SowToFarrowView = Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowView;
using SowToFarrowParamsView = Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Module du lookup des truies à mettre bas
    /// </summary>
    public class LookupSowsToFarrowModule : POCustomLookupModule<LookupSowsToFarrowModule, SowToFarrow, SowToFarrowView, Guid, SowToFarrowParams, SowToFarrowParamsView>
    {
        #region Properties

        /// <summary>
        /// This is static and farm-level, so unlike the two preferences below it does not depend on
        /// the navigation context.
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm
        {
            get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
        }        
        
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public bool BatchVisible
        {
            // Batch fields show for every batch-management mode except None.
            get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None; }
        }

        public bool LocalizationVisible
        {
            get { return PreferenceInputProductionUnit.IsInputLocalization; }
        }
        
        #endregion

        #region methods

        /// <summary>
        /// charge un element déja enregistré dans le lookup
        /// </summary>
        protected override SowToFarrow KeyToEntity(Guid key)
        {
            // A single sow is loaded by key alone, without the user or production unit that
            // LoadEntities passes.
            return InstanceFor<SowToFarrowDataProvider>().LoadSow(key);
        }

        /// <summary>
        /// charge la liste des truies à mettre bas
        /// </summary>
        protected override IEnumerable<SowToFarrow> LoadEntities()
        {
            // Params.UpdatingEntity is passed along, so the list the provider returns can depend
            // on which entity is under edit.
            var result = InstanceFor<SowToFarrowDataProvider>().LoadSowsToFarrow(UserContext.Current.Id, InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value, Params.UpdatingEntity);
            
            // The result is checked before Value is returned, so provider errors go through the
            // module's handling instead of surfacing as a bad list.
            CheckBusinessResult(result);

            return result.Value;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public LookupSowsToFarrowModule()
		{
            // The handler is added in the instance constructor to the type-wide LookupEvents
            // entry, so every module instance created adds its own subscription.
            LookupHierarchicalLocalizationModule.LookupEvents[SowToFarrowParamsView.LocalizationIdsProperty].Initialize += LookupSowsToCoverModule_Initialize;
        }

        private void LookupSowsToCoverModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // This matches the default-value module's localization scope: the current production
            // unit and the Breeding sub-stage only.
            e.Params.ProductionUnitId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Breeding };
        }

        #endregion
    }
}
