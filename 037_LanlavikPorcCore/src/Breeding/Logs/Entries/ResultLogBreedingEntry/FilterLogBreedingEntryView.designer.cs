namespace Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Text;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
#pragma warning disable 1591

    public class FilterLogBreedingEntryView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView> FilterLogBreedingEntryViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> ProductionUnitIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("ProductionUnitIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Nullable<global::System.DateTime>> DateFromProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Nullable<global::System.DateTime>>("DateFrom");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Nullable<global::System.DateTime>> DateToProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Nullable<global::System.DateTime>>("DateTo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::Lanlavik.Porc.Core.Breeding.Sex> SexProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::Lanlavik.Porc.Core.Breeding.Sex>("Sex");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> BreedIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("BreedIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> BreedingEntryNaturesProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>("BreedingEntryNatures");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> BirthThirdIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("BirthThirdIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> OriginThirdIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("OriginThirdIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string> InvoiceNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string>("InvoiceNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string> VoucherNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string>("VoucherNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> SowsGroupIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("SowsGroupIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid> LocalizationIdsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, global::System.Guid>("LocalizationIds");



        static FilterLogBreedingEntryView()
        {
            global::Lanlavik.Porc.Core.Company.LookupProductionUnitModule.LookupEvents[(InputPropertyDescriptor)ProductionUnitIdsProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnitParams>>(ProductionUnitIdsLookup_Initialize);

            global::Lanlavik.Porc.Core.Breeding.Lists.LookupBreedModule.LookupEvents[(InputPropertyDescriptor)BreedIdsProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.Lists.BreedParam>>(BreedIdsLookup_Initialize);

            global::Lanlavik.Porc.Core.Breeding.LookupBreedingEventNatureModule.LookupEvents[(InputPropertyDescriptor)BreedingEntryNaturesProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.BreedingEventNatureParams>>(BreedingEntryNaturesLookup_Initialize);

            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
                (global::Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string>)VoucherNumberProperty,
                Lanlavik.Porc.Core.Common.POPropertyType.VoucherNumber);

            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
                (global::Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView, string>)InvoiceNumberProperty,
                Lanlavik.Porc.Core.Common.POPropertyType.InvoiceNumber);

            global::Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[(InputPropertyDescriptor)BirthThirdIdsProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdParam>>(BirthThirdIdsLookup_Initialize);

            global::Lanlavik.Porc.Core.Thirds.LookupThirdModule.LookupEvents[(InputPropertyDescriptor)OriginThirdIdsProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdParam>>(OriginThirdIdsLookup_Initialize);

            global::Lanlavik.Porc.Core.Breeding.SowsGroups.LookupSowsGroupModule.LookupEvents[(InputPropertyDescriptor)SowsGroupIdsProperty].Initialize +=
                new global::System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams>>(SowsGroupLookup_Initialize);

            ProductionUnitIdsProperty.ItemsChanged +=
                new global::System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<global::System.Guid>>(ProductionUnitIdsProperty_ItemsChanged);

            FilterLogBreedingEntryViewInstance.Validating +=
                new global::System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView>>(FilterLogBreedingEntryViewInstance_Validating);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogBreedingEntryView"/> class.
        /// </summary>
        public FilterLogBreedingEntryView()
        {
        }

        private static void FilterLogBreedingEntryViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry, global::Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry.FilterLogBreedingEntryView> e)
        {
            e.EntityView.CheckBusinessResult(
                Lanlavik.Porc.Core.Breeding.Logs.Entries.LogBreedingEntryRule.CheckLogBreedingEntryFilter(e.EntityView.UpdatingEntity));
        }

        private static void ProductionUnitIdsProperty_ItemsChanged(object sender, Lanlavik.Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<System.Guid> e)
        {
            // The list event is raised with the filter view whose production units changed as sender.
            var view = sender as FilterLogBreedingEntryView;
            if (view == null)
                return;
            view.SowsGroupIds.Clear();
            view.LocalizationIds.Clear();
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.Activity = global::Lanlavik.Porc.Core.Company.ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string multipleValueToolTip = string.Empty;
                Lanlavik.Porc.Core.Common.POContext poContext = ((IObjectProvider)this.Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.POContext;

                foreach (Guid prodUnitId in this.ProductionUnitIds)
                {
                    multipleValueToolTip += "\r\n";

                    BusinessResult<Lanlavik.Porc.Core.Company.ProductionUnit> prodUnitResult = ((IObjectProvider)this.Module).InstanceFor<Lanlavik.Porc.Core.Company.FarmDataProvider>(Lanlavik.Porc.Core.Company.FarmDataProvider.Description)
                                                                                                                            .LoadProductionUnit(poContext, prodUnitId);

                    if (prodUnitResult.IsSuccess && prodUnitResult.Value != null)
                    {
                        multipleValueToolTip += Lanlavik.ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip",
                                                                                               prodUnitResult.Value.SiteNumber,
                                                                                               prodUnitResult.Value.Name);
                    }
                    else
                    {
                        multipleValueToolTip += Lanlavik.ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }

                return EnumerableHelper.IsEmpty(multipleValueToolTip) ? null : multipleValueToolTip.Substring(2);
            }
        }

        [DependOn("ProductionUnitIds.Count")]
        public RightType ProductionUnitConceptsRightType
        {
            get
            {
                if (this.ProductionUnitIds.Count == 1)
                {
                    return RightType.Edition;
                }
                else
                {
                    return RightType.Consult;
                }
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> ProductionUnitIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(ProductionUnitIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(ProductionUnitIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> DateFrom
        {
            get
            {
                return base.GetValue<global::System.Nullable<global::System.DateTime>>(DateFromProperty);
            }

            set
            {
                base.SetValue<global::System.Nullable<global::System.DateTime>>(DateFromProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> DateTo
        {
            get
            {
                return base.GetValue<global::System.Nullable<global::System.DateTime>>(DateToProperty);
            }

            set
            {
                base.SetValue<global::System.Nullable<global::System.DateTime>>(DateToProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.Sex> Sex
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.Sex>>(SexProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.Sex>>(SexProperty, value);
            }
        }

        private static void BreedIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.Lists.BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> BreedIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(BreedIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(BreedIdsProperty, value);
            }
        }

        private static void BreedingEntryNaturesLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.BreedingEventNatureParams> e)
        {
            e.Params.Kind = global::Lanlavik.Porc.Core.Breeding.BreedingEventKind.Entry;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> BreedingEntryNatures
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(BreedingEntryNaturesProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(BreedingEntryNaturesProperty, value);
            }
        }

        private static void BirthThirdIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdParam> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterLogBreedingEntryView;
            if (view == null)
                return;
            e.Params.FarmId = ((IObjectProvider)view.Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<global::Lanlavik.Porc.Core.Thirds.ThirdFunction> { global::Lanlavik.Porc.Core.Thirds.ThirdFunction.Farmer };
            e.Params.OnlyVisible = true;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> BirthThirdIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(BirthThirdIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(BirthThirdIdsProperty, value);
            }
        }

        private static void OriginThirdIdsLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Thirds.ThirdParam> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterLogBreedingEntryView;
            if (view == null)
                return;
            e.Params.FarmId = ((IObjectProvider)view.Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<global::Lanlavik.Porc.Core.Thirds.ThirdFunction> { global::Lanlavik.Porc.Core.Thirds.ThirdFunction.Farmer };
            e.Params.OnlyVisible = true;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> OriginThirdIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(OriginThirdIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(OriginThirdIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String InvoiceNumber
        {
            get
            {
                return base.GetValue<global::System.String>(InvoiceNumberProperty);
            }

            set
            {
                base.SetValue<global::System.String>(InvoiceNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String VoucherNumber
        {
            get
            {
                return base.GetValue<global::System.String>(VoucherNumberProperty);
            }

            set
            {
                base.SetValue<global::System.String>(VoucherNumberProperty, value);
            }
        }

        private static void SowsGroupLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<global::Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams> e)
        {
            e.Params.IsActive = true;

            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterLogBreedingEntryView;
            if (view == null)
                return;

            if (view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
            else
            {
                e.Params.ProductionUnitId = null;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> SowsGroupIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(SowsGroupIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.IList<global::System.Guid> LocalizationIds
        {
            get
            {
                return base.GetValue<global::System.Collections.Generic.IList<global::System.Guid>>(LocalizationIdsProperty);
            }

            set
            {
                base.SetValue<global::System.Collections.Generic.IList<global::System.Guid>>(LocalizationIdsProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
