/*
 * Drives a body-condition filter screen by computing, for each filter field, whether it is
 * required, disabled or left alone, from the breeding preferences and from how many production
 * units (sites) are selected. The DependOn attributes name the change notifications that make each
 * computed property re-evaluate. The constructor hooks the view's ProductionUnitIds item events.
 * The Changing handler stores the site count from before the edit in _NbSite, and the Changed
 * handler reads it to decide whether to reset group and batch fields and reload default dates from
 * IBodyConditionService. OnApplyFilters clears site-specific lists before the base class applies
 * the filter.
 */
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using System;
using System.Linq;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public class FilterBodyConditionModule : POFilterBreedingModule<BodyConditionFilter, BodyConditionFilterView>
	{
		public static readonly ObjectDescription<FilterBodyConditionModule> Description = new ObjectDescription<FilterBodyConditionModule>(ObjectScope.ApplicationContext);


        //Gestion des droits en fonction nb selection
        private Int32 _NbSite;
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                // Required whenever the navigation context holds several breeding production
                // units, otherwise None. It has no DependOn, so it is not re-evaluated on the
                // notifications listed for the other properties.
                if (InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
                    return RightType.Required;
                else
                    return RightType.None;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType BatchManagementRightType
        {
            get
            {
                var result = RightType.None;

                // Disabled is the baseline as soon as any preference has batch management on. It
                // becomes Required only when exactly one site is selected and that site's own
                // preference has it on. For example, with two sites selected and one managing
                // batches, the result stays Disabled.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Any(item => item.Value.BatchesManagementMode != BatchesManagementMode.None))
                    result = RightType.Disabled;

                // On ne déclare les champs obligatoires uniquement si le nombre de sites sélectionnés est 1
                if (CurrentItem.ProductionUnitIds.Count == 1)
                {
                    // Index 0 is valid here because the count was just checked to be 1.
                    var preference = BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitIds[0]);

                    if (preference != null && preference.BatchesManagementMode != BatchesManagementMode.None)
                        result = RightType.Required;
                }

                return result;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("CurrentItem.IsGroupSelected")]
        public RightType IsGroupSelectedRightType
        {
            get
            {
                var result = RightType.None;

                if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Any(item => item.Value.BatchesManagementMode != BatchesManagementMode.None))
                    result = RightType.Disabled;

                // On ne déclare les champs obligatoires uniquement si le nombre de sites sélectionnés est 1
                if (CurrentItem.ProductionUnitIds.Count == 1)
                {
                    // Reads the preference through the module's own context, like
                    // BatchManagementRightType.
                    var preference = BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitIds[0]);

                    if (preference != null && preference.BatchesManagementMode != BatchesManagementMode.None)
                    {
                        // Same rule as BatchManagementRightType, but Required also needs
                        // IsGroupSelected to be true. A null IsGroupSelected counts as false and
                        // leaves the result Disabled or None.
                        if (CurrentItem.IsGroupSelected.GetValueOrDefault())
                        {
                            result = RightType.Required;
                        }
                    }
                }

                return result;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                var result = RightType.None;

                // Only applies when some production-unit preference asks for sow-group input. It
                // is then Required for exactly one site and Disabled for zero or several, because
                // groups belong to a single site.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
                {
                    result = CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Disabled : RightType.Required;
                }

                return result;
            }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("CurrentItem.ParityOperator")]
        public Boolean IsCompareOperatorParity
        {
            // True once any parity comparison operator has been chosen, whatever its kind.
            get { return CurrentItem.ParityOperator != null; }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("CurrentItem.ParityOperator")]
        public Boolean IsCompareOperatorParityBetween
        {
			// Between is the one operator needing a second parity bound, so this flag can gate
			// that extra input.
			get { return CurrentItem.ParityOperator == CompareOperator.Between; }
        }

        [DependOn("DefaultFilterChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                var result = RightType.None;

                // Same pattern as SowsGroupIdsRightType, driven by the localization input flag.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
                {
                    result = CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Disabled : RightType.Required;
                }

                return result;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedIdsRightType
        {
            get
            {
                var result = RightType.None;

                // Unlike the site-bound fields, this depends only on the preference flag, not on
                // how many sites are selected.
                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
                {
                    result = RightType.Required;
                }

                return result;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BirthThirdIdsRightType
        {
            get
            {
                var result = RightType.None;

                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth))
                {
                    result = RightType.Required;
                }

                return result;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OriginThirdIdsRightType
        {
            get
            {
                var result = RightType.None;

                if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin))
                {
                    result = RightType.Required;
                }

                return result;
            }
        }

        public FilterBodyConditionModule()
        {
            // Both handlers attach to the view's property description, so they fire when the
            // ProductionUnitIds list of the filter item changes.
            BodyConditionFilterView.ProductionUnitIdsProperty.ItemsChanging += ProductionUnitIdsProperty_ItemsChanging;
            BodyConditionFilterView.ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;
        }

        void ProductionUnitIdsProperty_ItemsChanging(object sender, Windows.Data.PropertyDescription.PrimitiveItemsChangingEventArgs<Guid> e)
        {
            // Remembers the count from before the change, which the Changed handler compares with
            // the new count.
            _NbSite = e.CurrentItems.Count;
        }

        void ProductionUnitIdsProperty_ItemsChanged(object sender, Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // Starts as a fresh result so the CheckBusinessResult call at the end has a value even
            // when no service call happens.
            BusinessResult<DateTimeInterval> result = new BusinessResult<DateTimeInterval>();
			// Only edits made from exactly one site reset groups, batches and dates. A change from
			// 0 to 1 or from 2 to 3 skips straight to clearing sow groups and localizations.
			if (_NbSite == 1) // Si la valeur précédente de ProductionUnitIds était 1.
			{
                if (e.CurrentItems.Count == 1) // Si la valeur actuelle de ProductionUnitIds est 1 également.
                {
                    // Looks up the preference of the newly selected site, not the previous one.
                    PreferenceBatchesManagement preference = BreedingPreferenceContext.GetPreferenceBatchesManagement(e.CurrentItems[0]);
                    if (preference != null)
                    {
                        // A site without batch management cannot filter by group or batch, so the
                        // filter falls back to a period with freshly loaded dates.
                        if (preference.BatchesManagementMode == BatchesManagementMode.None)
                        {
                            CurrentItem.IsPeriodSelected = true;
                            CurrentItem.GroupNumber = null;
                            CurrentItem.GroupKind = null;
                            CurrentItem.BatchIds.Clear();

                            // Initialisation des dates de début et de fin.
                            result = ServiceProviderHelper<IBodyConditionService>.Instance.LoadLastInformation(UserContext.Current.Specification.Id, e.CurrentItems.ToList(), DateTime.Today);
                            // The dates are overwritten only when the service succeeds with a
                            // value. Otherwise the previous dates stay and the failure is reported
                            // by CheckBusinessResult.
                            if (result.IsSuccess && result.Value != null)
                            {
                                CurrentItem.FirstDate = result.Value.StartDate;
                                CurrentItem.LastDate = result.Value.EndDate;
                            }
                        }
                        else if (preference.BatchesManagementMode != BatchesManagementMode.None)
                        {
                            // Si le site a une préférence aux lots activés, on doit réinitialiser la liste des lots
                            // quand le site change.
                            if (CurrentItem.IsBatchSelected.GetValueOrDefault())
                            {
                                // Batch ids from the previous site do not belong to the new site.
                                CurrentItem.BatchIds.Clear();
                            }
                        }
                    }
                }
                else
                {
                    // Si l'utilisateur sélectionne plusieurs sites, on met en place les dates par défaut.
                    CurrentItem.IsPeriodSelected = true;
                    // This branch also runs when the single site is removed (1 to 0).
                    // LoadLastInformation is then called with an empty list.
                    CurrentItem.GroupNumber = null;                    
                    CurrentItem.GroupKind = null;
                    CurrentItem.BatchIds.Clear();

                    // Initialisation des dates de début et de fin.
                    result = ServiceProviderHelper<IBodyConditionService>.Instance.LoadLastInformation(UserContext.Current.Specification.Id, e.CurrentItems.ToList(), DateTime.Today);
                    if (result.IsSuccess && result.Value != null)
                    {
                        CurrentItem.FirstDate = result.Value.StartDate;
                        CurrentItem.LastDate = result.Value.EndDate;
                    }
                }
            }

            // Sow groups and localizations are tied to a specific site, so they are cleared after
            // every change to the site list, whatever the counts.
            CurrentItem.SowsGroupIds.Clear();
			CurrentItem.LocalizationIds.Clear();
            
            // On affiche le message en cas d'erreur à la fin.
            CheckBusinessResult(result);
        }

        protected override void OnApplyFilters()
        {
            // With several sites these site-bound fields cannot be set for one site, so values
            // left from an earlier single-site selection are dropped in advanced mode.
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count > 1)
            {
                CurrentItem.SowsGroupIds.Clear();
            	CurrentItem.LocalizationIds.Clear();
            }
            // The base runs after the clearing so the applied filter no longer carries those
            // lists.
            base.OnApplyFilters();
        }
    }
}
