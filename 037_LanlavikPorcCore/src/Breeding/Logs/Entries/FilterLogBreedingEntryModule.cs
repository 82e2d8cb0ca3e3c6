/*
 * Works out the right value of each breeding-entry log filter field and trims the filter before it
 * is applied. Most getters check whether any production unit in the breeding preferences flags the
 * matching input, and return Read if so and Modify if not. The production-unit and transfer
 * getters read a single navigation or farm flag instead. The sow-group value also depends on how
 * many production units the current filter has selected. OnApplyFilters clears the sow-group and
 * localization lists and then hands control to the base class.
 */
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    public class FilterLogBreedingEntryModule : POFilterBreedingModule<FilterLogBreedingEntry, ResultLogBreedingEntry.FilterLogBreedingEntryView>
    {
        #region Properties
        #region IFilterModule Membres
        public RightType ProductionUnitIdsRightType
        {
            // Returns Read when the current navigation context holds many breeding production
            // units, otherwise Modify.
            get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Read : RightType.Modify;}
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedIdsRightType
        {
            // One preference unit with IsInputBreed is enough for Read, and an empty preference
            // list gives Modify.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ? RightType.Read : RightType.Modify; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedingEntryNaturesRightType
        {
            // Reads the single farm-level preference rather than scanning the production-unit
            // list.
            get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer ? RightType.Read : RightType.Modify; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BirthThirdIdsRightType
        {
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth) ? RightType.Read : RightType.Modify; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OriginThirdIdsRightType
        {
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin) ? RightType.Read : RightType.Modify; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType DepartureInformationRightType
        {
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputDepartureInformation) ? RightType.Read : RightType.Modify; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Flagged sow groups hide the field unless exactly one unit is selected, so 0 or 2
                // units give Hide and 1 unit gives Read.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
                {
                    return CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Hide : RightType.Read;
                }
                return RightType.Modify;
            }
        }

        public RightType LocalizationIdsRightType
        {
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.Read : RightType.Modify; }
        }

        #endregion IFilterModule Membres
        #endregion Properties

        #region Constructeurs
        #endregion Constructeurs

        #region Champs Statiques
        /// <summary>
        /// Instance-scoped description of this module.
        /// </summary>
        public static readonly ObjectDescription<FilterLogBreedingEntryModule> Description = new ObjectDescription<FilterLogBreedingEntryModule>(ObjectScope.Instance);

        #endregion

        #region Methods
        ///<summary>
        /// Surchage de la méthode.
        /// En mode avancé, vide les groupes de truies et les localisations lorsque plusieurs
        /// unités de production sont sélectionnées, puis applique les filtres.
        ///</summary>
        protected override void OnApplyFilters()
        {
            // With exactly one unit selected, or outside advanced mode, both lists are kept as
            // chosen.
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count > 1)
            {
                CurrentItem.SowsGroupIds.Clear();
                CurrentItem.LocalizationIds.Clear();
            }

            // The clearing runs first, so the base filtering step already receives the emptied
            // lists.
            base.OnApplyFilters();
        }
        #endregion
    }
}
