namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs.ResultLogBreedingOutput
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Data;

    public class FilterLogBreedingOutputView : Lanlavik.Windows.Data.EntityViewBase<FilterLogBreedingOutput>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView> FilterLogBreedingOutputViewInstance;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> ProductionUnitIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, DateTime?> DateFromProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, DateTime?> DateToProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.Sex> SexProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.LeavingMode> LeavingModesProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> CullingCauseIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.PregnancyState> PregnancyStatesProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> BreedIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.BreedingEventNature> BreedingOutputNaturesProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> BatchIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> SowsGroupIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid> RecipientThirdIdsProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, string> InvoiceNumberProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, string> VoucherNumberProperty;

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<System.Guid> ProposedBatchIds { get; set; }

        [Lanlavik.Data.DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string _productionUnitTooltip = string.Empty;
                var _ctxPo = Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.POContext;

                foreach (var unitId in this.ProductionUnitIds)
                {
                    _productionUnitTooltip += "\r\n";
                    var _productionUnitResult = Module.InstanceFor<Porc.Core.Company.FarmDataProvider>(Porc.Core.Company.FarmDataProvider.Description).LoadProductionUnit(_ctxPo, unitId);
                    string _siteNumber;
                    string _productonUnitName;
                    if (_productionUnitResult.IsSuccess && _productionUnitResult.Value != null)
                    {
                        _siteNumber = _productionUnitResult.Value.SiteNumber;
                        _productonUnitName = _productionUnitResult.Value.Name;
                        _productionUnitTooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", _siteNumber, _productonUnitName);
                    }
                    else
                    {
                        _siteNumber = string.Empty;
                        _productonUnitName = string.Empty;
                        _productionUnitTooltip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", _siteNumber, _productonUnitName);
                    }
                }

                return _productionUnitTooltip == string.Empty ? null : _productionUnitTooltip.Substring(2);
            }
        }

        public FilterLogBreedingOutputView()
        {
            Porc.Core.Breeding.Lists.LookupCullingCauseModule.LookupEvents[CullingCauseIdsProperty].Initialize += this.CullingCauseIdsLookup_Initialize;
            Porc.Core.Thirds.LookupThirdModule.LookupEvents[RecipientThirdIdsProperty].Initialize += this.RecipientThirdIdsLookup_Initialize;
            Porc.Core.Breeding.SowsGroups.LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += this.SowsGroupIdsLookup_Initialize;
            Porc.Core.Breeding.Batches.LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += this.BatchIdsLookup_Initialize;
            ProductionUnitIdsProperty.ItemsChanged += this.ProductionUnitIdsProperty_ItemsChanged;
            SexProperty.ItemsChanged += this.SexProperty_ItemsChanged;

            FilterLogBreedingOutputViewInstance.Validating += this.FilterLogBreedingOutputViewInstance_Validating;
        }

        static FilterLogBreedingOutputView()
        {
            FilterLogBreedingOutputViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView>();
            ProductionUnitIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("ProductionUnitIds");
            DateFromProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, DateTime?>("DateFrom");
            DateToProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, DateTime?>("DateTo");
            SexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.Sex>("Sex");
            LeavingModesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.LeavingMode>("LeavingModes");
            CullingCauseIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("CullingCauseIds");
            PregnancyStatesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.PregnancyState>("PregnancyStates");
            BreedIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("BreedIds");
            BreedingOutputNaturesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Porc.Core.Breeding.BreedingEventNature>("BreedingOutputNatures");
            BatchIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("BatchIds");
            SowsGroupIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("SowsGroupIds");
            RecipientThirdIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, Guid>("RecipientThirdIds");
            InvoiceNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, string>("InvoiceNumber");
            VoucherNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterLogBreedingOutput, FilterLogBreedingOutputView, string>("VoucherNumber");

            Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            Porc.Core.Breeding.Lists.LookupBreedModule.LookupEvents[BreedIdsProperty].Initialize += BreedIdsLookup_Initialize;
            Porc.Core.Breeding.LookupBreedingEventNatureModule.LookupEvents[BreedingOutputNaturesProperty].Initialize += BreedingOutputNaturesLookup_Initialize;

            Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(VoucherNumberProperty, Porc.Core.Common.POPropertyType.VoucherNumber);
            Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(InvoiceNumberProperty, Porc.Core.Common.POPropertyType.InvoiceNumber);
        }

        private void FilterLogBreedingOutputViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FilterLogBreedingOutput, FilterLogBreedingOutputView> e)
        {
            this.CheckBusinessResult(LogBreedingOutputRule.CheckLogBreedingOutputFilter(e.EntityView.UpdatingEntity));
        }

        private void ProductionUnitIdsProperty_ItemsChanged(object sender, Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<System.Guid> e)
        {
            this.BatchIds.Clear();
            this.SowsGroupIds.Clear();
        }

        private void SexProperty_ItemsChanged(object sender, Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<Porc.Core.Breeding.Sex> e)
        {
            this.CullingCauseIds.Clear();
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.Activity = Porc.Core.Company.ProductionUnitActivity.BreedingActivity;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber=true;
        }

        private void CullingCauseIdsLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Lists.CullingCauseParam> e)
        {
            e.Params.IsUsedForSow = this.Sex.IsNullOrEmpty() || this.Sex.Contains(Porc.Core.Breeding.Sex.Female);
            e.Params.IsUsedForBoar = this.Sex.IsNullOrEmpty() || this.Sex.Contains(Porc.Core.Breeding.Sex.Male);
        }

        private static void BreedIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Lists.BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void BreedingOutputNaturesLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.BreedingEventNatureParams> e)
        {
            e.Params.Kind = Porc.Core.Breeding.BreedingEventKind.OutputNature;
            e.Params.WithoutNoneValue = true;
        }

        private void RecipientThirdIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
        {
            e.Params.FarmId = Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<Lanlavik.Porc.Core.Thirds.ThirdFunction>() { Porc.Core.Thirds.ThirdFunction.Supplier, Porc.Core.Thirds.ThirdFunction.Purchaser, Porc.Core.Thirds.ThirdFunction.PurchasingDepartment, Porc.Core.Thirds.ThirdFunction.Customer, Porc.Core.Thirds.ThirdFunction.CustomerDepartment };
            e.Params.OnlyVisible = true;
        }

        private void SowsGroupIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams> e)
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

        private void BatchIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchParams> e)
        {
            if (this.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = this.ProductionUnitIds[0];
                if (e.CurrentTrigger == Lanlavik.Windows.Controls.InitializeTrigger.User)
                {
                    e.Params.Batches = new List<Porc.Core.Breeding.Batches.Batch>();
                    if (this.ProposedBatchIds.IsNullOrEmpty())
                    {
                        var _batchesLogResult = Module.InstanceFor<Porc.Core.Breeding.Batches.BatchDataProvider>(Porc.Core.Breeding.Batches.BatchDataProvider.Description).LoadBatchLog(Porc.Core.UserContext.Current.Specification.Id, e.Params.ProductionUnitId, this.DateFrom.GetValueOrDefault(), this.DateTo.GetValueOrDefault());
                        if (this.CheckBusinessResult(_batchesLogResult) && _batchesLogResult.Value != null)
                        {
                            e.Params.Batches = _batchesLogResult.Value;
                        }
                    }
                    else
                    {
                        var _batchesResult = Module.InstanceFor<Porc.Core.Breeding.Batches.BatchDataProvider>(Porc.Core.Breeding.Batches.BatchDataProvider.Description).LoadBatches(Porc.Core.UserContext.Current.Specification.Id, e.Params.ProductionUnitId);
                        if (this.CheckBusinessResult(_batchesResult) && _batchesResult.Value != null)
                        {
                            e.Params.Batches = _batchesResult.Value.Where(b => this.ProposedBatchIds.Contains(b.Id)).ToList();
                        }
                    }
                }
            }
            else
            {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Porc.Core.Breeding.Batches.Batch>();
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return this.GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { this.SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return this.GetValue<DateTime?>(DateFromProperty); }
            set { this.SetValue<DateTime?>(DateFromProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return this.GetValue<DateTime?>(DateToProperty); }
            set { this.SetValue<DateTime?>(DateToProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Porc.Core.Breeding.Sex> Sex
        {
            get { return this.GetValue<IList<Porc.Core.Breeding.Sex>>(SexProperty); }
            set { this.SetValue<IList<Porc.Core.Breeding.Sex>>(SexProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Porc.Core.Breeding.LeavingMode> LeavingModes
        {
            get { return this.GetValue<IList<Porc.Core.Breeding.LeavingMode>>(LeavingModesProperty); }
            set { this.SetValue<IList<Porc.Core.Breeding.LeavingMode>>(LeavingModesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> CullingCauseIds
        {
            get { return this.GetValue<IList<Guid>>(CullingCauseIdsProperty); }
            set { this.SetValue<IList<Guid>>(CullingCauseIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Porc.Core.Breeding.PregnancyState> PregnancyStates
        {
            get { return this.GetValue<IList<Porc.Core.Breeding.PregnancyState>>(PregnancyStatesProperty); }
            set { this.SetValue<IList<Porc.Core.Breeding.PregnancyState>>(PregnancyStatesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BreedIds
        {
            get { return this.GetValue<IList<Guid>>(BreedIdsProperty); }
            set { this.SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Porc.Core.Breeding.BreedingEventNature> BreedingOutputNatures
        {
            get { return this.GetValue<IList<Porc.Core.Breeding.BreedingEventNature>>(BreedingOutputNaturesProperty); }
            set { this.SetValue<IList<Porc.Core.Breeding.BreedingEventNature>>(BreedingOutputNaturesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return this.GetValue<IList<Guid>>(BatchIdsProperty); }
            set { this.SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return this.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { this.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> RecipientThirdIds
        {
            get { return this.GetValue<IList<Guid>>(RecipientThirdIdsProperty); }
            set { this.SetValue<IList<Guid>>(RecipientThirdIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InvoiceNumber
        {
            get { return this.GetValue<string>(InvoiceNumberProperty); }
            set { this.SetValue<string>(InvoiceNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VoucherNumber
        {
            get { return this.GetValue<string>(VoucherNumberProperty); }
            set { this.SetValue<string>(VoucherNumberProperty, value); }
        }
    }
}
