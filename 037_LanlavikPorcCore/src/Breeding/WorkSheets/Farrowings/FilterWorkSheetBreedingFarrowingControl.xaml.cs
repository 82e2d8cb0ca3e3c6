/*
 * Drives the filter panel of the farrowing worksheet. The control passes the module's navigation
 * manager to both navigation bars once the module becomes its DataContext. The module's RightType
 * properties are read from the breeding preferences of the selected production unit, and each
 * DependOn attribute names a change it is tied to. When navigation changes the production unit,
 * the module sets that unit on the current filter item, picks batch or week mode unless a period
 * is selected, and clears the earlier selections. Static handlers preset the sows group and
 * localization lookups opened from the filter view.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Data;

using Lanlavik.ComponentModel;

using Lanlavik.Rights;

using Lanlavik.ServiceModel;


using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowing;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;

#endregion

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Logique d'interaction pour FilterWorkSheetBreedingFarrowingControl.xaml
    /// </summary>
    public partial class FilterWorkSheetBreedingFarrowingControl : UIControl
    {
        #region Constructors

        public FilterWorkSheetBreedingFarrowingControl()
        {
            this.InitializeComponent();
            // The module arrives through DataContext after construction, so the navigation bars
            // are wired from this handler rather than here.
            this.DataContextChanged +=new DependencyPropertyChangedEventHandler(FrameworkElement_DataContextChanged);
        }
        #endregion

        #region FrameworkElement

        #region Methods

        void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext leaves both navigation bars with the manager they already had.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingFarrowingModule)
            {
                this.xNavigation.NavigationManager = ((FilterWorkSheetBreedingFarrowingModule)e.NewValue).NavigationManager;
                this.xNavigation2.NavigationManager = ((FilterWorkSheetBreedingFarrowingModule)e.NewValue).NavigationManager;
            }
        }

        #endregion

        #endregion

    }

    /// <summary>
    /// Filter module whose rights follow the production unit held by the NavigationManager.
    /// </summary>
    public class FilterWorkSheetBreedingFarrowingModule : POFilterBreedingNavigationModule<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView>
    {
        #region BreedingPreference

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                {
                    // Example: a unit whose batch mode is None gives None; any other mode gives
                    // ReadWrite.
                    if (BreedingPreferenceContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.None)
                        return RightType.None;
                    else
                        return RightType.ReadWrite;
                }
                // With no production unit, batch selection is always None.
                return RightType.None;                
            }
        }
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsBatchSelectedRightType")]
        public RightType IsWeekSelectedRightType
        {
            get
            {
                // Week selection is the reverse of batch selection. A unit that manages batches
                // gives week None, while a unit without batches, or no unit at all, gives week
                // ReadWrite.
                if (this.IsBatchSelectedRightType != RightType.None)
                    return RightType.None;
                else
                    return RightType.ReadWrite;
            }
        }
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {                
                if (GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                    return RightType.None;
                // Only a unit whose input preferences enable sow groups opens the sows group
                // filter.
                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                    return RightType.None;
                else
                    return RightType.ReadWrite;
            }
        }
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                    return RightType.None;
                // Same rule as sow groups, driven by the IsInputLocalization preference.
                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                    return RightType.None;
                else
                    return RightType.ReadWrite;
            }
        } 
        #endregion

        #region Initialize

        /// <summary>
        /// The lookup handlers are attached once for the type to the static LookupEvents entries
        /// keyed by the view's property descriptors; they work on the filter view the lookup is
        /// opened from.
        /// </summary>
        static FilterWorkSheetBreedingFarrowingModule()
        {
            // Only lookups keyed by this view's SowsGroupIds property get the handler.
            SowsGroups.LookupSowsGroupModule.LookupEvents[FilterWorkSheetBreedingFarrowingView.SowsGroupIdsProperty].Initialize
                            += new EventHandler<InitializeLookupModuleEventArgs<SowsGroups.SowsGroupParams>>(FilterWorkSheetBreedingFarrowingModule_Initialize);
            
            // Likewise, only lookups keyed by the view's LocalizationIds property are preset.
            LookupHierarchicalLocalizationModule.LookupEvents[FilterWorkSheetBreedingFarrowingView.LocalizationIdsProperty].Initialize
                += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnLookupHierarchicalLocalizationModuleInitialize);
        }

        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);

            // The navigation manager is set up by base initialization, so its subscription follows
            // it.
            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(this.NavigationManager_ChangeExecute);
        }

        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingFarrowingView;
            // A sender that is not this view, or a view owned by another module, leaves the
            // parameters unchanged.
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingFarrowingModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The localization lookup uses the production unit of the filter item, and only
            // farrowing sub-stages are offered.
            e.Params.ProductionUnitId = this.CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes = new List<Porc.Core.Common.Localizations.SubStageType> { Porc.Core.Common.Localizations.SubStageType.Farrowing };
        }

        private static void FilterWorkSheetBreedingFarrowingModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroups.SowsGroupParams> e)
        {
            // Needs no module instance, so every sows group lookup from this view is given
            // IsActive set to true.
            e.Params.IsActive = true;
        }

        /// <summary>
        /// Runs on each navigation change and rewrites the current filter item inside an edit
        /// opened with BeginEdit.
        /// </summary>
        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            ((OwnedEditableObjectBase)this.CurrentItem).BeginEdit();
            
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Comparing with true covers both false and null. A selected period keeps its mode,
            // and otherwise the mode follows the new unit's preferences, matching
            // IsBatchSelectedRightType: batches managed gives IsBatchSelected, none gives
            // IsWeekSelected.
            if (this.CurrentItem.IsPeriodSelected != true)
            {
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value).BatchesManagementMode != BatchesManagementMode.None)
                    this.CurrentItem.IsBatchSelected = true;
                else
                    this.CurrentItem.IsWeekSelected = true;
            }


            // All four id lists are emptied so nothing picked before the change stays in the
            // filter.
            this.CurrentItem.WeekIds.Clear();
            this.CurrentItem.BatchIds.Clear();
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
        }

        #endregion

        /// <summary>
        /// Static description of the module created with ObjectScope.Application.
        /// </summary>
        public static readonly ObjectDescription<FilterWorkSheetBreedingFarrowingModule> Description = new ObjectDescription<FilterWorkSheetBreedingFarrowingModule>(ObjectScope.Application);

    }
}
