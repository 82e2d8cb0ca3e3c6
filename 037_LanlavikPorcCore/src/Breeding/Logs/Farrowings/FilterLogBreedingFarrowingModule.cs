/*
 * Works out whether each field of the farrowing log filter is shown, enabled or hidden, and tidies
 * the filter before it is applied. The production unit selector depends only on the navigation
 * context. The batch, sow group and localization selectors are shown only when breeding
 * preferences call for them, and are editable only when exactly one production unit is selected.
 * The DependOn attributes name the notifications whose changes these rights follow. When filters
 * are applied in advanced mode with several units selected, the three unit-bound lists are emptied
 * before the base class runs.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowing;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// Module associé au filtrage du journal des événements de mise bas.
    public class FilterLogBreedingFarrowingModule : POFilterBreedingModule<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView>
    {
        #region Propriétés

        /// <see cref="FilterLogBreedingFarrowingModule.ProductionUnitIds"/> right.
        public RightType ProductionUnitIdsRightType
        {
            // Normal only when the current navigation context has many breeding production units;
            // otherwise the selector is hidden.
            get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Normal : RightType.Hidden; }
        }

        /// <see cref="FilterLogBreedingFarrowingModule.BatchIds"/> right.
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // True when at least one batches-management preference uses a mode other than
                // None. An empty preference set gives false, so the field is hidden.
                var hasBatchesInBreedingMode = BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None);
                if (hasBatchesInBreedingMode)
                {
                    // With 0 or 2 selected production units this gives Disabled. Only a count of
                    // exactly 1 gives Normal.
                    return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Normal : RightType.Disabled;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <see cref="FilterLogBreedingFarrowingModule.SowsGroupIds"/> right.
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Same rule as batches, but the switch is any input production unit preference
                // flagged IsInputSowGroup.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
                {
                    return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Normal : RightType.Disabled;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <see cref="FilterLogBreedingFarrowingModule.LocalizationIds"/> right.
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Same rule again, driven by the IsInputLocalization flag.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
                {
                    return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Normal : RightType.Disabled;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <see cref="FilterLogBreedingFarrowingModule.OperatorIds"/> right.
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorIdsRightType
        {
            get
            {
                // Does not depend on the production unit count, so it is never Disabled, only
                // Normal or Hidden.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator))
                {
                    return RightType.Normal;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        #endregion Propriétés

        #region Méthodes

        /// <see cref="POModule.OnApplyFilters"/>
        protected override void OnApplyFilters()
        {
            // Clears only when more than one unit is selected, the case where these fields are
            // Disabled. With zero units, or outside advanced mode, existing selections are kept.
            if (this.IsAdvancedMode && this.CurrentItem.ProductionUnitIds.Count > 1)
            {
                this.CurrentItem.BatchIds.Clear();
                this.CurrentItem.SowsGroupIds.Clear();
                this.CurrentItem.LocalizationIds.Clear();
            }

            // Called after the clearing so the base logic sees the emptied lists.
            base.OnApplyFilters();
        }

        #endregion Méthodes

        #region Description

        /// <see cref="FilterLogBreedingFarrowingModule"/> description.
        public static new readonly ObjectDescription<FilterLogBreedingFarrowingModule> Description = new ObjectDescription<FilterLogBreedingFarrowingModule>(ObjectScope.Application);

        #endregion Description
    }
}
