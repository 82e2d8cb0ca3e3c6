namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering
{
    #region Using directives

    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    #endregion

    /// <summary>
    /// Gestion de la vue de SowToCover.
    /// </summary>
    public class SowToCoverView : EntityViewBase<SowToCover>
    {
        #region Static fields

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowToCover, SowToCoverView> SowToCoverViewInstance = new EntityInstanceProperty<SowToCover, SowToCoverView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, Guid> IdProperty = new EntityValueProperty<SowToCover, SowToCoverView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, string> RegisterNoProperty = new EntityValueProperty<SowToCover, SowToCoverView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, string> AdditionalNoProperty = new EntityValueProperty<SowToCover, SowToCoverView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, string> EarTagNoProperty = new EntityValueProperty<SowToCover, SowToCoverView, string>("EarTagNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, DateTime?> EntryDateProperty = new EntityValueProperty<SowToCover, SowToCoverView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, int?> EntryParityProperty = new EntityValueProperty<SowToCover, SowToCoverView, int?>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<SowToCover, SowToCoverView, BreedingEventKind?>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<SowToCover, SowToCoverView, BreedingEventNature?>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, DateTime?> LastEventDateProperty = new EntityValueProperty<SowToCover, SowToCoverView, DateTime?>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, int?> LastEventParityProperty = new EntityValueProperty<SowToCover, SowToCoverView, int?>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, Guid?> LastEventBatchIdProperty = new EntityValueProperty<SowToCover, SowToCoverView, Guid?>("LastEventBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, bool?> HasCoveringProperty = new EntityValueProperty<SowToCover, SowToCoverView, bool?>("HasCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToCover, SowToCoverView, Guid?> LocalizationIdProperty = new EntityValueProperty<SowToCover, SowToCoverView, Guid?>("LocalizationId");

        #endregion

        #region Properties

        public string LastEventKindDisplay
        {
            get { return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventDate, LastEventKind, LastEventNature, null, null); }
        }

        public string LastEventParityDisplay
        {
            get { return SowRule.GetParityLabel(EntryParity ?? 0, LastEventParity, HasCovering ?? false); }
        }

        public DateTime? LastEventDateDisplay
        {
            get { return BreederRule.GetLastEventDate(EntryDate.Value, LastEventDate, null); }
        }

        public int? ParityForSort
        {
            get { return GuidHelper.IsNullOrEmpty(Id) ? (int?)null : SowRule.GetParityForSort(EntryParity, LastEventParity, HasCovering); }
        }

        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort(this.RegisterNo); }
        }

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
        public Guid? LocalizationId
        {
            get { return this.GetValue<Guid?>(LocalizationIdProperty); }
            set { this.SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        #endregion
    }
}
