/*
 * Drives the filter screen for piglet health treatment logs. It validates the filter entity
 * through a shared business rule and keeps the filter's production unit in step with navigation.
 * It also works out from breeding preferences whether the batch, sow group and localization
 * selectors are shown. A static constructor hooks validation once for the whole type, while
 * Initialize hooks navigation for each instance. A 'PreLoad' state, switched by the two public
 * methods, decides whether applying filters keeps or empties the therapeutic class and health
 * reason family selections, so a caller preloading those must include the state before applying
 * and exclude it afterwards.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Module de filtre du traitement en ligne du suivi santé porcelet.
    /// </summary>
    public class FilterLogPigletHealthTreatmentModule : Lanlavik.Porc.Core.Common.Modules.POFilterBreedingNavigationModule<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView>
    {
        #region Champ(s)
        /// <summary>
        /// Description du module.
        /// </summary>
        public static readonly new ObjectDescription<FilterLogPigletHealthTreatmentModule> Description = new ObjectDescription<FilterLogPigletHealthTreatmentModule>(ObjectScope.Execution);

        /// <summary>
        /// One State object is shared by all instances; each module includes or excludes it in its
        /// own States set, and OnApplyFilters reads it there.
        /// </summary>
        private static readonly State _HealthAnalysisLoaderState = new State("PreLoad");

        /// <summary>
        /// Propriété indiquant si c'est le détail.
        /// </summary>
        public static readonly ViewValueProperty<FilterLogPigletHealthTreatmentModule, Boolean> IsDetailViewProperty = new ViewValueProperty<FilterLogPigletHealthTreatmentModule, Boolean>("IsDetailView", true);
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        static FilterLogPigletHealthTreatmentModule()
        {
            // Runs once per type, so the handler is attached a single time and checks every filter
            // entity validated through this view, whichever module instance owns it.
            FilterLogPigletHealthTreatmentView.FilterLogPigletHealthTreatmentViewInstance.Validating += FilterLogPigletHealthTreatmentViewInstance_Validating;
        }
        #endregion

        #region Propriété(s)
        /// <summary>
        /// Vrai si la vue concernée est le détail.
        /// </summary>
        public Boolean IsDetailView
        {
            get { return GetValue(IsDetailViewProperty); }
            set { SetValue(IsDetailViewProperty, value); }
        }
        #endregion

        #region Methode(s) privée(s)
        /// <summary>
        /// Postcondition pour le fitre de la lignée porcelet.
        /// </summary>
        private static void FilterLogPigletHealthTreatmentViewInstance_Validating(Object sender, EntityInstancePropertyValidatingEventArgs<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView> e)
        {
            // Passes the entity being edited to CheckFilter and lets the view report whatever
            // business result the rule returns.
            e.EntityView.CheckBusinessResult(LogPigletHealthTreatmentRule.CheckFilter(e.EntityView.UpdatingEntity));
        }
        #endregion

        #region Methode(s) public(s)
        /// <summary>
        /// Défini l'état 'chargement en cours'.
        /// </summary>
        public void SetIncludeHealthAnalysisLoaderState()
        {
            States.Include(_HealthAnalysisLoaderState);
        }

        /// <summary>
        /// Désactive l'état 'chargement en cours'.
        /// </summary>
        public void SetExcludeHealthAnalysisLoaderState()
        {
            States.Exclude(_HealthAnalysisLoaderState);
        }
        #endregion

        #region Methode(s) protected(s)
        /// <summary>
        /// Initialise le module.
        /// </summary>
        /// <param name="module">Le module à initialiser.</param>
        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);
            // From here on, every navigation change rewrites the filter's production unit and
            // empties its batch, sow group and localization selections.
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        /// <summary>
        /// Méthode appelée lors d'un changement de contexte.
        /// </summary>
        private void NavigationManager_ChangeExecute(Object sender, Porc.Core.Company.Navigations.NavigationExecuteEventArgs e)
        {
            // Puts the filter in edit mode before its production unit is changed.
            CurrentItem.BeginEdit();

            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Batch, sow group and localization ids belong to the previous production unit, so
            // they are emptied rather than left pointing at items of another unit.
            CurrentItem.BatchIds.Clear();
            CurrentItem.SowsGroupIds.Clear();
            CurrentItem.LocalizationIds.Clear();
        }

        /// <summary>
        /// Méthode appelée sur l'évènement applyfilters.
        /// </summary>
        protected override void OnApplyFilters()
        {
            // Without the PreLoad state, therapeutic class and health reason family selections are
            // emptied on every apply; while a preload holds the state, they are kept and passed on
            // to the base apply.
            if (!States.IsActive(_HealthAnalysisLoaderState))
            {
                CurrentItem.TherapeuticClasseIds.Clear();
                CurrentItem.HealthReasonFamilyIds.Clear();
            }

            base.OnApplyFilters();
        }

        /// <summary>
        /// Méthode appelée sur l'évènement clearfilters.
        /// </summary>
        protected override void OnClearFilters()
        {
            base.OnClearFilters();
            base.OnClearFilters();
            // Hands the filter's production unit back to the navigation manager after the reset,
            // so navigation and filter agree on the unit.
            NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;
        }
        #endregion

        #region Propriété(s)
        /// <summary>
        /// Préférences d'entrée d'une unité de production.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Read from the breeding preference context for the filter's current unit; the
            // DependOn attributes name the changes after which it is read again.
            get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId); }
        }

        /// <summary>
        /// Indique s'il faut verrouiller les groupes/lots/localisation en fonction des préférences.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsAdvancedMode")]
        public RightType BatchGroupLocalizationRightType
        {
            get
            {
                // Hidden outside advanced mode, and also when the unit manages by batch with
                // neither sow group nor localization input enabled. Example: advanced mode, Batch
                // mode, sow group input on gives Default; the same with both inputs off gives
                // NotVisible.
                if (!IsAdvancedMode ||
                    (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements[CurrentItem.ProductionUnitId].BatchesManagementMode == BatchesManagementMode.Batch &&
                     !BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId).IsInputSowGroup &&
                     !BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId).IsInputLocalization))
                    return RightType.NotVisible;
                else
                    return RightType.Default;
            }
        }

        /// <summary>
        /// Indique s'il faut verrouiller l'unité de détention en fonction des préférences.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Batch ids are shown only when the unit's management mode is something other than
                // Batch.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Batch
                    ? RightType.Default : RightType.NotVisible;
            }
        }

        /// <summary>
        /// Indique s'il faut verrouiller la lignée en fonction des préférences.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Shown only when the unit's input preferences enable sow group entry.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId).IsInputSowGroup
                    ? RightType.Default : RightType.NotVisible;
            }
        }

        /// <summary>
        /// Indique s'il faut verrouiller la localisation du post sevrage en fonction des préférences.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Shown only when the unit's input preferences enable localization entry.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId).IsInputLocalization
                    ? RightType.Default : RightType.NotVisible;
            }
        }
        #endregion
    }
}
