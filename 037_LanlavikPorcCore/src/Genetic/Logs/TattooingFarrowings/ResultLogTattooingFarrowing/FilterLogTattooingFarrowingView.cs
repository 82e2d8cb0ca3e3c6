using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Logs;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowing
{
    public class FilterLogTattooingFarrowingView : EntityViewBase<FilterLogTattooingFarrowing>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView> FilterLogTattooingFarrowingViewInstance = new EntityInstanceProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid>("ProductionUnitIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, BreedingEventKind> PeriodProperty = new EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, BreedingEventKind>("Period");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, DateTime?> DateFromProperty = new EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, DateTime?>("DateFrom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, DateTime?> DateToProperty = new EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, DateTime?>("DateTo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid?> SowIdProperty = new EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid?>("SowId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid?> BoarIdProperty = new EntityValueProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid?>("BoarId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid> ChildBreedIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid>("ChildBreedIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid>("BatchIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid>("LocalizationIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView, Guid>("SowsGroupIds");

        static FilterLogTattooingFarrowingView()
        {
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            LookupBreedingEventKindModule.LookupEvents[PeriodProperty].Initialize += PeriodLookup_Initialize;
        }

        public FilterLogTattooingFarrowingView() : base()
        {
            LookupFilterLogTattooingSowModule.LookupEvents[SowIdProperty].Initialize += SowIdLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarIdProperty].Initialize += BoarIdLookup_Initialize;
            LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;
            FilterLogTattooingFarrowingViewInstance.Validating += FilterLogBreedingCoveringViewInstance_Validating;
            ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;
        }
        private void SowIdLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<FilterLogTattooingSowParams> e)
        {
            if (this.ProductionUnitIds.Count > 0)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            }
            e.Params.OnlySows = true;
        }

        private void BoarIdLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Breeding.Boars.Results.BoarResultParams> e)
        {
            e.Params.ProductionUnitIds = new List<Guid>(this.ProductionUnitIds);
        }

        private static void PeriodLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BreedingEventKindParams> e)
        {
            e.Params.Kinds = new List<BreedingEventKind>() { BreedingEventKind.ReportedOestrus, BreedingEventKind.Boar };
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<Guid> ProposedBatchIds { get; set; } = null;

        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string tooltip = string.Empty;
                POContext context = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                foreach (Guid productionUnitId in this.ProductionUnitIds)
                {
                    tooltip += "\r\n";
                    BusinessResult<ProductionUnit> loadResult = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);
                    if (loadResult.IsSuccess && loadResult.Value != null)
                    {
                        tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", loadResult.Value.SiteNumber, loadResult.Value.Name);
                    }
                    else
                    {
                        tooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }
                if (!tooltip.IsEmpty())
                {
                    return tooltip.Substring(2);
                }
                return null;
            }
        }

        private void ProductionUnitIdsProperty_ItemsChanged(object sender, Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<Guid> e)
        {
            this.BatchIds.Clear();
            this.SowsGroupIds.Clear();
            this.LocalizationIds.Clear();
            this.BoarId = null;
            this.SowId = null;
        }

        private void FilterLogBreedingCoveringViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView> e)
        {
            this.CheckBusinessResult(LogTattooingFarrowingRule.CheckLogTattooingFarrowingFilter(e.EntityView.UpdatingEntity));
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.SowsFeeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }
        private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            }
            else
            {
                e.Params.ProductionUnitId = null;
            }
        }

        private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
                if (e.CurrentTrigger == InitializeTrigger.Constructor)
                {
                    e.Params.Batches = new List<Batch>();
                    if (this.ProposedBatchIds.IsNullOrEmpty())
                    {
                        BusinessResult<List<Batch>> loadBatchLogResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, this.DateFrom.GetValueOrDefault(),this.DateTo.GetValueOrDefault());
                        if (this.CheckBusinessResult(loadBatchLogResult) && loadBatchLogResult.Value != null)
                        {
                            e.Params.Batches = loadBatchLogResult.Value;
                        }
                    }
                    else
                    {
                        BusinessResult<List<Batch>> loadBatchsResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                        if (this.CheckBusinessResult(loadBatchsResult) && loadBatchsResult.Value != null)
                        {
                            e.Params.Batches = loadBatchsResult.Value.Where(b => this.ProposedBatchIds.Contains(b.Id)).ToList();
                        }
                    }
                }
            }
            else
            {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Batch>();
            }
        }

        private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.CoveringRoom };
            e.Params.SelectedIds = this.UpdatingEntity.LocalizationIds;
            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return this.GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { this.SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind Period
        {
            get { return this.GetValue<BreedingEventKind>(PeriodProperty); }
            set { this.SetValue<BreedingEventKind>(PeriodProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return this.GetValue<DateTime?>(DateFromProperty); }
            set { this.SetValue<DateTime?>(DateFromProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return this.GetValue<DateTime?>(DateToProperty); }
            set { this.SetValue<DateTime?>(DateToProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? SowId
        {
            get { return this.GetValue<Guid?>(SowIdProperty); }
            set { this.SetValue<Guid?>(SowIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId
        {
            get { return this.GetValue<Guid?>(BoarIdProperty); }
            set { this.SetValue<Guid?>(BoarIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ChildBreedIds
        {
            get { return this.GetValue<IList<Guid>>(ChildBreedIdsProperty); }
            set { this.SetValue<IList<Guid>>(ChildBreedIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return this.GetValue<IList<Guid>>(BatchIdsProperty); }
            set { this.SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return this.GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { this.SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return this.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { this.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

    }
}
