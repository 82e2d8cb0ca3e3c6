/*
 * Lists the sows expected to farrow for a breeding report. The filter entity in Params and the
 * breeding preferences of its production unit drive what is listed. Batch-management and input
 * preferences decide whether batch or week selection applies and which filter fields are masked or
 * read-only. OnInitialized wires the view manager so that SendFilterToView saves filter values as
 * strings and GetFilterFromView restores them, then UpdateBreedingPreference makes the batch/week
 * choice match the current batch mode. LoadEntities stamps the licence country on the filter and
 * asks the data provider for the rows. It also configures the nested localization lookup.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>
    /// Defines the <see cref="LookupBreedingReportSowsToFarrowModule"/>.
    /// </summary>
    public class LookupBreedingReportSowsToFarrowModule : POCustomLookupModule<LookupBreedingReportSowsToFarrowModule, BreedingReportSowToFarrow, BreedingReportSowToFarrowView, Guid, FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView>
    {
        /// <summary>
        /// Gets the PreferenceInputFarm.
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm => BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;

        /// <summary>
        /// Gets the PreferenceInputProductionUnit.
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit => BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(Params.ProductionUnitId);

        /// <summary>
        /// Gets the PreferenceBatchesManagement.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement => BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(Params.ProductionUnitId);


        /// <summary>
        /// Gets a value indicating whether BatchVisible.
        /// </summary>
        public bool BatchVisible => PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None;

        /// <summary>
        /// Gets a value indicating whether LocalizationVisible.
        /// </summary>
        public bool LocalizationVisible => PreferenceInputProductionUnit.IsInputLocalization;

        /// <summary>
        /// Gets the IsBatchSelectedRightType.
        /// </summary>
        public RightType IsBatchSelectedRightType => PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ? RightType.Masked : RightType.ReadOnly;

        /// <summary>
        /// Gets the IsWeekSelectedRightType.
        /// </summary>
        [DependOn(nameof(IsBatchSelectedRightType))]
        public RightType IsWeekSelectedRightType => IsBatchSelectedRightType == RightType.Masked ? RightType.ReadOnly : RightType.Masked;

        /// <summary>
        /// Gets the SowBatchRightType.
        /// </summary>
        public RightType SowBatchRightType => PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ? RightType.Masked : RightType.ReadOnly;

        /// <summary>
        /// Gets the SowsGroupIdsRightType.
        /// </summary>
        public RightType SowsGroupIdsRightType => !PreferenceInputProductionUnit.IsInputSowGroup ? RightType.Masked : RightType.ReadOnly;

        /// <summary>
        /// Gets the LocalizationIdsRightType.
        /// </summary>
        public RightType LocalizationIdsRightType => !PreferenceInputProductionUnit.IsInputLocalization ? RightType.Masked : RightType.ReadOnly;

        /// <summary>
        /// The OnInitialized.
        /// </summary>
        public override void OnInitialized()
        {
            // The view manager calls these delegates to save and restore the filter as string
            // pairs, so the saved layout and the restored values always go through the same
            // property-name keys.
            ViewManager.GetViewValues = SendFilterToView;
            ViewManager.SetViewValues = GetFilterFromView;
            base.OnInitialized();
            // Every time the localization lookup behind LocalizationIds initializes, the handler
            // restricts it to the current production unit and the pregnant-breeder sub-stage.
            LookupHierarchicalLocalizationModule.LookupEvents[FilterBreedingReportSowToFarrowView.LocalizationIdsProperty].Initialize += LookupSowsToCoverModule_Initialize;

        }
        /// <summary>
        /// The SendFilterToView.
        /// </summary>
        /// <returns>The <see cref="Dictionary{string, string}"/>.</returns>
        private Dictionary<string, string> SendFilterToView()
        {
            // Each key is the filter-view property name that GetFilterFromView looks up. Booleans
            // use invariant formatting ("True"/"False") so that bool.Parse reads them back. The
            // two integer values are read back with int.TryParse, so text that does not parse is
            // simply ignored on restore.
            return new Dictionary<string, string>()
            {
                [FilterBreedingReportSowToFarrowView.IsBatchSelectedProperty.Name] = Params.UpdatingEntity.IsBatchSelected.ToString(CultureInfo.InvariantCulture),
                [FilterBreedingReportSowToFarrowView.IsWeekSelectedProperty.Name] = Params.UpdatingEntity.IsWeekSelected.ToString(CultureInfo.InvariantCulture),
                [FilterBreedingReportSowToFarrowView.IsPeriodSelectedProperty.Name] = Params.UpdatingEntity.IsPeriodSelected.ToString(CultureInfo.InvariantCulture),
                [FilterBreedingReportSowToFarrowView.CoveringFarrowingValueFromProperty.Name] = Params.UpdatingEntity.CoveringFarrowingValueFrom.ToString(),
                [FilterBreedingReportSowToFarrowView.ExcludedDelayProperty.Name] = Params.UpdatingEntity.ExcludedDelay.ToString(CultureInfo.InvariantCulture),
                [FilterBreedingReportSowToFarrowView.DelayExceedingToProperty.Name] = Params.UpdatingEntity.DelayExceedingTo.ToString(),
            };
        }

        /// <summary>
        /// The GetFilterFromView.
        /// </summary>
        /// <param name="data">The data<see cref="Dictionary{string, string}"/>.</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // BeginEdit opens the filter for the batch of assignments below.
            Params.BeginEdit();

            if (data.ContainsKey(FilterBreedingReportSowToFarrowView.IsBatchSelectedProperty.Name))
            {
                // bool.Parse throws FormatException if the stored text is not a boolean literal.
                Params.IsBatchSelected = bool.Parse(data[FilterBreedingReportSowToFarrowView.IsBatchSelectedProperty.Name]);
            }
            else
            {
                // When no saved value exists, batch selection defaults to on whenever the
                // production unit manages batches (mode other than None). Week selection gets the
                // opposite default, so exactly one of the two starts selected.
                Params.IsBatchSelected = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None;
            }
            if (data.ContainsKey(FilterBreedingReportSowToFarrowView.IsWeekSelectedProperty.Name))
            {
                Params.IsWeekSelected = bool.Parse(data[FilterBreedingReportSowToFarrowView.IsWeekSelectedProperty.Name]);
            }
            else
            {
                Params.IsWeekSelected = PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None;
            }
            // When IsPeriodSelected or ExcludedDelay is missing from the saved data, the filter
            // keeps its current value.
            if (data.ContainsKey(FilterBreedingReportSowToFarrowView.IsPeriodSelectedProperty.Name))
            {
                Params.IsPeriodSelected = bool.Parse(data[FilterBreedingReportSowToFarrowView.IsPeriodSelectedProperty.Name]);
            }
            if (data.ContainsKey(FilterBreedingReportSowToFarrowView.ExcludedDelayProperty.Name))
            {
                Params.ExcludedDelay = bool.Parse(data[FilterBreedingReportSowToFarrowView.ExcludedDelayProperty.Name]);
            }

            // DelayExceedingTo is restored only when the updating entity has ExcludedDelay set and
            // the saved text is an invariant-culture integer; otherwise the delay keeps its
            // current value.
            if (Params.UpdatingEntity.ExcludedDelay && data.ContainsKey(FilterBreedingReportSowToFarrowView.DelayExceedingToProperty.Name) &&
                int.TryParse(data[FilterBreedingReportSowToFarrowView.DelayExceedingToProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out int delayExceedingTo))
            {
                Params.DelayExceedingTo = delayExceedingTo;
            }

            // The covering-to-farrowing start value is restored only if present and parseable as
            // an integer.
            if (data.ContainsKey(FilterBreedingReportSowToFarrowView.CoveringFarrowingValueFromProperty.Name) &&
                int.TryParse(data[FilterBreedingReportSowToFarrowView.CoveringFarrowingValueFromProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out int coveringFarrowingValueFrom))
            {
                Params.CoveringFarrowingValueFrom = coveringFarrowingValueFrom;
            }

            // Restored flags may no longer match the unit's current batch mode, so they are
            // reconciled after everything else is read.
            UpdateBreedingPreference();
        }
        private void UpdateBreedingPreference()
        {
            // Here isBatchSelected means "batches are managed", not the filter flag.
            bool isBatchSelected = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None;
            // Example: the saved view had IsBatchSelected = true but the mode is now None, so this
            // branch switches the filter to week selection. The reverse mismatch is handled by the
            // else-if branch. When the flags already agree with the mode, or neither flag is set,
            // nothing changes.
            if (Params.UpdatingEntity.IsBatchSelected && !isBatchSelected)
            {
                Params.BeginEdit();
                Params.IsWeekSelected = true;
                Params.IsBatchSelected = false;
            }
            else if (Params.UpdatingEntity.IsWeekSelected && isBatchSelected)
            {
                // Week selection is stored, but the unit now manages batches, so the filter
                // switches to batch selection.
                Params.BeginEdit();
                Params.IsWeekSelected = false;
                Params.IsBatchSelected = true;
            }
        }

        /// <summary>
        /// The KeyToEntity.
        /// </summary>
        /// <param name="key">The key<see cref="Guid"/>.</param>
        /// <returns>The <see cref="BreedingReportSowToFarrow"/>.</returns>
        protected override BreedingReportSowToFarrow KeyToEntity(Guid key)
        {
            // Loads a single report row by its Guid key through the same data provider
            // LoadEntities uses.
            return InstanceFor<BreedingReportSowToFarrowDataProvider>(BreedingReportSowToFarrowDataProvider.Description).LoadSowToFarrow(key);
        }

        /// <summary>
        /// The LoadEntities.
        /// </summary>
        /// <returns>The <see cref="IEnumerable{BreedingReportSowToFarrow}"/>.</returns>
        protected override IEnumerable<BreedingReportSowToFarrow> LoadEntities()
        {
            // The country code is written into the filter before the load, because the filter
            // entity is passed to the provider.
            Params.BeginEdit();
            Params.CountryCode = ClientContext.Current.InstalledLicence.Country;
            // The average-value preference is fetched per production unit at each load, so a
            // preference change is picked up on the next refresh.
            PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(Params.ProductionUnitId);
            // The provider receives the current user's specification id, both unit preferences and
            // the filter entity. Its result wraps the rows together with a business outcome.
            var result = InstanceFor<BreedingReportSowToFarrowDataProvider>(BreedingReportSowToFarrowDataProvider.Description).LoadSowsToFarrow(UserContext.Current.Specification.Id, preferenceAverageValue, PreferenceBatchesManagement, Params.UpdatingEntity);
            // The business outcome is checked before the rows are handed to the lookup.
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// The LookupSowsToCoverModule_Initialize.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="InitializeLookupModuleEventArgs{HierarchicalLocalizationParams}"/>.</param>
        private void LookupSowsToCoverModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // ProductionUnitId is nullable here. Calling .Value throws InvalidOperationException
            // if the navigation context has no production unit.
            e.Params.ProductionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // Replacing the list limits the localization choices to places for pregnant breeders.
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.BreederPregnant };
        }
    }
}
