using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance
{
    public partial class SowCareerPerformanceView
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get { return base.GetValue<Guid>(SowIdProperty); }
            set { base.SetValue<Guid>(SowIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return base.GetValue<Guid>(ProductionUnitIdProperty); }
            set { base.SetValue<Guid>(ProductionUnitIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String RegisterNo
        {
            get { return base.GetValue<String>(RegisterNoProperty); }
            set { base.SetValue<String>(RegisterNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String AdditionalNo
        {
            get { return base.GetValue<String>(AdditionalNoProperty); }
            set { base.SetValue<String>(AdditionalNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String EarTagNo
        {
            get { return base.GetValue<String>(EarTagNoProperty); }
            set { base.SetValue<String>(EarTagNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BreedId
        {
            get { return base.GetValue<Nullable<Guid>>(BreedIdProperty); }
            set { base.SetValue<Nullable<Guid>>(BreedIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> OriginThirdId
        {
            get { return base.GetValue<Nullable<Guid>>(OriginThirdIdProperty); }
            set { base.SetValue<Nullable<Guid>>(OriginThirdIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BirthThirdId
        {
            get { return base.GetValue<Nullable<Guid>>(BirthThirdIdProperty); }
            set { base.SetValue<Nullable<Guid>>(BirthThirdIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> BirthDate
        {
            get { return base.GetValue<Nullable<DateTime>>(BirthDateProperty); }
            set { base.SetValue<Nullable<DateTime>>(BirthDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> LastEventLastParityDate
        {
            get { return base.GetValue<Nullable<DateTime>>(LastEventLastParityDateProperty); }
            set { base.SetValue<Nullable<DateTime>>(LastEventLastParityDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<BreedingEventKind> LastEventLastParityKind
        {
            get { return base.GetValue<Nullable<BreedingEventKind>>(LastEventLastParityKindProperty); }
            set { base.SetValue<Nullable<BreedingEventKind>>(LastEventLastParityKindProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<BreedingEventNature> LastEventLastParityNature
        {
            get { return base.GetValue<Nullable<BreedingEventNature>>(LastEventLastParityNatureProperty); }
            set { base.SetValue<Nullable<BreedingEventNature>>(LastEventLastParityNatureProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> LastEventLastParityParity
        {
            get { return base.GetValue<Nullable<Int32>>(LastEventLastParityParityProperty); }
            set { base.SetValue<Nullable<Int32>>(LastEventLastParityParityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> LastEventLastParityBatchId
        {
            get { return base.GetValue<Nullable<Guid>>(LastEventLastParityBatchIdProperty); }
            set { base.SetValue<Nullable<Guid>>(LastEventLastParityBatchIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> HasCovering
        {
            get { return base.GetValue<Nullable<Boolean>>(HasCoveringProperty); }
            set { base.SetValue<Nullable<Boolean>>(HasCoveringProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> EntryDate
        {
            get { return base.GetValue<Nullable<DateTime>>(EntryDateProperty); }
            set { base.SetValue<Nullable<DateTime>>(EntryDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> EntryParity
        {
            get { return base.GetValue<Nullable<Int32>>(EntryParityProperty); }
            set { base.SetValue<Nullable<Int32>>(EntryParityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<DateTime> OutputDate
        {
            get { return base.GetValue<Nullable<DateTime>>(OutputDateProperty); }
            set { base.SetValue<Nullable<DateTime>>(OutputDateProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<BreedingEventNature> OutputNature
        {
            get { return base.GetValue<Nullable<BreedingEventNature>>(OutputNatureProperty); }
            set { base.SetValue<Nullable<BreedingEventNature>>(OutputNatureProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Int32> OutputParity
        {
            get { return base.GetValue<Nullable<Int32>>(OutputParityProperty); }
            set { base.SetValue<Nullable<Int32>>(OutputParityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<LeavingMode> LeavingReason
        {
            get { return base.GetValue<Nullable<LeavingMode>>(LeavingReasonProperty); }
            set { base.SetValue<Nullable<LeavingMode>>(LeavingReasonProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> CullingCauseId
        {
            get { return base.GetValue<Nullable<Guid>>(CullingCauseIdProperty); }
            set { base.SetValue<Nullable<Guid>>(CullingCauseIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Boolean> ToCull
        {
            get { return base.GetValue<Nullable<Boolean>>(ToCullProperty); }
            set { base.SetValue<Nullable<Boolean>>(ToCullProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String FatherAdditionalNo
        {
            get { return base.GetValue<String>(FatherAdditionalNoProperty); }
            set { base.SetValue<String>(FatherAdditionalNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String MotherAdditionalNo
        {
            get { return base.GetValue<String>(MotherAdditionalNoProperty); }
            set { base.SetValue<String>(MotherAdditionalNoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView CareerCriterion
        {
            get { return base.GetValue<SowCareerResultCriterionView>(CareerCriterionProperty); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView SowRemarkValues
        {
            get { return base.GetValue<RemarkValuesView>(SowRemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerPerformance, SowCareerPerformanceView> SowCareerPerformanceViewInstance = new EntityInstanceProperty<SowCareerPerformance, SowCareerPerformanceView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Guid> SowIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Guid>("SowId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Guid>("ProductionUnitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String> RegisterNoProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String>("RegisterNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String> AdditionalNoProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String>("AdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String> EarTagNoProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String>("EarTagNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>> BreedIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>>("BreedId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>> OriginThirdIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>>("OriginThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>> BirthThirdIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>>("BirthThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>> BirthDateProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>>("BirthDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>>("LastEventLastParityDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventKind>> LastEventLastParityKindProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventKind>>("LastEventLastParityKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventNature>>("LastEventLastParityNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>> LastEventLastParityParityProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>>("LastEventLastParityParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>> LastEventLastParityBatchIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>>("LastEventLastParityBatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Boolean>> HasCoveringProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Boolean>>("HasCovering");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>> EntryDateProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>>("EntryDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>> EntryParityProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>>("EntryParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>> OutputDateProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<DateTime>>("OutputDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventNature>> OutputNatureProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<BreedingEventNature>>("OutputNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>> OutputParityProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Int32>>("OutputParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<LeavingMode>> LeavingReasonProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<LeavingMode>>("LeavingReason");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>> CullingCauseIdProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Guid>>("CullingCauseId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Boolean>> ToCullProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, Nullable<Boolean>>("ToCull");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String> FatherAdditionalNoProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String>("FatherAdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String> MotherAdditionalNoProperty = new EntityValueProperty<SowCareerPerformance, SowCareerPerformanceView, String>("MotherAdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowCareerPerformance, SowCareerPerformanceView, SowCareerResultCriterion, SowCareerResultCriterionView> CareerCriterionProperty = new EntityReferenceProperty<SowCareerPerformance, SowCareerPerformanceView, SowCareerResultCriterion, SowCareerResultCriterionView>("CareerCriterion");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowCareerPerformance, SowCareerPerformanceView, RemarkValues, RemarkValuesView> SowRemarkValuesProperty = new EntityReferenceProperty<SowCareerPerformance, SowCareerPerformanceView, RemarkValues, RemarkValuesView>("SowRemarkValues");
    }
}
