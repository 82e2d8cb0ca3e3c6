using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
    public class FilterLivestockInventoryView : EntityViewBase<FilterLivestockInventory>
    {
        #region GeneratedCode
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLivestockInventory, FilterLivestockInventoryView> FilterLivestockInventoryViewInstance;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> ProductionUnitIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Nullable<System.DateTime>> DateProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> BatchIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> SowsGroupIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, Lanlavik.Porc.Core.Common.CompareOperator> SowsGroupOperatorProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> LocalizationIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> BreedIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> BirthThirdIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> OriginThirdIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> Date
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.CompareOperator SowsGroupOperator
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Common.CompareOperator>(SowsGroupOperatorProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Common.CompareOperator>(SowsGroupOperatorProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BreedIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(BreedIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(BreedIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BirthThirdIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(BirthThirdIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(BirthThirdIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> OriginThirdIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(OriginThirdIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(OriginThirdIdsProperty, value);
            }
        }

        static FilterLivestockInventoryView()
        {
            FilterLivestockInventoryViewInstance = new EntityInstanceProperty<FilterLivestockInventory, FilterLivestockInventoryView>();
            ProductionUnitIdProperty = new EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("ProductionUnitId");
            DateProperty = new EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Nullable<System.DateTime>>("Date");
            BatchIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("BatchIds");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("SowsGroupIds");
            SowsGroupOperatorProperty = new EntityValueProperty<FilterLivestockInventory, FilterLivestockInventoryView, Lanlavik.Porc.Core.Common.CompareOperator>("SowsGroupOperator");
            LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("LocalizationIds");
            BreedIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("BreedIds");
            BirthThirdIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("BirthThirdIds");
            OriginThirdIdsProperty = new EntityListPrimitiveProperty<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid>("OriginThirdIds");
            Lanlavik.Porc.Core.Breeding.Lists.LookupBreedModule.LookupEvents[BreedIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Lists.BreedParam>>(BreedIdsLookup_Initialize);
            Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[BirthThirdIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam>>(BirthThirdIdsLookup_Initialize);
            Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[OriginThirdIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam>>(OriginThirdIdsLookup_Initialize);
            // Attached once for the type; each handler runs on the filter view that raised the event.
            Lanlavik.Porc.Core.Breeding.Batches.LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += OnBatchIdsLookup_Initialize;
            Lanlavik.Porc.Core.Breeding.SowsGroups.LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += OnSowsGroupLookup_Initialize;
            Lanlavik.Porc.Core.Common.Localizations.LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += OnLocalizationIdsLookup_Initialize;
            ProductionUnitIdProperty.Changed += OnProductionUnitIdProperty_Changed;
            FilterLivestockInventoryViewInstance.Validating += OnFilterLivestockInventoryViewInstance_Validating;
        }

        // The descriptor events take no lambda, so each handler goes through a static method that
        // calls it on the view that raised the event.
        private static void OnBatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            ((FilterLivestockInventoryView)sender).BatchIdsLookup_Initialize(sender, e);
        }

        private static void OnSowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            ((FilterLivestockInventoryView)sender).SowsGroupLookup_Initialize(sender, e);
        }

        private static void OnLocalizationIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            ((FilterLivestockInventoryView)sender).LocalizationIdsLookup_Initialize(sender, e);
        }

        private static void OnProductionUnitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> e)
        {
            e.EntityView.ProductionUnitIdProperty_Changed(sender, e);
        }

        private static void OnFilterLivestockInventoryViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FilterLivestockInventory, FilterLivestockInventoryView> e)
        {
            e.EntityView.FilterLivestockInventoryViewInstance_Validating(sender, e);
        }
        #endregion

        private void FilterLivestockInventoryViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FilterLivestockInventory, FilterLivestockInventoryView> e)
        {
            this.CheckBusinessResult(LivestockInventoryRule.CheckLivestockInventoryFilter(e.EntityView.UpdatingEntity));
        }

        private void ProductionUnitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FilterLivestockInventory, FilterLivestockInventoryView, System.Guid> e)
        {
            this.BatchIds.Clear();
            this.SowsGroupIds.Clear();
            this.LocalizationIds.Clear();
        }

        [DependOn("ProductionUnitId")]
        public string ProductionUnitIdToolTip
        {
            get
            {
                POContext context = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                if (!GuidHelper.IsNullOrEmpty(this.ProductionUnitId))
                {
                    var result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, this.ProductionUnitId);
                    if (result.IsSuccess && result.Value != null)
                    {
                        return ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
                    }
                    else
                    {
                        return ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            if (!GuidHelper.IsNullOrEmpty(this.ProductionUnitId) && this.Date.HasValue == true)
            {
                e.Params.ProductionUnitId = this.ProductionUnitId;
                if (e.CurrentTrigger == InitializeTrigger.EditorActive)
                {
                    e.Params.Batches = new List<Batch>();
                    DateTime? maximumDate = null;
                    var lastInformations = ServiceProviderHelper<IBreedingResultService>.Instance.LoadBreedingLastInformation(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                    if (lastInformations.IsSuccess && lastInformations.Value != null)
                    {
                        maximumDate = lastInformations.Value.Where(item => item.EventKind == LastEventKind.Exit || item.EventKind == LastEventKind.Entry || item.EventKind == LastEventKind.Creation).Max(item => (DateTime?)item.EventDate);
                    }
                    DateTime startDate = (maximumDate.HasValue && Date.Value.IsGreaterThan(maximumDate)) ? maximumDate.Value.Date : Date.Value.Date;
                    maximumDate = startDate;
                    var result = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, maximumDate.Value, maximumDate.Value);
                    if (this.CheckBusinessResult(result) && result.Value != null)
                    {
                        e.Params.Batches = result.Value;
                        return;
                    }
                }
            }
            else
            {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Batch>();
            }
        }

        private void LocalizationIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = this.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>()
            {
                SubStageType.Breeding,
            };
        }

        private void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            e.Params.ProductionUnitId = !GuidHelper.IsNullOrEmpty(this.ProductionUnitId) ? this.ProductionUnitId : (Guid?)null;
        }

        private static void BreedIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<ThirdFunction>
            {
                ThirdFunction.Breeder,
                ThirdFunction.Postweaning,
                ThirdFunction.Finisher,
                ThirdFunction.IndividualDetails,
                ThirdFunction.Producer,
            };
            e.Params.OnlyVisible = true;
        }

        private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<ThirdFunction>
            {
                ThirdFunction.Breeder,
                ThirdFunction.Postweaning,
                ThirdFunction.Finisher,
                ThirdFunction.IndividualDetails,
                ThirdFunction.Producer,
            };
            e.Params.OnlyVisible = true;
        }
    }
}
