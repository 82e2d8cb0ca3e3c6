namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonography
{
    using Data;
    using Porc.Core.Administration;
    using Porc.Core.Breeding;
    using Porc.Core.Breeding.Batches;
    using Porc.Core.Breeding.Boars.Results;
    using Porc.Core.Breeding.SowsGroups;
    using Porc.Core.Common;
    using Porc.Core.Common.Localizations;
    using Porc.Core.Company;
    using Porc.Core.Company.Navigations;
    using Porc.Core.Thirds;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Windows;
    using Windows.Controls;
    using Windows.Data;
    using Windows.Data.PropertyDescription;
    using Windows.Lookups;

    /// <summary>
    /// Vue <see cref="FilterLogBreedingUltrasonography" />
    /// </summary>
    public class FilterLogBreedingUltrasonographyView : EntityViewBase<FilterLogBreedingUltrasonography>
    {
        /// <summary>
        /// Description de l'instance de type <see cref="FilterLogBreedingUltrasonographyView" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView> FilterLogBreedingUltrasonographyViewInstance = new EntityInstanceProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView>();

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.ProductionUnitIds" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid>("ProductionUnitIds");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.DateFrom" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<DateTime>> DateFromProperty = new EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<DateTime>>("DateFrom");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.DateTo" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<DateTime>> DateToProperty = new EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<DateTime>>("DateTo");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.BatchIds" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid>("BatchIds");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.SowsGroupIds" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid>("SowsGroupIds");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.LocalizationIds" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid>("LocalizationIds");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.UltrasonographyResults" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, BreedingEventNature> UltrasonographyResultsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, BreedingEventNature>("UltrasonographyResults");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.BoarId" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<Guid>> BoarIdProperty = new EntityValueProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Nullable<Guid>>("BoarId");

        /// <summary>
        /// Description du propriété <see cref="FilterLogBreedingUltrasonography.OperatorThirdIds" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid> OperatorThirdIdsProperty = new EntityListPrimitiveProperty<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView, Guid>("OperatorThirdIds");

        /// <summary>
        /// Initializes static members of the <see cref="FilterLogBreedingUltrasonographyView" /> class.
        /// </summary>
        static FilterLogBreedingUltrasonographyView()
        {
            // Map the initialization of events in the inputProperties.
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            LookupBreedingEventNatureModule.LookupEvents[UltrasonographyResultsProperty].Initialize += UltrasonographyResultLookup_Initialize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogBreedingUltrasonographyView"/> class.
        /// </summary>
        public FilterLogBreedingUltrasonographyView()
        {
            // Map the initialization of events in the inputProperties.
            LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupLookup_Initialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdsProperty].Initialize += ThirdLookup_Initialize;
            LookupBoarResultModule.LookupEvents[BoarIdProperty].Initialize += BoarLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;

            ProductionUnitIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(this.ProductionUnitIdsProperty_ItemsChanged);
            FilterLogBreedingUltrasonographyViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView>>(this.FilterLogBreedingUltrasonographyViewInstance_Validating);
        }

        /// <summary>
        /// Gets ou défini les lots proposés à la saisie
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<Guid> ProposedBatchIds { get; set; }

        /// <summary>
        /// Obtient le tooltip des unités de production
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string toolTipUP = string.Empty;
                POContext poContext = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

                foreach (Guid productionUnitId in this.ProductionUnitIds)
                {
                    toolTipUP += "\r\n";
                    var loadProductionUnitResult = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
                    if (loadProductionUnitResult.IsSuccess && loadProductionUnitResult.Value != null)
                    {
                        toolTipUP += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", loadProductionUnitResult.Value.SiteNumber, loadProductionUnitResult.Value.Name);
                    }
                    else
                    {
                        toolTipUP += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }

                return toolTipUP.IsEmpty() ? null : toolTipUP.Substring(2);
            }
        }

        /// <summary>
        /// Obtient les droits sur la propriété <see cref="ProductionUnitIds"/>
        /// Droits accordés sur la propriété <see cref="ProductionUnitIds"/>
        /// </summary>
        public Rights.RightType ProductionUnitIdsRightType
        {
            get
            {
                return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ?
                                Rights.RightType.Write :
                                Rights.RightType.Undefined;
            }
        }

        /// <summary>
        /// Obtient les droits sur les critères dépendant des <see cref="ProductionUnitIds"/>
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public Rights.RightType ProductionUnitConceptsRightType
        {
            get
            {
                if (this.ProductionUnitIds.Count == 1)
                {
                    return Rights.RightType.Write;
                }

                return Rights.RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Obtient ou défini les <see cref="Guid" />ORGANISATIONs concernées par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get
            {
                return this.GetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.ProductionUnitIdsProperty);
            }

            set
            {
                this.SetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.ProductionUnitIdsProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini la <see cref="Nullable{T}" />Date de début
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> DateFrom
        {
            get
            {
                return this.GetValue<Nullable<DateTime>>(FilterLogBreedingUltrasonographyView.DateFromProperty);
            }

            set
            {
                this.SetValue<Nullable<DateTime>>(FilterLogBreedingUltrasonographyView.DateFromProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini la <see cref="Nullable{T}" />Date de fin
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> DateTo
        {
            get
            {
                return this.GetValue<Nullable<DateTime>>(FilterLogBreedingUltrasonographyView.DateToProperty);
            }

            set
            {
                this.SetValue<Nullable<DateTime>>(FilterLogBreedingUltrasonographyView.DateToProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini les <see cref="Guid" />lots concernés par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get
            {
                return this.GetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.BatchIdsProperty);
            }

            set
            {
                this.SetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.BatchIdsProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini les <see cref="Guid" />LPs
        /// concernés par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.SowsGroupIdsProperty);
            }

            set
            {
                this.SetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.SowsGroupIdsProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini les <see cref="Guid" />localisations concernées par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get
            {
                return this.GetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.LocalizationIdsProperty);
            }

            set
            {
                this.SetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.LocalizationIdsProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini les résultats de diagnostics concernés par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<BreedingEventNature> UltrasonographyResults
        {
            get
            {
                return this.GetValue<IList<BreedingEventNature>>(FilterLogBreedingUltrasonographyView.UltrasonographyResultsProperty);
            }

            set
            {
                this.SetValue<IList<BreedingEventNature>>(FilterLogBreedingUltrasonographyView.UltrasonographyResultsProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini le verrat
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BoarId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(FilterLogBreedingUltrasonographyView.BoarIdProperty);
            }

            set
            {
                this.SetValue<Nullable<Guid>>(FilterLogBreedingUltrasonographyView.BoarIdProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou défini les <see cref="Guid" />uids les tiers opérateurs concernés par le log
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> OperatorThirdIds
        {
            get
            {
                return this.GetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.OperatorThirdIdsProperty);
            }

            set
            {
                this.SetValue<IList<Guid>>(FilterLogBreedingUltrasonographyView.OperatorThirdIdsProperty, value);
            }
        }

        /// <summary>
        /// Initialise la liste deroulante des verrats
        /// </summary>
        private void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            e.Params.ProductionUnitIds = new List<Guid>(this.ProductionUnitIds);
        }

        /// <summary>
        /// Initialise la liste deroulante des tiers opérateurs
        /// </summary>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Technicien, ThirdType.Technician };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Initialises the lookup on Breeding result of ultrasonography
        /// </summary>
        private static void UltrasonographyResultLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventNatureParams> e)
        {
            e.Params.Kind = BreedingEventKind.UltrasonographyResult;
            e.Params.WithoutNoneValue = true;
        }

        /// <summary>
        /// Initialise la liste deroulante des UP
        /// </summary>
        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        /// <summary>
        /// Initialise la liste déroulante des localisations
        /// </summary>
        private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Breeding };

            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
            }
        }

        /// <summary>
        /// Initializes the lookup on <see cref="SowsGroupParams" />Sows group
        /// </summary>
        private void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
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

                if (e.CurrentTrigger == InitializeTrigger.Load)
                {
                    e.Params.Batches = new List<Batch>();
                    if (this.ProposedBatchIds.IsNullOrEmpty())
                    {
                        var loadBatchLog = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(
                                                UserContext.Current.Specification.Id,
                                                e.Params.ProductionUnitId,
                                                this.DateFrom.GetValueOrDefault(),
                                                this.DateTo.GetValueOrDefault());

                        if (this.CheckBusinessResult(loadBatchLog) && loadBatchLog.Value != null)
                        {
                            e.Params.Batches = loadBatchLog.Value;
                        }
                    }
                    else
                    {
                        var loadBatchesResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                        if (this.CheckBusinessResult(loadBatchesResult) && loadBatchesResult.Value != null)
                        {
                            e.Params.Batches = loadBatchesResult.Value.Where(b => this.ProposedBatchIds.Contains(b.Id)).ToList();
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

        private void FilterLogBreedingUltrasonographyViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogBreedingUltrasonography, FilterLogBreedingUltrasonographyView> e)
        {
            this.CheckBusinessResult(LogBreedingUltrasonographyRule.CheckLogBreedingUltrasonographyFilter(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Déclenché lors du changement de propriété UPs
        /// </summary>
        private void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            this.BatchIds.Clear();
            this.SowsGroupIds.Clear();
            this.LocalizationIds.Clear();
            this.BoarId = null;
        }
    }
}
