using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning {

    /// <summary>
    /// Vue de l'entité de saisie de critères de filtre de recherche du journal.
    /// </summary>
    public class FilterLogBreedingWeaningView : EntityViewBase<FilterLogBreedingWeaning> {
        /// <summary>
        /// Propriété de l'entité utilisée pour mettre à disposition la liste des lots proposés au contrôle de recherche.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<Guid> ProposedBatchIds { get; set; }

        /// <summary>
        /// Retourne le tooltip d'affichage des unités de production.
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip {
            get {
                string toolTip = string.Empty;
                POContext poContext = this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                foreach (Guid productionUnitId in this.ProductionUnitIds) {
                    toolTip += "\r\n";
                    BusinessResult<ProductionUnit> result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
                    if (result.IsSuccess && result.Value != null) {
                        toolTip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
                    }
                    else {
                        toolTip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }
                if (!toolTip.IsEmpty()) {
                    return toolTip.Substring(2);
                }
                return null;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView> FilterLogBreedingWeaningViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid> ProductionUnitIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid>("ProductionUnitIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Nullable<System.DateTime>> DateFromProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Nullable<System.DateTime>>("DateFrom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Nullable<System.DateTime>> DateToProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Nullable<System.DateTime>>("DateTo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid> BatchIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid>("BatchIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid> SowsGroupIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid>("SowsGroupIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid> LocalizationIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid>("LocalizationIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid> OperatorThirdIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, System.Guid>("OperatorThirdIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, Lanlavik.Porc.Core.Breeding.Logs.Weanings.BreedingWeaningKind> WeaningKindsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning.FilterLogBreedingWeaningView, Lanlavik.Porc.Core.Breeding.Logs.Weanings.BreedingWeaningKind>("WeaningKinds");


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> ProductionUnitIds {
            get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ProductionUnitIdsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(ProductionUnitIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom {
            get { return this.GetValue<System.Nullable<System.DateTime>>(DateFromProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(DateFromProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo {
            get { return this.GetValue<System.Nullable<System.DateTime>>(DateToProperty); }
            set { this.SetValue<System.Nullable<System.DateTime>>(DateToProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds {
            get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds {
            get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds {
            get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> OperatorThirdIds {
            get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(OperatorThirdIdsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(OperatorThirdIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<BreedingWeaningKind> WeaningKinds {
            get { return this.GetValue<System.Collections.Generic.IList<BreedingWeaningKind>>(WeaningKindsProperty); }
            set { this.SetValue<System.Collections.Generic.IList<BreedingWeaningKind>>(WeaningKindsProperty, value); }
        }

        public FilterLogBreedingWeaningView() {
        }

        static FilterLogBreedingWeaningView() {
            LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchParams>>(BatchIdsLookup_Initialize);

            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams>>(SowsGroupIdsLookup_Initialize);

            LookupThirdModule.LookupEvents[OperatorThirdIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam>>(OperatorThirdIdsLookup_Initialize);

            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LocalizationLookup_Initialize);

            ProductionUnitIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(ProductionUnitIdsProperty_ItemsChanged);
            FilterLogBreedingWeaningViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterLogBreedingWeaning, FilterLogBreedingWeaningView>>(FilterLogBreedingWeaningViewInstance_Validating);
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams>>(ProductionUnitIdsLookup_Initialize);
        }

        private static void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e) {
            var view = sender as FilterLogBreedingWeaningView;
            if (view == null)
                return;
            view.BatchIds.Clear();
            view.SowsGroupIds.Clear();
            view.LocalizationIds.Clear();
        }

        private static void FilterLogBreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogBreedingWeaning, FilterLogBreedingWeaningView> e) {
            e.EntityView.CheckBusinessResult(LogBreedingWeaningRule.CheckLogBreedingWeaningFilter(e.EntityView.UpdatingEntity));
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e) {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        private static void BatchIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchParams> e) {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterLogBreedingWeaningView;
            if (view == null)
                return;
            if (view.ProductionUnitIds.Count == 1) {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
                if (e.CurrentTrigger == InitializeTrigger.CurrentButtonClick) {
                    e.Params.Batches = new List<Batch>();
                    if (view.ProposedBatchIds.IsNullOrEmpty()) {
                        BusinessResult<List<Batch>> result = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, view.DateFrom.GetValueOrDefault(), view.DateTo.GetValueOrDefault());
                        if (view.CheckBusinessResult(result) && result.Value != null) {
                            e.Params.Batches = result.Value;
                        }
                    }
                    else {
                        BusinessResult<List<Batch>> result = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                        if (view.CheckBusinessResult(result) && result.Value != null) {
                            e.Params.Batches = result.Value.Where(b => view.ProposedBatchIds.Contains(b.Id)).ToList();
                        }
                    }
                }
            }
            else {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Batch>();
            }
        }

        private static void SowsGroupIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams> e) {
            var view = sender as FilterLogBreedingWeaningView;
            if (view == null)
                return;
            e.Params.IsActive = true;
            if (view.ProductionUnitIds.Count == 1) {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
            else {
                e.Params.ProductionUnitId = null;
            }
        }

        private static void OperatorThirdIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e) {
            var view = sender as FilterLogBreedingWeaningView;
            if (view == null)
                return;
            e.Params.FarmId = view.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new List<Lanlavik.Porc.Core.Thirds.ThirdType>() { Lanlavik.Porc.Core.Thirds.ThirdType.Operator, Lanlavik.Porc.Core.Thirds.ThirdType.ProductionUnitOwner };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        private static void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e) {
            var view = sender as FilterLogBreedingWeaningView;
            if (view == null)
                return;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.BreedingSubStage };
            e.Params.SelectedIds = view.UpdatingEntity.LocalizationIds;
            if (view.ProductionUnitIds.Count == 1) {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
        }
    }
}
