using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay
{
    #region Class BreedingEventView

    /// <summary>
    /// Évènement de reproduction
    /// </summary>
    public class BreedingEventView : EntityViewBase<BreedingEvent>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingEvent, BreedingEventView> BreedingEventViewInstance = new EntityInstanceProperty<BreedingEvent, BreedingEventView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid> IdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid> ProductionUnitIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid?> BatchIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid?>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid> BreederIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, DateTime?> EventDateProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, DateTime?>("EventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventKind> KindProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventKind>("Kind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, int?> ParityProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, int?>("Parity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventNature> NatureProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventNature>("Nature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, bool?> IsRealProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, bool?>("IsReal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid?> TransferBatchIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid?>("TransferBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, Guid?> LocalizationIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, Guid?>("LocalizationId");

        public BreedingEventView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get { return GetValue<Guid>(BreederIdProperty); }
            set { SetValue<Guid>(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EventDate
        {
            get { return GetValue<DateTime?>(EventDateProperty); }
            set { SetValue<DateTime?>(EventDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind Kind
        {
            get { return GetValue<BreedingEventKind>(KindProperty); }
            set { SetValue<BreedingEventKind>(KindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature Nature
        {
            get { return GetValue<BreedingEventNature>(NatureProperty); }
            set { SetValue<BreedingEventNature>(NatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsReal
        {
            get { return GetValue<bool?>(IsRealProperty); }
            set { SetValue<bool?>(IsRealProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? TransferBatchId
        {
            get { return GetValue<Guid?>(TransferBatchIdProperty); }
            set { SetValue<Guid?>(TransferBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return GetValue<Guid?>(LocalizationIdProperty); }
            set { SetValue<Guid?>(LocalizationIdProperty, value); }
        }
    }

    #endregion
}
