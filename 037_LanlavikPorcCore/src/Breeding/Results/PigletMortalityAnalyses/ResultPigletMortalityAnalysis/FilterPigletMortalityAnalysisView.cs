using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    /// <summary>
    /// Filter piglet mortality analysis view class.
    /// </summary>
    public class FilterPigletMortalityAnalysisView : EntityViewBase<FilterPigletMortalityAnalysis>
    {
        /// <summary>
        /// Instance of entity view.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView> FilterPigletMortalityAnalysisViewInstance =
            new EntityInstanceProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView>();

        /// <summary>
        /// Description of property 'ProductionUnitId'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// Description of property 'IsPeriodSelected'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> IsPeriodSelectedProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?>("IsPeriodSelected");

        /// <summary>
        /// Description of property 'FirstDate'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.DateTime?> FirstDateProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.DateTime?>("FirstDate");

        /// <summary>
        /// Description of property 'LastDate'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.DateTime?> LastDateProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.DateTime?>("LastDate");

        /// <summary>
        /// Description of property 'PeriodEvent'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, PigletMortalityPeriodEvent?> PeriodEventProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, PigletMortalityPeriodEvent?>("PeriodEvent");

        /// <summary>
        /// Description of property 'Increment'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, PigletMortalityPeriodIncrement?> IncrementProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, PigletMortalityPeriodIncrement?>("Increment");

        /// <summary>
        /// Description of property 'IsBatchSelected'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> IsBatchSelectedProperty = new EntityValueProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?>("IsBatchSelected");

        /// <summary>
        /// Description of property 'BatchIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid>("BatchIds");

        /// <summary>
        /// Description of property 'SowsGroupIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Description of property 'BreedIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> BreedIdsProperty = new EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid>("BreedIds");

        /// <summary>
        /// Description of property 'LocalizationIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid>("LocalizationIds");

        /// <summary>
        /// Attaches the handlers once for the type; each runs on the filter view that raised the event.
        /// </summary>
        static FilterPigletMortalityAnalysisView()
        {
            ProductionUnitIdProperty.Changed += OnProductionUnitIdProperty_Changed;
            IsPeriodSelectedProperty.Changed += OnIsPeriodSelectedProperty_Changed;
            IsBatchSelectedProperty.Changed += OnIsBatchSelectedProperty_Changed;
            UILookupModuleBase<LookupBatchResultModule, Batch, Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue.BatchView, System.Guid, BatchResultParams, EntityViewBase<BatchResultParams>>.LookupEvents[BatchIdsProperty].Initialize += OnLookupBatch_Initialize;
            UILookupModuleBase<LookupBreedModule, Breed, EntityViewBase<Breed>, System.Guid, BreedParam, EntityViewBase<BreedParam>>.LookupEvents[BreedIdsProperty].Initialize += LookupBreed_Initialize;
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, System.Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += OnLookupSowsGroup_Initialize;
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, System.Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[LocalizationIdsProperty].Initialize += OnLookupLocalization_Initialize;
            FilterPigletMortalityAnalysisViewInstance.Validating += OnFilterPigletMortalityAnalysisViewInstance_Validating;
        }

        // The descriptor events take no lambda, so each handler goes through a static method that
        // calls it on the view that raised the event.
        private static void OnProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> e)
        {
            e.EntityView.ProductionUnitIdProperty_Changed(sender, e);
        }

        private static void OnIsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> e)
        {
            e.EntityView.IsPeriodSelectedProperty_Changed(sender, e);
        }

        private static void OnIsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> e)
        {
            e.EntityView.IsBatchSelectedProperty_Changed(sender, e);
        }

        private static void OnLookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            ((FilterPigletMortalityAnalysisView)sender).LookupBatch_Initialize(sender, e);
        }

        private static void OnLookupSowsGroup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            ((FilterPigletMortalityAnalysisView)sender).LookupSowsGroup_Initialize(sender, e);
        }

        private static void OnLookupLocalization_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            ((FilterPigletMortalityAnalysisView)sender).LookupLocalization_Initialize(sender, e);
        }

        private static void OnFilterPigletMortalityAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView> e)
        {
            e.EntityView.FilterPigletMortalityAnalysisViewInstance_Validating(sender, e);
        }

        private void FilterPigletMortalityAnalysisViewInstance_Validating(
            object sender,
            EntityInstancePropertyValidatingEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView> e)
        {
            e.EntityView.CheckBusinessResult(PigletMortalityAnalysisRule.CheckFilterPigletMortalityAnalysis(e.EntityView.UpdatingEntity));
        }

        #region Changed Methods
        private void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Guid> e)
        {
            BatchIds.Clear();
            SowsGroupIds.Clear();

            if (IsBatchSelected.GetValueOrDefault())
            {
                var result = this.Module.InstanceFor(BatchDataProvider.Description).GetLastBatchEnded(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId);
                if (result.IsSuccess)
                {
                    if (result.Value.HasValue)
                    {
                        BatchIds.Add(result.Value.Value);
                    }
                }
            }
        }

        private void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> e)
        {
            if (IsBatchSelected.GetValueOrDefault())
            {
                this.FirstDate = null;
                this.LastDate = null;

                this.IsPeriodSelected = false;

                var result = this.Module.InstanceFor(BatchDataProvider.Description).GetLastBatchEnded(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId);
                if (result.IsSuccess)
                {
                    if (result.Value.HasValue)
                    {
                        BatchIds.Add(result.Value.Value);
                    }
                }
            }

        }

        private void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView, System.Boolean?> e)
        {
            if (IsPeriodSelected.GetValueOrDefault())
            {
                this.BatchIds.Clear();
                this.IsBatchSelected = false;
            }
        }
        #endregion

        #region Lookup Methods
        private void LookupBatch_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.ProductionUnitId).BatchesManagementMode;
        }

        private static void LookupBreed_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        private void LookupSowsGroup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            e.Params.ProductionUnitId = ProductionUnitId;
        }

        private void LookupLocalization_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Farrowing };
        }
        #endregion
        /// <summary>
        /// Accesseur pour la propriété de binding 'ProductionUnitId'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue(ProductionUnitIdProperty);
            }

            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'IsPeriodSelected'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Boolean? IsPeriodSelected
        {
            get
            {
                return this.GetValue(IsPeriodSelectedProperty);
            }

            set
            {
                this.SetValue(IsPeriodSelectedProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'FirstDate'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? FirstDate
        {
            get
            {
                return this.GetValue(FirstDateProperty);
            }

            set
            {
                this.SetValue(FirstDateProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'LastDate'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? LastDate
        {
            get
            {
                return this.GetValue(LastDateProperty);
            }

            set
            {
                this.SetValue(LastDateProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'PeriodEvent'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PigletMortalityPeriodEvent? PeriodEvent
        {
            get
            {
                return this.GetValue(PeriodEventProperty);
            }

            set
            {
                this.SetValue(PeriodEventProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'Increment'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PigletMortalityPeriodIncrement? Increment
        {
            get
            {
                return this.GetValue(IncrementProperty);
            }

            set
            {
                this.SetValue(IncrementProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'IsBatchSelected'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Boolean? IsBatchSelected
        {
            get
            {
                return this.GetValue(IsBatchSelectedProperty);
            }

            set
            {
                this.SetValue(IsBatchSelectedProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'BatchIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> BatchIds
        {
            get
            {
                return this.GetValue(BatchIdsProperty);
            }

            set
            {
                this.SetValue(BatchIdsProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'SowsGroupIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue(SowsGroupIdsProperty);
            }

            set
            {
                this.SetValue(SowsGroupIdsProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'BreedIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> BreedIds
        {
            get
            {
                return this.GetValue(BreedIdsProperty);
            }

            set
            {
                this.SetValue(BreedIdsProperty, value);
            }
        }

        /// <summary>
        /// Accesseur pour la propriété de binding 'LocalizationIds'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> LocalizationIds
        {
            get
            {
                return this.GetValue(LocalizationIdsProperty);
            }

            set
            {
                this.SetValue(LocalizationIdsProperty, value);
            }
        }
    }
}
