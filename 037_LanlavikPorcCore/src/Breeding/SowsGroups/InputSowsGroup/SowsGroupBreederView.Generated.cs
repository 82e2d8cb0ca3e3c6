namespace Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup
{
    using System;
    using System.CodeDom.Compiler;

    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class SowsGroupBreederView
    {
        #region Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return this.GetValue<string>(RegisterNoProperty); }
            set { this.SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return this.GetValue<string>(AdditionalNoProperty); }
            set { this.SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get { return this.GetValue<string>(EarTagNoProperty); }
            set { this.SetValue<string>(EarTagNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get { return this.GetValue<string>(SpecificNoProperty); }
            set { this.SetValue<string>(SpecificNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get { return this.GetValue<Guid?>(BreedIdProperty); }
            set { this.SetValue<Guid?>(BreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate
        {
            get { return this.GetValue<DateTime?>(BirthDateProperty); }
            set { this.SetValue<DateTime?>(BirthDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get { return this.GetValue<DateTime?>(EntryDateProperty); }
            set { this.SetValue<DateTime?>(EntryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get { return this.GetValue<int?>(EntryParityProperty); }
            set { this.SetValue<int?>(EntryParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventKind
        {
            get { return this.GetValue<BreedingEventKind?>(LastEventKindProperty); }
            set { this.SetValue<BreedingEventKind?>(LastEventKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventNature
        {
            get { return this.GetValue<BreedingEventNature?>(LastEventNatureProperty); }
            set { this.SetValue<BreedingEventNature?>(LastEventNatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastEventDate
        {
            get { return this.GetValue<DateTime?>(LastEventDateProperty); }
            set { this.SetValue<DateTime?>(LastEventDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get { return this.GetValue<int?>(LastEventParityProperty); }
            set { this.SetValue<int?>(LastEventParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LastEventBatchId
        {
            get { return this.GetValue<Guid?>(LastEventBatchIdProperty); }
            set { this.SetValue<Guid?>(LastEventBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? HasCovering
        {
            get { return this.GetValue<bool?>(HasCoveringProperty); }
            set { this.SetValue<bool?>(HasCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return this.GetValue<DateTime?>(OutputDateProperty); }
            set { this.SetValue<DateTime?>(OutputDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature OutputNature
        {
            get { return this.GetValue<BreedingEventNature>(OutputNatureProperty); }
            set { this.SetValue<BreedingEventNature>(OutputNatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return this.GetValue<Guid?>(LocalizationIdProperty); }
            set { this.SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        #endregion

        #region Property descriptors

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowsGroupBreeder, SowsGroupBreederView> SowsGroupBreederViewInstance = new EntityInstanceProperty<SowsGroupBreeder, SowsGroupBreederView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid> IdProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string> RegisterNoProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string> AdditionalNoProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string> EarTagNoProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string>("EarTagNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string> SpecificNoProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, string>("SpecificNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?> BreedIdProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?>("BreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?> BirthDateProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?>("BirthDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?> EntryDateProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, int?> EntryParityProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, int?>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventKind?>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventNature?>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?> LastEventDateProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, int?> LastEventParityProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, int?>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?> LastEventBatchIdProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?>("LastEventBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, bool?> HasCoveringProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, bool?>("HasCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?> OutputDateProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, DateTime?>("OutputDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventNature> OutputNatureProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, BreedingEventNature>("OutputNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?> LocalizationIdProperty = new EntityValueProperty<SowsGroupBreeder, SowsGroupBreederView, Guid?>("LocalizationId");

        #endregion
    }
}
