/*
 * Drives the filter for a sow fertility analysis. It decides for each filter field whether it is
 * absent, optional or mandatory, using breeding preferences and how many production units the
 * current filter holds, and it sets up the remark lookups used by advanced-filter fields. Most
 * right-type properties declare through DependOn attributes the events and paths they read, so
 * choosing one or several production units switches the batch, sow group and localization fields
 * between mandatory and optional. When filters are applied in advanced mode with several units,
 * those per-unit selections are cleared before the base class applies the filter.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Controls.AdvancedFilter;
    using Lanlavik.Windows.Lookups;
    using System;
    using System.Linq;

    public class FilterSowFertilityAnalysisModule : POFilterBreedingModule<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView>
    {
        /// <summary>
        /// Instance-scoped descriptor for this module, built the same way as the
        /// NavigationDataProvider.Description that is passed to InstanceFor below.
        /// </summary>
        public static readonly ObjectDescription<FilterSowFertilityAnalysisModule> Description = new ObjectDescription<FilterSowFertilityAnalysisModule>(ObjectScope.Instance);

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Both handlers are static, so attaching them keeps no reference to this instance's
            // filter state.
            this.LookupRemarkListValue.Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkListValueParams>>(LookupRemarkListValueModule_Initialize);

            this.LookupRemarkBooleanListValue.Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkBooleanListValueParams>>(LookupRemarkBooleanListValueModule_Initialize);
        }

        private static void LookupRemarkListValueModule_Initialize(Object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
        {
            // Only a FilterField sender is configured. Any other sender leaves the lookup
            // parameters unchanged.
            FilterField filterField = sender as FilterField;

            if (filterField != null)
            {
                e.Params.ConceptKind = RemarkConceptKind.Standard;
                e.Params.IsPreviewed = false;
                // The field's Id is parsed as a Guid, so an Id that is not in Guid form makes the
                // Guid constructor throw.
                e.Params.RemarkId = new Guid(filterField.Id);
            }
        }

        private static void LookupRemarkBooleanListValueModule_Initialize(Object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
        {
            // Boolean remark lookups only turn off preview. No remark id or concept kind is set,
            // and the sender is never inspected.
            e.Params.IsPreviewed = false;
        }

        public RightType ProductionUnitIdsRightType
        {
            get
            {
                // Unlike the properties below, this one has no DependOn attribute, so it declares
                // no dependency on preference or filter changes.
                if (!InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
                {
                    return RightType.NotExists;
                }

                return RightType.Mandatory;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Example: if some unit manages batches and two units are selected, the result is
                // Optional. With one selected unit whose mode is None it is also Optional, and
                // with one unit that manages batches it is Mandatory. With zero units, Count != 1
                // is true, so ProductionUnitIds[0] is never read.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None))
                {
                    if (this.CurrentItem.ProductionUnitIds.Count != 1 || BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitIds[0]).BatchesManagementMode == BatchesManagementMode.None)
                    {
                        return RightType.Optional;
                    }

                    return RightType.Mandatory;
                }

                return RightType.NotExists;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType IsPeriodSelectedRightType
        {
            get
            {
                // This is the negation of the outer test in BatchIdsRightType, so the period field
                // exists exactly when the batch field does, but it is never optional. If there are
                // no batch preferences at all, All returns true and the field is NotExists.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.All(pbm => pbm.BatchesManagementMode == BatchesManagementMode.None))
                {
                    return RightType.NotExists;
                }

                return RightType.Mandatory;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // The same shape as BatchIdsRightType, except that with exactly one selected unit
                // the field is Mandatory without checking that unit's own preference.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
                {
                    if (this.CurrentItem.ProductionUnitIds.Count != 1)
                    {
                        return RightType.Optional;
                    }
                    return RightType.Mandatory;
                }

                return RightType.NotExists;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
                {
                    if (this.CurrentItem.ProductionUnitIds.Count != 1)
                    {
                        return RightType.Optional;
                    }
                    return RightType.Mandatory;
                }

                return RightType.NotExists;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedIdsRightType
        {
            get
            {
                // Breed, operator, birth farm and origin farm fields depend only on whether some
                // input production unit preference enables them, not on which units are selected.
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
                    return RightType.NotExists;

                return RightType.Mandatory;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorThirdIdsRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator))
                    return RightType.NotExists;

                return RightType.Mandatory;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BirthThirdIdsRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth))
                    return RightType.NotExists;

                return RightType.Mandatory;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OriginThirdIdsRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin))
                    return RightType.NotExists;

                return RightType.Mandatory;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.OperatorParity")]
        [DependOn("DefaultFilterChanged")]
        public Boolean IsCompareOperatorParity
        {
            get
            {
                // True for every chosen comparison operator; false only while OperatorParity is
                // null.
                return this.CurrentItem.OperatorParity != null;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.OperatorParity")]
        [DependOn("DefaultFilterChanged")]
        public Boolean IsCompareOperatorParityBetween
        {
            get
            {
                // A null OperatorParity compares unequal to Between, so this is false until
                // Between is chosen.
                return this.CurrentItem.OperatorParity == CompareOperator.Between;
            }
        }

        protected override void OnApplyFilters()
        {
            // In this state the batch, sow group and localization fields are Optional, because
            // Count != 1. Clearing them happens before the base call, so the applied filter
            // carries no selections tied to a single unit.
            if (this.IsAdvancedMode && this.CurrentItem.ProductionUnitIds.Count > 1)
            {
                this.CurrentItem.BatchIds.Clear();
                this.CurrentItem.SowsGroupIds.Clear();
                this.CurrentItem.LocalizationIds.Clear();
            }

            base.OnApplyFilters();
        }
    }
}
