using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    /// <summary>
    /// Module de filtrage de la fiche des sorties d'élevage
    /// </summary>
    public class FilterWorkSheetBreedingOutputModule : POFilterBreedingNavigationModule<FilterWorkSheetBreedingOutput, FilterWorkSheetBreedingOutputView>
    {
        /// <summary>
        /// Droits liés au Lot
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItem.ToCull")]
        public RightType IsBatchVisibleRightType
        {
            get
            {
                // With no production unit selected there is no preference to read, so the batch
                // filter stays hidden.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                {
                    if (BreedingPreferenceContext.GetPreferenceBatchesManagement(this.NavigationManager.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.NoBatchesManaged
                        ) return RightType.hidden;
                    // A null ToCull counts the same as false, so batches are only editable once
                    // culling is explicitly chosen.
                    if (!CurrentItem.ToCull.HasValue || !CurrentItem.ToCull.Value)
                        return RightType.hidden;
                    return RightType.edit;
                    
                }
                else
                {
                    return RightType.hidden;
                }
            }
        }

        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ObjectDescription<FilterWorkSheetBreedingOutputModule> Description = new ObjectDescription<FilterWorkSheetBreedingOutputModule>(ObjectScope.InstanceScope);

        /// <summary>
        /// The lookup handlers are attached once for the type to the static LookupEvents entries
        /// keyed by the view's property descriptors; they work on the filter view the lookup is
        /// opened from.
        /// </summary>
        static FilterWorkSheetBreedingOutputModule()
        {
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>
                .LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingOutputView.SowsGroupIdsProperty]
                .Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(FilterWorkSheetBreedingOutputModule_Initialize);
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>
                .LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingOutputView.LocalizationIdsProperty]
                .Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnLookupHierarchicalLocalizationModuleInitialize);
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItem.ToCull")]
        [DependOn("IsAdvancedMode")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Like the batch right, this stays hidden when no production unit is set.
                if (!GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) && IsAdvancedMode)
                {
                    if (BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                    {
                        // Sow groups need all three: advanced mode, sow-group input enabled for
                        // the unit, and ToCull true.
                        if (CurrentItem.ToCull.GetValueOrDefault()) return RightType.edit;
                    }
                }
                return RightType.hidden;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public bool CanAdvanceFilters
        {
            get
            {
                // Advanced filters are offered when the unit's preference enables either sow-group
                // or localization input.
                if (!GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                {
                    if (BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                    {
                        return true;
                    }
                    else
                    {
                        if (BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                            return true;
                    }
                }
                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsAdvancedMode")]
        public RightType LocalizationIdRightType
        {
            get
            {
                // Like the other rights, the production unit is checked before reading the
                // preference.
                if (IsAdvancedMode && !GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) && BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                    return RightType.edit;
                return RightType.hidden;
            }
        }
        /// <summary>
        /// Initialisation du module
        /// </summary>
        /// <param name="module">Module parent</param>
        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);
            // The NavigationManager is only read here after base.Initialize, so the subscription
            // follows it.
            this.NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        /// <param name="sender">L'émetteur</param>
        /// <param name="e">Les données associées à l'événement</param>
        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingOutputView;
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingOutputModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }
        /// <param name="sender">L'émetteur</param>
        /// <param name="e">Les données associées à l'événement</param>
        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Localizations offered are limited to the production unit currently being edited and
            // to the Bat sub-stage type.
            e.Params.ProductionUnitId = this.CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Bat };
        }

        /// <param name="sender">L'émetteur</param>
        /// <param name="e">Les données associées à l'événement</param>
        private static void FilterWorkSheetBreedingOutputModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // The sow-group lookup lists only active groups.
            e.Params.IsActive = true;
        }

        /// <summary>
        /// Permet de réinitialiser les filtres sur le changment de navigation
        /// </summary>
        /// <param name="sender">L'expediteur de la demande</param>
        /// <param name="e">Les données associées à la demande</param>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // Batches, sow groups and localizations belong to the earlier production unit, so all
            // three are cleared when the unit changes. The edit is opened here and is not closed
            // in this method.
            this.CurrentItem.BeginEdit();
            // e.ProductionUnit.Value is read without a check, so a change event must carry a
            // production unit.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            this.CurrentItem.BatchIds.Clear();
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
        }
    }
}
