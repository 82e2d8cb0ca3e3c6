using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowing
{
    /// <summary>
    /// Représente la vue permettant la saisie pour le filtre de mise bas
    /// </summary>
    public class FilterLogBreedingFarrowingView : EntityViewBase<FilterLogBreedingFarrowing>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView> FilterLogBreedingFarrowingViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid> ProductionUnitIdsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, DateTime?> DateFromProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, DateTime?> DateToProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid> BatchIdsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid> SowsGroupIdsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid> LocalizationIdsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid> OperatorIdsProperty;

        /// <summary>
        /// Les lots ids proposés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé")]
        public List<Guid> ProposedBatchIds { get; set; }

        /// <summary>
        /// Gets the ToolTip of ProductionUnitIds property.
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {

            get
            {
                string tooltip = string.Empty;
                POContext context = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                foreach (Guid productionUnitId in this.ProductionUnitIds)
                {
                    tooltip += "\r\n";
                    BusinessResult<ProductionUnit> result = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);
                    if (result.IsSuccess && result.Value != default(ProductionUnit))
                    {
                        tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
                    }
                    else
                    {
                        tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }
                return (!string.IsNullOrEmpty(tooltip)) ? tooltip.Substring(2) : null;
            }
        }

        static FilterLogBreedingFarrowingView()
        {
            FilterLogBreedingFarrowingViewInstance = new EntityInstanceProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView>();
            ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid>("ProductionUnitIds");
            DateFromProperty = new EntityValueProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, DateTime?>("DateFrom");
            DateToProperty = new EntityValueProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, DateTime?>("DateTo");
            BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid>("BatchIds");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid>("SowsGroupIds");
            LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid>("LocalizationIds");
            OperatorIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView, Guid>("OperatorIds");

            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>
                .LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            UILookupModuleBase<LookupBatchModule, Batch, EntityViewBase<Batch>, Guid, BatchParams, EntityViewBase<BatchParams>>
                .LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>
                .LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>
                .LookupEvents[OperatorIdsProperty].Initialize += OperatorIdsLookup_Initialize;
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>
                .LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;

            ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;
            FilterLogBreedingFarrowingViewInstance.Validating += FilterLogBreedingCoveringViewInstance_Validating;
        }

        public FilterLogBreedingFarrowingView()
        {
        }

        /// <summary>
        /// Vide les lots, bandes et localisations sélectionnés lorsque les unités de production changent.
        /// </summary>
        /// <param name="sender">La vue du filtre dont les unités de production ont changé.</param> 
        /// <param name="e">Les éléments modifiés.</param> 
        private static void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            var view = sender as FilterLogBreedingFarrowingView;
            if (view == null)
                return;
            view.BatchIds.Clear();
            view.SowsGroupIds.Clear();
            view.LocalizationIds.Clear();
        }

        private static void FilterLogBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogBreedingFarrowing, FilterLogBreedingFarrowingView> e)
        {
            e.EntityView.CheckBusinessResult(LogBreedingFarrowingRule.CheckLogBreedingFarrowingFilter(e.EntityView.UpdatingEntity));
        }



        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        private static void OperatorIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Le lookup est levé avec pour sender la vue du filtre à laquelle il est lié.
            var view = sender as FilterLogBreedingFarrowingView;
            if (view == null)
                return;
            e.Params.FarmId = view.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new System.Collections.Generic.List<ThirdType> { ThirdType.Operator, ThirdType.Employee };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            var view = sender as FilterLogBreedingFarrowingView;
            e.Params.IsActive = true;
            if (view != null && view.ProductionUnitIds.Count == 1)
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            else
                e.Params.ProductionUnitId = null;
        }
        private static void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {           
            var view = sender as FilterLogBreedingFarrowingView;
            if (view != null && view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
                if (e.CurrentTrigger == InitializeTrigger.Load)
                {
                    e.Params.Batches = new List<Batch>();
                    if (view.ProposedBatchIds.IsNullOrEmpty())
                    {                        
                        BusinessResult<List<Batch>> result = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, view.DateFrom.GetValueOrDefault(), view.DateTo.GetValueOrDefault());
                        if (view.CheckBusinessResult(result) && result.Value != null)
                            e.Params.Batches = result.Value;                        
                    }
                    else
                    {
                        BusinessResult<List<Batch>> result = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                        if (view.CheckBusinessResult(result) && result.Value != null)
                            e.Params.Batches = result.Value.Where(b => view.ProposedBatchIds.Contains(b.Id)).ToList();
                    }
                }
            }
            else
            {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Batch>();
            }

        }

        private static void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.SubStageTypes = new System.Collections.Generic.List<SubStageType> { SubStageType.Farrowing };
            var view = sender as FilterLogBreedingFarrowingView;
            if (view == null)
                return;
            e.Params.SelectedIds = view.UpdatingEntity.LocalizationIds;
            
            if (view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return GetValue<DateTime?>(DateFromProperty); }
            set { SetValue<DateTime?>(DateFromProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return GetValue<DateTime?>(DateToProperty); }
            set { SetValue<DateTime?>(DateToProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> OperatorIds
        {
            get { return GetValue<IList<Guid>>(OperatorIdsProperty); }
            set { SetValue<IList<Guid>>(OperatorIdsProperty, value); }
        }
    }
}
