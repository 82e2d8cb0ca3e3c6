/*
 * Drives a lookup that lists sows to cover and keeps its filter in line with the breeding
 * preferences of the filter's production unit. On initialization it gives the view two callbacks.
 * SendFilterToView turns the edited filter into string pairs. GetFilterFromView parses those pairs
 * back, uses defaults taken from the preferences for missing keys, and then calls
 * UpdateBreedingPreference so the batch/week and gilt-status flags match the current preferences.
 * LoadEntities puts the licence country on the filter and passes preference limits to the data
 * provider. The rights and visibility properties read the preferences again each time they are
 * evaluated.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    public class LookupBreedingReportSowsToCoverModule : POCustomLookupModule<LookupBreedingReportSowsToCoverModule, BreedingReportSowToCover, BreedingReportSowToCoverView, Guid, FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView>
    {
        /// <summary>
        /// Static, so it reads the farm-level preference from the default context without using
        /// Params.
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm; } }
        /// <summary>
        /// Fetched again on every get using Params.ProductionUnitId, so it follows whatever unit
        /// the filter currently holds.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(Params.ProductionUnitId); } }
        public PreferenceBatchesManagement PreferenceBatchesManagement { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(Params.ProductionUnitId); } }
        /// <summary>
        /// True for every batch management mode except NotBatch.
        /// </summary>
        public bool BatchVisible { get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NotBatch; } }
        public bool LocalizationVisible { get { return PreferenceInputProductionUnit.IsInputLocalization; } }

        #region Calcul des états de la case "A la présente"
        /// <summary>
        /// In NotBatch mode the batch choice gets RightType.None; in any other mode it gets
        /// ReadAndUpdated.
        /// </summary>
        public RightType IsBatchSelectedRightType { get { return PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NotBatch ? RightType.None : RightType.ReadAndUpdated; } }

        /// <summary>
        /// Mirrors the batch right: the week choice is ReadAndUpdated exactly when the batch choice
        /// is None, so one of the two is always None.
        /// </summary>
        [DependOn("IsBatchSelectedRightType")]
        public RightType IsWeekSelectedRightType { get { return IsBatchSelectedRightType != RightType.None ? RightType.None : RightType.ReadAndUpdated; } }
        #endregion

        #region Calcul des états de la case "Type" des status
        /// <summary>
        /// Gives three outcomes: None in NotBatch mode; otherwise ReadAndUpdated when IsSowsStatus
        /// is true, and Disabled when it is false or null, because GetValueOrDefault turns null
        /// into false.
        /// </summary>
        [DependOn("Params.IsSowsStatus")]
        public RightType SowBatchRightType { get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NotBatch ? (Params.IsSowsStatus.GetValueOrDefault() ? RightType.ReadAndUpdated : RightType.Disabled) : RightType.None; } }
        #endregion

        /// <summary>
        /// Does not depend on batch mode, unlike SowBatchRightType; a null IsSowsStatus counts as
        /// false and gives Disabled.
        /// </summary>
        [DependOn("Params.IsSowsStatus")]
        public RightType SowWeanedSinceRightType { get { return Params.IsSowsStatus.GetValueOrDefault() ? RightType.ReadAndUpdated : RightType.Disabled; } }

        #region Calcul des états de la case "Chaleurs"
        /// <summary>
        /// IsNotInputHeatManaging and NoHeatManaging return the same value and HeatManaging is
        /// their negation; the last two choose the gilt-status defaults and corrections below.
        /// </summary>
        public bool IsNotInputHeatManaging { get { return !PreferenceInputProductionUnit.IsInputHeatManaging; } }
        public bool HeatManaging { get { return PreferenceInputProductionUnit.IsInputHeatManaging; } }
        public bool NoHeatManaging { get { return !PreferenceInputProductionUnit.IsInputHeatManaging; } }
        #endregion

        /// <summary>
        /// RightType.None when the unit's preference does not enable sow-group input, otherwise
        /// ReadAndUpdated.
        /// </summary>
        public RightType SowsGroupIdsRightType { get { return !PreferenceInputProductionUnit.IsInputSowGroup ? RightType.None : RightType.ReadAndUpdated; } }

        public RightType LocalizationIdsRightType { get { return !PreferenceInputProductionUnit.IsInputLocalization ? RightType.None : RightType.ReadAndUpdated; } }

        /// <summary>
        /// Registers the view callbacks, runs base initialization, then attaches a handler to the
        /// localization lookup's Initialize event, which is looked up by the LocalizationIds
        /// property, so the nested lookup gets its production unit.
        /// </summary>
        public override void OnInitialized()
        {

            ViewManager.GetViewValues = new Func<Dictionary<String, String>>(SendFilterToView);
            ViewManager.SetViewValues = new Action<Dictionary<String, String>>(GetFilterFromView);

            base.OnInitialized();
            LookupHierarchicalLocalizationModule.LookupEvents[FilterBreedingReportSowToCoverView.LocalizationIdsProperty].Initialize +=
                new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LookupSowsToCoverModule_Initialize);

        }

        /// <summary>
        /// Writes the edited filter as pairs keyed by property Name, the same keys
        /// GetFilterFromView looks up. Booleans use the invariant culture and give "True"/"False",
        /// text that Boolean.Parse reads back.
        /// </summary>
        private Dictionary<String, String> SendFilterToView()
        {
            return new Dictionary<string, string>()
            {
                {FilterBreedingReportSowToCoverView.IsBatchSelectedProperty.Name, Params.UpdatingEntity.IsBatchSelected.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.IsWeekSelectedProperty.Name, Params.UpdatingEntity.IsWeekSelected.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.IsPeriodSelectedProperty.Name, Params.UpdatingEntity.IsPeriodSelected.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.WeanedSowsFromProperty.Name, Params.UpdatingEntity.WeanedSowsFrom.ToString()},
                {FilterBreedingReportSowToCoverView.ExcludedDelayProperty.Name, Params.UpdatingEntity.ExcludedDelay.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.DelayExceedingToProperty.Name, Params.UpdatingEntity.DelayExceedingTo.ToString()},

                {FilterBreedingReportSowToCoverView.IsSowsStatusProperty.Name, Params.UpdatingEntity.IsSowsStatus.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.IsGiltsStatusProperty.Name, Params.UpdatingEntity.IsGiltsStatus.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.IsCycleGiltsStatusProperty.Name, Params.UpdatingEntity.IsCycleGiltsStatus.ToString(CultureInfo.InvariantCulture)},
                {FilterBreedingReportSowToCoverView.IsNoCycleGiltsStatusProperty.Name, Params.UpdatingEntity.IsNoCycleGiltsStatus.ToString(CultureInfo.InvariantCulture)},
            };
        }

        /// <summary>
        /// Missing keys get defaults: batch selected only when the unit is batched, week selected
        /// otherwise, sows status true, generic gilt status only without heat managing, and the
        /// cycle and no-cycle gilt flags only with it. Period and ExcludedDelay keep their current
        /// values when their keys are missing. Boolean.Parse throws FormatException on text that is
        /// not a boolean.
        /// </summary>
        private void GetFilterFromView(Dictionary<String, String> data)
        {
            Params.BeginEdit();

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsBatchSelectedProperty.Name))
                Params.IsBatchSelected = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsBatchSelectedProperty.Name]);
            else
                Params.IsBatchSelected = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NotBatch;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsWeekSelectedProperty.Name))
                Params.IsWeekSelected = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsWeekSelectedProperty.Name]);
            else
                Params.IsWeekSelected = PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.NotBatch;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsPeriodSelectedProperty.Name))
                Params.IsPeriodSelected = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsPeriodSelectedProperty.Name]);

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsSowsStatusProperty.Name))
                Params.IsSowsStatus = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsSowsStatusProperty.Name]);
            else
                Params.IsSowsStatus = true;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsGiltsStatusProperty.Name))
                Params.IsGiltsStatus = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsGiltsStatusProperty.Name]);
            else
                Params.IsGiltsStatus = NoHeatManaging;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsCycleGiltsStatusProperty.Name))
                Params.IsCycleGiltsStatus = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsCycleGiltsStatusProperty.Name]);
            else
                Params.IsCycleGiltsStatus = HeatManaging;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.IsNoCycleGiltsStatusProperty.Name))
                Params.IsNoCycleGiltsStatus = Boolean.Parse(data[FilterBreedingReportSowToCoverView.IsNoCycleGiltsStatusProperty.Name]);
            else
                Params.IsNoCycleGiltsStatus = HeatManaging;

            if (data.ContainsKey(FilterBreedingReportSowToCoverView.ExcludedDelayProperty.Name))
                Params.ExcludedDelay = Boolean.Parse(data[FilterBreedingReportSowToCoverView.ExcludedDelayProperty.Name]);

            Int32 intValue;
            // The delay is restored only while Params.UpdatingEntity.ExcludedDelay is true; a
            // missing key or text that does not parse leaves DelayExceedingTo unchanged.
            if (Params.UpdatingEntity.ExcludedDelay && data.ContainsKey(FilterBreedingReportSowToCoverView.DelayExceedingToProperty.Name) &&
                    Int32.TryParse(data[FilterBreedingReportSowToCoverView.DelayExceedingToProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                Params.DelayExceedingTo = intValue;

            // For example, "12" sets WeanedSowsFrom to 12, while "abc" or a missing key keeps the
            // current value.
            if (data.ContainsKey(FilterBreedingReportSowToCoverView.WeanedSowsFromProperty.Name) &&
                Int32.TryParse(data[FilterBreedingReportSowToCoverView.WeanedSowsFromProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                Params.WeanedSowsFrom = intValue;

            // Runs after every value is loaded, so saved values that clash with the current
            // preferences are corrected. For example, a saved IsBatchSelected "True" for a unit
            // that is now NotBatch is corrected here.
            UpdateBreedingPreference();
        }

        /// <summary>
        /// Makes the filter agree with the preferences: a batch choice on an unbatched unit becomes
        /// a week choice, and the reverse also applies. With heat managing, the generic gilt status
        /// becomes both the cycle and no-cycle statuses. Without heat managing, either cycle flag
        /// collapses back into the generic gilt status.
        /// </summary>
        private void UpdateBreedingPreference()
        {
            Boolean isInputBatch = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NotBatch;

            #region Partie gérée par la case "A la présente" (mode parthan ou semainier)
            // Example: mode NotBatch with IsBatchSelected true gives IsWeekSelected true and
            // IsBatchSelected false.
            if (Params.UpdatingEntity.IsBatchSelected && !isInputBatch)
            {
                Params.BeginEdit();
                Params.IsWeekSelected = true;
                Params.IsBatchSelected = false;
            }

            if (Params.UpdatingEntity.IsWeekSelected && isInputBatch)
            {
                Params.BeginEdit();
                Params.IsWeekSelected = false;
                Params.IsBatchSelected = true;
            }
            #endregion

            #region Partie gérée par la case "Type" (chaleurs ou non chaleurs)
            // Example: heat managing on with IsGiltsStatus true gives IsGiltsStatus false and both
            // cycle flags true.
            if (HeatManaging && Params.UpdatingEntity.IsGiltsStatus)
            {
                Params.BeginEdit();
                Params.IsGiltsStatus = false;
                Params.IsCycleGiltsStatus = true;
                Params.IsNoCycleGiltsStatus = true;
            }

            // Either cycle flag alone is enough to reset all three gilt flags to the generic
            // status.
            if (NoHeatManaging && (Params.UpdatingEntity.IsCycleGiltsStatus || Params.UpdatingEntity.IsNoCycleGiltsStatus))
            {
                Params.BeginEdit();
                Params.IsGiltsStatus = true;
                Params.IsCycleGiltsStatus = false;
                Params.IsNoCycleGiltsStatus = false;
            }
            #endregion

        }

        /// <summary>
        /// Loads a single row by its Guid key through the sows-to-cover data provider.
        /// </summary>
        protected override BreedingReportSowToCover KeyToEntity(Guid key)
        {
            return this.InstanceFor<BreedingReportSowToCoverDataProvider>(BreedingReportSowToCoverDataProvider.Description).LoadSowToCover(key);
        }

        /// <summary>
        /// Sets CountryCode from the installed licence before each query. It then passes the user
        /// specification id, the limit preference, the unit's average-value preference, the batch
        /// management preference and the edited filter. CheckBusinessResult runs before
        /// result.Value is returned.
        /// </summary>
        protected override IEnumerable<BreedingReportSowToCover> LoadEntities()
        {
            Params.BeginEdit();
            Params.CountryCode = ClientContext.Current.InstalledLicence.Country;
            var limit = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit;
            var averageValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(Params.ProductionUnitId);
            var result = this.InstanceFor<BreedingReportSowToCoverDataProvider>(BreedingReportSowToCoverDataProvider.Description).LoadSowsToCover(UserContext.Current.Specification.Id, limit, averageValue, PreferenceBatchesManagement, Params.UpdatingEntity);
            this.CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Sets up the nested localization lookup. The production unit comes from the current
        /// navigation context, and .Value throws InvalidOperationException when that context has no
        /// unit. Sub-stage types are limited to ProductionUnit.
        /// </summary>
        private void LookupSowsToCoverModule_Initialize(Object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = (InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.ProductionUnit };
        }
    }
}
