using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography
{
    public class UltrasonographySowView : EntityViewBase<UltrasonographySow>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "9.8.12.0";

        public string LastEventKindDisplay
        { 
            get
            {
                return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventNature, OutputDate, null);
            } 
        }

        public string LastEventParityDisplay
        {
            get
            {
                return SowRule.GetParityLabel(EntryParity ?? 0, LastEventLastParityParity, LastCoveringDate != null);
            } 
        }

        public DateTime? LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, OutputDate);
            } 
        }
        
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }

        public int? ParityForSort
        {
            get
            {
                return GuidHelper.IsNullOrEmpty(Id) ? null : SowRule.GetParityForSort(EntryParity, LastEventLastParityParity, LastCoveringDate != null);
            }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string RegisterNo
        {
            get { return GetValue(RegisterNoProperty); }
            set { SetValue(RegisterNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string EarTagNo
        {
            get { return GetValue(EarTagNoProperty); }
            set { SetValue(EarTagNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AdditionalNo
        {
            get { return GetValue(AdditionalNoProperty); }
            set { SetValue(AdditionalNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? EntryDate
        {
            get { return GetValue(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? EntryParity
        {
            get { return GetValue(EntryParityProperty); }
            set { SetValue(EntryParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature EntryNature
        {
            get { return GetValue(EntryNatureProperty); }
            set { SetValue(EntryNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? OutputDate
        {
            get { return GetValue(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature OutputNature
        {
            get { return GetValue(OutputNatureProperty); }
            set { SetValue(OutputNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? LastEventId
        {
            get { return GetValue(LastEventIdProperty); }
            set { SetValue(LastEventIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? LastEventDate
        {
            get { return GetValue(LastEventDateProperty); }
            set { SetValue(LastEventDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventKind LastEventKind
        {
            get { return GetValue(LastEventKindProperty); }
            set { SetValue(LastEventKindProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature LastEventNature
        {
            get { return GetValue(LastEventNatureProperty); }
            set { SetValue(LastEventNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? LastEventParity
        {
            get { return GetValue(LastEventParityProperty); }
            set { SetValue(LastEventParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? LastEventLocalizationId
        {
            get { return GetValue(LastEventLocalizationIdProperty); }
            set { SetValue(LastEventLocalizationIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? LastEventLastParityId
        {
            get { return GetValue(LastEventLastParityIdProperty); }
            set { SetValue(LastEventLastParityIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? LastEventLastParityDate
        {
            get { return GetValue(LastEventLastParityDateProperty); }
            set { SetValue(LastEventLastParityDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventKind LastEventLastParityKind
        {
            get { return GetValue(LastEventLastParityKindProperty); }
            set { SetValue(LastEventLastParityKindProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature LastEventLastParityNature
        {
            get { return GetValue(LastEventLastParityNatureProperty); }
            set { SetValue(LastEventLastParityNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? LastEventLastParityParity
        {
            get { return GetValue(LastEventLastParityParityProperty); }
            set { SetValue(LastEventLastParityParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? LastEventLastParityBatchId
        {
            get { return GetValue(LastEventLastParityBatchIdProperty); }
            set { SetValue(LastEventLastParityBatchIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? UltrasonographyNumber
        {
            get { return GetValue(UltrasonographyNumberProperty); }
            set { SetValue(UltrasonographyNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? LastCoveringDate
        {
            get { return GetValue(LastCoveringDateProperty); }
            set { SetValue(LastCoveringDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? LocalizationId
        {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ToCull
        {
            get { return GetValue(ToCullProperty); }
            set { SetValue(ToCullProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<UltrasonographySow, UltrasonographySowView> UltrasonographySowViewInstance = new EntityInstanceProperty<UltrasonographySow, UltrasonographySowView>();

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid> IdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid>("Id");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, string> RegisterNoProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, string>("RegisterNo");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, string> EarTagNoProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, string>("EarTagNo");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, string> AdditionalNoProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, string>("AdditionalNo");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<UltrasonographySow, UltrasonographySowView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<UltrasonographySow, UltrasonographySowView, Guid>("SowsGroupIds");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?> EntryDateProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?>("EntryDate");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?> EntryParityProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?>("EntryParity");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature> EntryNatureProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature>("EntryNature");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?> OutputDateProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?>("OutputDate");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature> OutputNatureProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature>("OutputNature");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?> LastEventIdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?>("LastEventId");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?> LastEventDateProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?>("LastEventDate");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventKind>("LastEventKind");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature>("LastEventNature");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?> LastEventParityProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?>("LastEventParity");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?> LastEventLocalizationIdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?>("LastEventLocalizationId");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?> LastEventLastParityIdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?>("LastEventLastParityId");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?> LastEventLastParityDateProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?>("LastEventLastParityDate");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventKind> LastEventLastParityKindProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventKind>("LastEventLastParityKind");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature> LastEventLastParityNatureProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, BreedingEventNature>("LastEventLastParityNature");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?> LastEventLastParityParityProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?>("LastEventLastParityParity");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?> LastEventLastParityBatchIdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?>("LastEventLastParityBatchId");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?> UltrasonographyNumberProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, int?>("UltrasonographyNumber");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, DateTime?>("LastCoveringDate");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?> LocalizationIdProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, Guid?>("LocalizationId");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<UltrasonographySow, UltrasonographySowView, bool?> ToCullProperty = new EntityValueProperty<UltrasonographySow, UltrasonographySowView, bool?>("ToCull");
    }
}
