namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Lookup module used for selecting a Sow to cover
    /// </summary>
    public class LookupSowsToCoverModule : Core.Common.Modules.POCustomLookupModule<LookupSowsToCoverModule, SowToCover, InputBreedingCovering.SowToCoverView, System.Guid, CoveringSowParams, InputBreedingCovering.CoveringSowParamsView>
    {
        /// <summary>
        /// Gets préférence de saisie farm
        /// </summary>
        public static Preferences.PreferenceInputFarm PreferenceInputFarm { get { return Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; } }

        /// <summary>
        /// Gets préférence de saisie UP
        /// </summary>
        public Preferences.PreferenceInputProductionUnit PreferenceInputProductionUnit { get { return Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); } }

        /// <summary>
        /// Gets préférence de la gestion des bandes
        /// </summary>
        public Preferences.PreferenceBatchesManagement PreferenceBatchesManagement { get { return Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); } }

        /// <summary>
        /// Saisie de la bande visible? (true si gestion des bandes autre que par UP)
        /// </summary>
        public bool BatchVisible { get { return (PreferenceBatchesManagement.BatchesManagementMode != Core.Breeding.Preferences.BatchesManagementMode.PerProductionUnit); } }

        /// <summary>
        /// Gets Le droit associé à la saisie de la bande si mode de gestion des bandes renseigné ailleurs que par UP
        /// </summary>
        [Lanlavik.Data.DependOn("Params.IsSow")]
        public Rights.RightType SowBatchRightType
        {
            // Recomputed when Params.IsSow changes; a null IsSow counts as false and gives
            // read-only access.
            get
            {
                // In per-production-unit batch mode the batch field is hidden (see BatchVisible),
                // so no right is granted at all.
                if (PreferenceBatchesManagement.BatchesManagementMode == Core.Breeding.Preferences.BatchesManagementMode.PerProductionUnit)
                {
                    // Pas de droit à pointer
                    return Rights.RightType.NoRight;
                }
                else
                {
                    // Droit de saisie
                    if (!this.Params.IsSow.GetValueOrDefault())
                        return Rights.RightType.Read;
                    else
                        return Rights.RightType.Write;
                }
            }
        }

        /// <summary>
        /// Gets Le droit associé à la saisie du Sevré depuis le
        /// Indicateur IsSow mis à 0)
        /// </summary>
        [Lanlavik.Data.DependOn("Params.IsSow")]
        public Rights.RightType SowWeanedSinceRightType
        {
            // Same rule as SowBatchRightType without the batch mode check: editable only when
            // IsSow is true, read-only when false or null.
            get
            {
                // Droit de saisie
                if (!this.Params.IsSow.GetValueOrDefault())
                    return Rights.RightType.Read;
                else
                    return Rights.RightType.Write;
            }
        }

        /// <summary>
        /// Gets si la chaleurs n'Etes pas gérées
        /// </summary>
        public bool IsNotInputHeatManaging { get { return (!(PreferenceInputProductionUnit.IsInputHeatManaging)); } }

        /// <summary>
        /// Saisie de la localisation visible? (true si Saisie de la localisation)
        /// </summary>
        public bool LocalizationVisible { get { return PreferenceInputProductionUnit.IsInputLocalization; } }

        /// <summary>
        /// Load entity by key
        /// </summary>
        protected override SowToCover KeyToEntity(System.Guid key)
        {
            // Loads a SowToCover by key; unlike LoadEntities this call does not depend on the user
            // or the current production unit.
            return InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSowToCover(key);
        }

        /// <summary>
        /// LoadEntities() : List de Sow to cover
        /// </summary>        
        protected override System.Collections.Generic.IEnumerable<SowToCover> LoadEntities()
        {
            // The list depends on the current user, the current production unit and the entity
            // being updated, so the same lookup can return different sows for each.
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowToCover>> result = InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSowsToCover(Core.UserContext.Current.Id, this.InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, this.Params.UpdatingEntity);
            // The result is checked before Value is returned so a failed load is reported rather
            // than shown as an empty list.
            this.CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Constructeur du module.
        /// </summary>
        public LookupSowsToCoverModule()
            : base()
        {
            // Surcharge l'initialize du lookup Hierarchical Localization afin d'y affecter les ProductionUnitId et Stage (Mise bas)
            Common.Localizations.LookupHierarchicalLocalizationModule.LookupEvents[InputBreedingCovering.CoveringSowParamsView.LocalizationIdsProperty].Initialize += new System.EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Common.Localizations.HierarchicalLocalizationParams>>(LookupSowsToCoverModule_Initialize);
        }

        /// <summary>
        /// Runs whenever the localization lookup bound to
        /// CoveringSowParamsView.LocalizationIdsProperty is initialized, so it is limited to the
        /// production unit in the current navigation context.
        /// </summary>
        void LookupSowsToCoverModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Common.Localizations.HierarchicalLocalizationParams> e)
        {
            // Affecte à DataParams le ProductionUnitId de la navigation courante   
            e.Params.ProductionUnitId = this.InstanceFor<Core.Company.Navigations.NavigationDataProvider>(Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // Only farrowing sub-stages are offered, so the localization picker lists farrowing
            // locations and nothing else.
            e.Params.SubStageTypes = new System.Collections.Generic.List<Common.Localizations.SubStageType>() { Common.Localizations.SubStageType.Farrowing };
        }
    }
}
