using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntry
{
    public class LogBreedingEntryView : EntityViewBase<LogBreedingEntry>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "9.8.12.0";

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<LogBreedingEntry, LogBreedingEntryView> LogBreedingEntryViewInstance;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid> IdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid> ProductionUnitIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid> BreederIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> RegisterNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> AdditionalNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> SpecificNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Sex> SexProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?> EntryDateProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?> EntryAgeProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?> EntryParityProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?> CoveringDateProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?> BreedIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?> BirthDateProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?> BirthThirdIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?> OriginThirdIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> AdditionalNoFatherProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> AdditionalNoMotherProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> InvoiceNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> VoucherNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, decimal?> PurchasePriceProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, decimal?> EntryWeightProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, BreedingEventNature> BreedingEntryNatureProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> OriginNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> EarTagNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string> NameProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?> TeatsNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityReferenceProperty<LogBreedingEntry, LogBreedingEntryView, RemarkValues, RemarkValuesView> RemarkValuesProperty;

        static LogBreedingEntryView()
        {
            LogBreedingEntryViewInstance = new EntityInstanceProperty<LogBreedingEntry, LogBreedingEntryView>();
            IdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid>("Id");
            ProductionUnitIdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid>("ProductionUnitId");
            BreederIdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid>("BreederId");
            RegisterNoProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("RegisterNo");
            AdditionalNoProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("AdditionalNo");
            SpecificNoProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("SpecificNo");
            SexProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Sex>("Sex");
            EntryDateProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?>("EntryDate");
            EntryAgeProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?>("EntryAge");
            EntryParityProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?>("EntryParity");
            CoveringDateProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?>("CoveringDate");
            BreedIdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?>("BreedId");
            BirthDateProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, DateTime?>("BirthDate");
            BirthThirdIdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?>("BirthThirdId");
            OriginThirdIdProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, Guid?>("OriginThirdId");
            AdditionalNoFatherProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("AdditionalNoFather");
            AdditionalNoMotherProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("AdditionalNoMother");
            InvoiceNumberProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("InvoiceNumber");
            VoucherNumberProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("VoucherNumber");
            PurchasePriceProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, decimal?>("PurchasePrice");
            EntryWeightProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, decimal?>("EntryWeight");
            BreedingEntryNatureProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, BreedingEventNature>("BreedingEntryNature");
            OriginNoProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("OriginNo");
            EarTagNoProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("EarTagNo");
            NameProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, string>("Name");
            TeatsNumberProperty = new EntityValueProperty<LogBreedingEntry, LogBreedingEntryView, int?>("TeatsNumber");
            RemarkValuesProperty = new EntityReferenceProperty<LogBreedingEntry, LogBreedingEntryView, RemarkValues, RemarkValuesView>("RemarkValues");

            POValuePropertyDescriptorHelper.SetInputProperty<LogBreedingEntry, LogBreedingEntryView, decimal?>(EntryWeightProperty, POPropertyType.Weight);
            POValuePropertyDescriptorHelper.SetInputProperty<LogBreedingEntry, LogBreedingEntryView, decimal?>(PurchasePriceProperty, POPropertyType.Price);

            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
            LookupThirdModule.LookupEvents[BirthThirdIdProperty].Initialize += BirthThirdIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[OriginThirdIdProperty].Initialize += OriginThirdIdsLookup_Initialize;
        }

        public LogBreedingEntryView()
        {
        }

        public string RegisterNoForSort { get { return BreederRule.RegisterNoForSort(RegisterNo); } }

        private static void LookupProductionUnitModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Company.ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }

        private static void BirthThirdIdsLookup_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = ((LogBreedingEntryView)sender).Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
        }

        private static void OriginThirdIdsLookup_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = ((LogBreedingEntryView)sender).Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid BreederId
        {
            get { return GetValue<Guid>(BreederIdProperty); }
            set { SetValue<Guid>(BreederIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string SpecificNo
        {
            get { return GetValue<string>(SpecificNoProperty); }
            set { SetValue<string>(SpecificNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Sex Sex
        {
            get { return GetValue<Sex>(SexProperty); }
            set { SetValue<Sex>(SexProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? EntryDate
        {
            get { return GetValue<DateTime?>(EntryDateProperty); }
            set { SetValue<DateTime?>(EntryDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? EntryAge
        {
            get { return GetValue<int?>(EntryAgeProperty); }
            set { SetValue<int?>(EntryAgeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? EntryParity
        {
            get { return GetValue<int?>(EntryParityProperty); }
            set { SetValue<int?>(EntryParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? CoveringDate
        {
            get { return GetValue<DateTime?>(CoveringDateProperty); }
            set { SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? BreedId
        {
            get { return GetValue<Guid?>(BreedIdProperty); }
            set { SetValue<Guid?>(BreedIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? BirthDate
        {
            get { return GetValue<DateTime?>(BirthDateProperty); }
            set { SetValue<DateTime?>(BirthDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? BirthThirdId
        {
            get { return GetValue<Guid?>(BirthThirdIdProperty); }
            set { SetValue<Guid?>(BirthThirdIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? OriginThirdId
        {
            get { return GetValue<Guid?>(OriginThirdIdProperty); }
            set { SetValue<Guid?>(OriginThirdIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AdditionalNoFather
        {
            get { return GetValue<string>(AdditionalNoFatherProperty); }
            set { SetValue<string>(AdditionalNoFatherProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AdditionalNoMother
        {
            get { return GetValue<string>(AdditionalNoMotherProperty); }
            set { SetValue<string>(AdditionalNoMotherProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string InvoiceNumber
        {
            get { return GetValue<string>(InvoiceNumberProperty); }
            set { SetValue<string>(InvoiceNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string VoucherNumber
        {
            get { return GetValue<string>(VoucherNumberProperty); }
            set { SetValue<string>(VoucherNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public decimal? PurchasePrice
        {
            get { return GetValue<decimal?>(PurchasePriceProperty); }
            set { SetValue<decimal?>(PurchasePriceProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public decimal? EntryWeight
        {
            get { return GetValue<decimal?>(EntryWeightProperty); }
            set { SetValue<decimal?>(EntryWeightProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature BreedingEntryNature
        {
            get { return GetValue<BreedingEventNature>(BreedingEntryNatureProperty); }
            set { SetValue<BreedingEventNature>(BreedingEntryNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string OriginNo
        {
            get { return GetValue<string>(OriginNoProperty); }
            set { SetValue<string>(OriginNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string EarTagNo
        {
            get { return GetValue<string>(EarTagNoProperty); }
            set { SetValue<string>(EarTagNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? TeatsNumber
        {
            get { return GetValue<int?>(TeatsNumberProperty); }
            set { SetValue<int?>(TeatsNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public RemarkValuesView RemarkValues
        {
            get { return GetValue<RemarkValuesView>(RemarkValuesProperty); }
        }
    }
}
