using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn
{
    /// <summary>Class representing the 'SowCareerResultCriterionView' entity</summary>
    public class SowCareerResultCriterionView : Lanlavik.Windows.Data.EntityViewBase<SowCareerResultCriterion>
    {
        /// <summary>Constructor of the <see cref="SowCareerResultCriterionView"/> class</summary>
        public SowCareerResultCriterionView()
        {
        }


        /// <summary>Property: ProductionUnitId</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get { return this.GetValue(ProductionUnitIdProperty); }
            set { this.SetValue(ProductionUnitIdProperty, value); }
        }

        /// <summary>Property: BreederId</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get { return this.GetValue(BreederIdProperty); }
            set { this.SetValue(BreederIdProperty, value); }
        }

        /// <summary>Property: AdditionalNo</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get { return this.GetValue(AdditionalNoProperty); }
            set { this.SetValue(AdditionalNoProperty, value); }
        }

        /// <summary>Property: Parity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get { return this.GetValue(ParityProperty); }
            set { this.SetValue(ParityProperty, value); }
        }

        /// <summary>Property: CoveringNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumber
        {
            get { return this.GetValue(CoveringNumberProperty); }
            set { this.SetValue(CoveringNumberProperty, value); }
        }

        /// <summary>Property: CoveringNumberByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumberByParity
        {
            get { return this.GetValue(CoveringNumberByParityProperty); }
            set { this.SetValue(CoveringNumberByParityProperty, value); }
        }

        /// <summary>Property: FertilityRate</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilityRate
        {
            get { return this.GetValue(FertilityRateProperty); }
            set { this.SetValue(FertilityRateProperty, value); }
        }

        /// <summary>Property: AverageIntervalWeaningFirstCovering</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFirstCovering
        {
            get { return this.GetValue(AverageIntervalWeaningFirstCoveringProperty); }
            set { this.SetValue(AverageIntervalWeaningFirstCoveringProperty, value); }
        }

        /// <summary>Property: IntervalWeaningFirstCovering</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFirstCovering
        {
            get { return this.GetValue(IntervalWeaningFirstCoveringProperty); }
            set { this.SetValue(IntervalWeaningFirstCoveringProperty, value); }
        }

        /// <summary>Property: AverageIntervalWeaningFertilizingCovering</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFertilizingCovering
        {
            get { return this.GetValue(AverageIntervalWeaningFertilizingCoveringProperty); }
            set { this.SetValue(AverageIntervalWeaningFertilizingCoveringProperty, value); }
        }

        /// <summary>Property: IntervalWeaningFertilizingCovering</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFertilizingCovering
        {
            get { return this.GetValue(IntervalWeaningFertilizingCoveringProperty); }
            set { this.SetValue(IntervalWeaningFertilizingCoveringProperty, value); }
        }

        /// <summary>Property: IntervalEntryFirstCoveringFirstParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFirstCoveringFirstParity
        {
            get { return this.GetValue(IntervalEntryFirstCoveringFirstParityProperty); }
            set { this.SetValue(IntervalEntryFirstCoveringFirstParityProperty, value); }
        }

        /// <summary>Property: IntervalEntryFertilizingCoveringFirstParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFertilizingCoveringFirstParity
        {
            get { return this.GetValue(IntervalEntryFertilizingCoveringFirstParityProperty); }
            set { this.SetValue(IntervalEntryFertilizingCoveringFirstParityProperty, value); }
        }

        /// <summary>Property: FirstCoveringFirstParityAge</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FirstCoveringFirstParityAge
        {
            get { return this.GetValue(FirstCoveringFirstParityAgeProperty); }
            set { this.SetValue(FirstCoveringFirstParityAgeProperty, value); }
        }

        /// <summary>Property: LateAbortionParityNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LateAbortionParityNumber
        {
            get { return this.GetValue(LateAbortionParityNumberProperty); }
            set { this.SetValue(LateAbortionParityNumberProperty, value); }
        }

        /// <summary>Property: FarrowingParityNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityNumber
        {
            get { return this.GetValue(FarrowingParityNumberProperty); }
            set { this.SetValue(FarrowingParityNumberProperty, value); }
        }

        /// <summary>Property: FarrowingRate</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingRate
        {
            get { return this.GetValue(FarrowingRateProperty); }
            set { this.SetValue(FarrowingRateProperty, value); }
        }

        /// <summary>Property: FarrowingFirstParityAge</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingFirstParityAge
        {
            get { return this.GetValue(FarrowingFirstParityAgeProperty); }
            set { this.SetValue(FarrowingFirstParityAgeProperty, value); }
        }

        /// <summary>Property: FarrowingParityAge</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityAge
        {
            get { return this.GetValue(FarrowingParityAgeProperty); }
            set { this.SetValue(FarrowingParityAgeProperty, value); }
        }

        /// <summary>Property: AveragePregnancyDuration</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AveragePregnancyDuration
        {
            get { return this.GetValue(AveragePregnancyDurationProperty); }
            set { this.SetValue(AveragePregnancyDurationProperty, value); }
        }

        /// <summary>Property: PregnancyDuration</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PregnancyDuration
        {
            get { return this.GetValue(PregnancyDurationProperty); }
            set { this.SetValue(PregnancyDurationProperty, value); }
        }

        /// <summary>Property: AverageLactationDuration</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageLactationDuration
        {
            get { return this.GetValue(AverageLactationDurationProperty); }
            set { this.SetValue(AverageLactationDurationProperty, value); }
        }

        /// <summary>Property: LactationDuration</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LactationDuration
        {
            get { return this.GetValue(LactationDurationProperty); }
            set { this.SetValue(LactationDurationProperty, value); }
        }

        /// <summary>Property: AverageIntervalBetweenFarrowings</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalBetweenFarrowings
        {
            get { return this.GetValue(AverageIntervalBetweenFarrowingsProperty); }
            set { this.SetValue(AverageIntervalBetweenFarrowingsProperty, value); }
        }

        /// <summary>Property: IntervalBetweenFarrowings</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalBetweenFarrowings
        {
            get { return this.GetValue(IntervalBetweenFarrowingsProperty); }
            set { this.SetValue(IntervalBetweenFarrowingsProperty, value); }
        }

        /// <summary>Property: LivebornNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornNumber
        {
            get { return this.GetValue(LivebornNumberProperty); }
            set { this.SetValue(LivebornNumberProperty, value); }
        }

        /// <summary>Property: LivebornByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornByParity
        {
            get { return this.GetValue(LivebornByParityProperty); }
            set { this.SetValue(LivebornByParityProperty, value); }
        }

        /// <summary>Property: PercentageOfLiveBornWithWeight</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfLiveBornWithWeight
        {
            get { return this.GetValue(PercentageOfLiveBornWithWeightProperty); }
            set { this.SetValue(PercentageOfLiveBornWithWeightProperty, value); }
        }

        /// <summary>Property: LiveBornWeightAverageValue</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornWeightAverageValue
        {
            get { return this.GetValue(LiveBornWeightAverageValueProperty); }
            set { this.SetValue(LiveBornWeightAverageValueProperty, value); }
        }

        /// <summary>Property: RecordingRateLiveBornSex</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateLiveBornSex
        {
            get { return this.GetValue(RecordingRateLiveBornSexProperty); }
            set { this.SetValue(RecordingRateLiveBornSexProperty, value); }
        }

        /// <summary>Property: MaleLiveBornNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornNumber
        {
            get { return this.GetValue(MaleLiveBornNumberProperty); }
            set { this.SetValue(MaleLiveBornNumberProperty, value); }
        }

        /// <summary>Property: MaleLiveBornByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornByParity
        {
            get { return this.GetValue(MaleLiveBornByParityProperty); }
            set { this.SetValue(MaleLiveBornByParityProperty, value); }
        }

        /// <summary>Property: FemaleLiveBornNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornNumber
        {
            get { return this.GetValue(FemaleLiveBornNumberProperty); }
            set { this.SetValue(FemaleLiveBornNumberProperty, value); }
        }

        /// <summary>Property: FemaleLiveBornByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornByParity
        {
            get { return this.GetValue(FemaleLiveBornByParityProperty); }
            set { this.SetValue(FemaleLiveBornByParityProperty, value); }
        }

        /// <summary>Property: RecordingRateKept</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateKept
        {
            get { return this.GetValue(RecordingRateKeptProperty); }
            set { this.SetValue(RecordingRateKeptProperty, value); }
        }

        /// <summary>Property: KeptNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptNumber
        {
            get { return this.GetValue(KeptNumberProperty); }
            set { this.SetValue(KeptNumberProperty, value); }
        }

        /// <summary>Property: KeptByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptByParity
        {
            get { return this.GetValue(KeptByParityProperty); }
            set { this.SetValue(KeptByParityProperty, value); }
        }

        /// <summary>Property: StillBornNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornNumber
        {
            get { return this.GetValue(StillBornNumberProperty); }
            set { this.SetValue(StillBornNumberProperty, value); }
        }

        /// <summary>Property: StillBornByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornByParity
        {
            get { return this.GetValue(StillBornByParityProperty); }
            set { this.SetValue(StillBornByParityProperty, value); }
        }

        /// <summary>Property: RecordingRateMummified</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateMummified
        {
            get { return this.GetValue(RecordingRateMummifiedProperty); }
            set { this.SetValue(RecordingRateMummifiedProperty, value); }
        }

        /// <summary>Property: MummifiedNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedNumber
        {
            get { return this.GetValue(MummifiedNumberProperty); }
            set { this.SetValue(MummifiedNumberProperty, value); }
        }

        /// <summary>Property: MummifiedByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedByParity
        {
            get { return this.GetValue(MummifiedByParityProperty); }
            set { this.SetValue(MummifiedByParityProperty, value); }
        }

        /// <summary>Property: TotalBornNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornNumber
        {
            get { return this.GetValue(TotalBornNumberProperty); }
            set { this.SetValue(TotalBornNumberProperty, value); }
        }

        /// <summary>Property: TotalBornByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByParity
        {
            get { return this.GetValue(TotalBornByParityProperty); }
            set { this.SetValue(TotalBornByParityProperty, value); }
        }

        /// <summary>Property: PercentageOfStillBornOnTotalBorn</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfStillBornOnTotalBorn
        {
            get { return this.GetValue(PercentageOfStillBornOnTotalBornProperty); }
            set { this.SetValue(PercentageOfStillBornOnTotalBornProperty, value); }
        }

        /// <summary>Property: LastWeanedLitterParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastWeanedLitterParity
        {
            get { return this.GetValue(LastWeanedLitterParityProperty); }
            set { this.SetValue(LastWeanedLitterParityProperty, value); }
        }

        /// <summary>Property: WeaningParityNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningParityNumber
        {
            get { return this.GetValue(WeaningParityNumberProperty); }
            set { this.SetValue(WeaningParityNumberProperty, value); }
        }

        /// <summary>Property: WeaningAdoptedRemovedBalance</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningAdoptedRemovedBalance
        {
            get { return this.GetValue(WeaningAdoptedRemovedBalanceProperty); }
            set { this.SetValue(WeaningAdoptedRemovedBalanceProperty, value); }
        }

        /// <summary>Property: AdoptiveWeaningAdoptedRemovedBalance</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningAdoptedRemovedBalance
        {
            get { return this.GetValue(AdoptiveWeaningAdoptedRemovedBalanceProperty); }
            set { this.SetValue(AdoptiveWeaningAdoptedRemovedBalanceProperty, value); }
        }

        /// <summary>Property: AdoptedRemovedTotalBalance</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptedRemovedTotalBalance
        {
            get { return this.GetValue(AdoptedRemovedTotalBalanceProperty); }
            set { this.SetValue(AdoptedRemovedTotalBalanceProperty, value); }
        }

        /// <summary>Property: WeaningDeadNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningDeadNumber
        {
            get { return this.GetValue(WeaningDeadNumberProperty); }
            set { this.SetValue(WeaningDeadNumberProperty, value); }
        }

        /// <summary>Property: AdoptiveWeaningDeadNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningDeadNumber
        {
            get { return this.GetValue(AdoptiveWeaningDeadNumberProperty); }
            set { this.SetValue(AdoptiveWeaningDeadNumberProperty, value); }
        }

        /// <summary>Property: DeadTotalNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadTotalNumber
        {
            get { return this.GetValue(DeadTotalNumberProperty); }
            set { this.SetValue(DeadTotalNumberProperty, value); }
        }

        /// <summary>Property: DeadByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadByParity
        {
            get { return this.GetValue(DeadByParityProperty); }
            set { this.SetValue(DeadByParityProperty, value); }
        }

        /// <summary>Property: WeaningWeanedByNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningWeanedByNumber
        {
            get { return this.GetValue(WeaningWeanedByNumberProperty); }
            set { this.SetValue(WeaningWeanedByNumberProperty, value); }
        }

        /// <summary>Property: AdoptiveWeaningWeanedByNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningWeanedByNumber
        {
            get { return this.GetValue(AdoptiveWeaningWeanedByNumberProperty); }
            set { this.SetValue(AdoptiveWeaningWeanedByNumberProperty, value); }
        }

        /// <summary>Property: WeanedByTotalNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByTotalNumber
        {
            get { return this.GetValue(WeanedByTotalNumberProperty); }
            set { this.SetValue(WeanedByTotalNumberProperty, value); }
        }

        /// <summary>Property: WeanedByByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByParity
        {
            get { return this.GetValue(WeanedByByParityProperty); }
            set { this.SetValue(WeanedByByParityProperty, value); }
        }

        /// <summary>Property: WeanedByAgeAverageValue</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByAgeAverageValue
        {
            get { return this.GetValue(WeanedByAgeAverageValueProperty); }
            set { this.SetValue(WeanedByAgeAverageValueProperty, value); }
        }

        /// <summary>Property: WeanedByWeightAverageValue</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByWeightAverageValue
        {
            get { return this.GetValue(WeanedByWeightAverageValueProperty); }
            set { this.SetValue(WeanedByWeightAverageValueProperty, value); }
        }

        /// <summary>Property: EarlyLossRateOnLiveBorn</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> EarlyLossRateOnLiveBorn
        {
            get { return this.GetValue(EarlyLossRateOnLiveBornProperty); }
            set { this.SetValue(EarlyLossRateOnLiveBornProperty, value); }
        }

        /// <summary>Property: LossRateOnLiveBorn</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnLiveBorn
        {
            get { return this.GetValue(LossRateOnLiveBornProperty); }
            set { this.SetValue(LossRateOnLiveBornProperty, value); }
        }

        /// <summary>Property: LossRateOnTotalBorn</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnTotalBorn
        {
            get { return this.GetValue(LossRateOnTotalBornProperty); }
            set { this.SetValue(LossRateOnTotalBornProperty, value); }
        }

        /// <summary>Property: ParitysByYear</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ParitysByYear
        {
            get { return this.GetValue(ParitysByYearProperty); }
            set { this.SetValue(ParitysByYearProperty, value); }
        }

        /// <summary>Property: LiveBornByYear</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornByYear
        {
            get { return this.GetValue(LiveBornByYearProperty); }
            set { this.SetValue(LiveBornByYearProperty, value); }
        }

        /// <summary>Property: TotalBornByYear</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByYear
        {
            get { return this.GetValue(TotalBornByYearProperty); }
            set { this.SetValue(TotalBornByYearProperty, value); }
        }

        /// <summary>Property: WeanedByByYear</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByYear
        {
            get { return this.GetValue(WeanedByByYearProperty); }
            set { this.SetValue(WeanedByByYearProperty, value); }
        }

        /// <summary>Property: OutputAge</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputAge
        {
            get { return this.GetValue(OutputAgeProperty); }
            set { this.SetValue(OutputAgeProperty, value); }
        }

        /// <summary>Property: OutputParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputParity
        {
            get { return this.GetValue(OutputParityProperty); }
            set { this.SetValue(OutputParityProperty, value); }
        }

        /// <summary>Property: IntervalLastWeaningOutput</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalLastWeaningOutput
        {
            get { return this.GetValue(IntervalLastWeaningOutputProperty); }
            set { this.SetValue(IntervalLastWeaningOutputProperty, value); }
        }

        /// <summary>Property: PeriodBeforeFirstCoveringDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFirstCoveringDays
        {
            get { return this.GetValue(PeriodBeforeFirstCoveringDaysProperty); }
            set { this.SetValue(PeriodBeforeFirstCoveringDaysProperty, value); }
        }

        /// <summary>Property: PeriodBeforeFertilizingCoveringDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFertilizingCoveringDays
        {
            get { return this.GetValue(PeriodBeforeFertilizingCoveringDaysProperty); }
            set { this.SetValue(PeriodBeforeFertilizingCoveringDaysProperty, value); }
        }

        /// <summary>Property: PeriodAbortionPregnancyDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodAbortionPregnancyDays
        {
            get { return this.GetValue(PeriodAbortionPregnancyDaysProperty); }
            set { this.SetValue(PeriodAbortionPregnancyDaysProperty, value); }
        }

        /// <summary>Property: PeriodPregnancyDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodPregnancyDays
        {
            get { return this.GetValue(PeriodPregnancyDaysProperty); }
            set { this.SetValue(PeriodPregnancyDaysProperty, value); }
        }

        /// <summary>Property: PeriodLactationDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodLactationDays
        {
            get { return this.GetValue(PeriodLactationDaysProperty); }
            set { this.SetValue(PeriodLactationDaysProperty, value); }
        }

        /// <summary>Property: PeriodWaitingCoveringDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodWaitingCoveringDays
        {
            get { return this.GetValue(PeriodWaitingCoveringDaysProperty); }
            set { this.SetValue(PeriodWaitingCoveringDaysProperty, value); }
        }

        /// <summary>Property: PeriodBeforeOutPutDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeOutPutDays
        {
            get { return this.GetValue(PeriodBeforeOutPutDaysProperty); }
            set { this.SetValue(PeriodBeforeOutPutDaysProperty, value); }
        }

        /// <summary>Property: PeriodProductionDays</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodProductionDays
        {
            get { return this.GetValue(PeriodProductionDaysProperty); }
            set { this.SetValue(PeriodProductionDaysProperty, value); }
        }

        /// <summary>Property: ProductiveDaysNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ProductiveDaysNumber
        {
            get { return this.GetValue(ProductiveDaysNumberProperty); }
            set { this.SetValue(ProductiveDaysNumberProperty, value); }
        }

        /// <summary>Property: UnproductiveDaysNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysNumber
        {
            get { return this.GetValue(UnproductiveDaysNumberProperty); }
            set { this.SetValue(UnproductiveDaysNumberProperty, value); }
        }

        /// <summary>Property: UnproductiveDaysByParity</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysByParity
        {
            get { return this.GetValue(UnproductiveDaysByParityProperty); }
            set { this.SetValue(UnproductiveDaysByParityProperty, value); }
        }

        /// <summary>Property: BreederAge</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> BreederAge
        {
            get { return this.GetValue(BreederAgeProperty); }
            set { this.SetValue(BreederAgeProperty, value); }
        }

        /// <summary>Property descriptior for 'SowCareerResultCriterionViewInstance' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

        /// <summary>Property descriptior for 'ProductionUnitId' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>(
          "ProductionUnitId");

        /// <summary>Property descriptior for 'BreederId' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>(
          "BreederId");

        /// <summary>Property descriptior for 'AdditionalNo' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.String> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.String>(
          "AdditionalNo");

        /// <summary>Property descriptior for 'Parity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>(
          "Parity");

        /// <summary>Property descriptior for 'CoveringNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "CoveringNumber");

        /// <summary>Property descriptior for 'CoveringNumberByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "CoveringNumberByParity");

        /// <summary>Property descriptior for 'FertilityRate' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FertilityRate");

        /// <summary>Property descriptior for 'AverageIntervalWeaningFirstCovering' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AverageIntervalWeaningFirstCovering");

        /// <summary>Property descriptior for 'IntervalWeaningFirstCovering' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalWeaningFirstCovering");

        /// <summary>Property descriptior for 'AverageIntervalWeaningFertilizingCovering' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AverageIntervalWeaningFertilizingCovering");

        /// <summary>Property descriptior for 'IntervalWeaningFertilizingCovering' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalWeaningFertilizingCovering");

        /// <summary>Property descriptior for 'IntervalEntryFirstCoveringFirstParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalEntryFirstCoveringFirstParity");

        /// <summary>Property descriptior for 'IntervalEntryFertilizingCoveringFirstParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalEntryFertilizingCoveringFirstParity");

        /// <summary>Property descriptior for 'FirstCoveringFirstParityAge' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FirstCoveringFirstParityAge");

        /// <summary>Property descriptior for 'LateAbortionParityNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LateAbortionParityNumber");

        /// <summary>Property descriptior for 'FarrowingParityNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FarrowingParityNumber");

        /// <summary>Property descriptior for 'FarrowingRate' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FarrowingRate");

        /// <summary>Property descriptior for 'FarrowingFirstParityAge' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FarrowingFirstParityAge");

        /// <summary>Property descriptior for 'FarrowingParityAge' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FarrowingParityAge");

        /// <summary>Property descriptior for 'AveragePregnancyDuration' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AveragePregnancyDuration");

        /// <summary>Property descriptior for 'PregnancyDuration' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PregnancyDuration");

        /// <summary>Property descriptior for 'AverageLactationDuration' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AverageLactationDuration");

        /// <summary>Property descriptior for 'LactationDuration' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LactationDuration");

        /// <summary>Property descriptior for 'AverageIntervalBetweenFarrowings' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AverageIntervalBetweenFarrowings");

        /// <summary>Property descriptior for 'IntervalBetweenFarrowings' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalBetweenFarrowings");

        /// <summary>Property descriptior for 'LivebornNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LivebornNumber");

        /// <summary>Property descriptior for 'LivebornByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LivebornByParity");

        /// <summary>Property descriptior for 'PercentageOfLiveBornWithWeight' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PercentageOfLiveBornWithWeight");

        /// <summary>Property descriptior for 'LiveBornWeightAverageValue' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LiveBornWeightAverageValue");

        /// <summary>Property descriptior for 'RecordingRateLiveBornSex' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "RecordingRateLiveBornSex");

        /// <summary>Property descriptior for 'MaleLiveBornNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "MaleLiveBornNumber");

        /// <summary>Property descriptior for 'MaleLiveBornByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "MaleLiveBornByParity");

        /// <summary>Property descriptior for 'FemaleLiveBornNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FemaleLiveBornNumber");

        /// <summary>Property descriptior for 'FemaleLiveBornByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "FemaleLiveBornByParity");

        /// <summary>Property descriptior for 'RecordingRateKept' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "RecordingRateKept");

        /// <summary>Property descriptior for 'KeptNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "KeptNumber");

        /// <summary>Property descriptior for 'KeptByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "KeptByParity");

        /// <summary>Property descriptior for 'StillBornNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "StillBornNumber");

        /// <summary>Property descriptior for 'StillBornByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "StillBornByParity");

        /// <summary>Property descriptior for 'RecordingRateMummified' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "RecordingRateMummified");

        /// <summary>Property descriptior for 'MummifiedNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "MummifiedNumber");

        /// <summary>Property descriptior for 'MummifiedByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "MummifiedByParity");

        /// <summary>Property descriptior for 'TotalBornNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "TotalBornNumber");

        /// <summary>Property descriptior for 'TotalBornByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "TotalBornByParity");

        /// <summary>Property descriptior for 'PercentageOfStillBornOnTotalBorn' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PercentageOfStillBornOnTotalBorn");

        /// <summary>Property descriptior for 'LastWeanedLitterParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>(
          "LastWeanedLitterParity");

        /// <summary>Property descriptior for 'WeaningParityNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeaningParityNumber");

        /// <summary>Property descriptior for 'WeaningAdoptedRemovedBalance' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeaningAdoptedRemovedBalance");

        /// <summary>Property descriptior for 'AdoptiveWeaningAdoptedRemovedBalance' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AdoptiveWeaningAdoptedRemovedBalance");

        /// <summary>Property descriptior for 'AdoptedRemovedTotalBalance' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AdoptedRemovedTotalBalance");

        /// <summary>Property descriptior for 'WeaningDeadNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeaningDeadNumber");

        /// <summary>Property descriptior for 'AdoptiveWeaningDeadNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AdoptiveWeaningDeadNumber");

        /// <summary>Property descriptior for 'DeadTotalNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "DeadTotalNumber");

        /// <summary>Property descriptior for 'DeadByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "DeadByParity");

        /// <summary>Property descriptior for 'WeaningWeanedByNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeaningWeanedByNumber");

        /// <summary>Property descriptior for 'AdoptiveWeaningWeanedByNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "AdoptiveWeaningWeanedByNumber");

        /// <summary>Property descriptior for 'WeanedByTotalNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeanedByTotalNumber");

        /// <summary>Property descriptior for 'WeanedByByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeanedByByParity");

        /// <summary>Property descriptior for 'WeanedByAgeAverageValue' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeanedByAgeAverageValue");

        /// <summary>Property descriptior for 'WeanedByWeightAverageValue' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeanedByWeightAverageValue");

        /// <summary>Property descriptior for 'EarlyLossRateOnLiveBorn' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "EarlyLossRateOnLiveBorn");

        /// <summary>Property descriptior for 'LossRateOnLiveBorn' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LossRateOnLiveBorn");

        /// <summary>Property descriptior for 'LossRateOnTotalBorn' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LossRateOnTotalBorn");

        /// <summary>Property descriptior for 'ParitysByYear' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "ParitysByYear");

        /// <summary>Property descriptior for 'LiveBornByYear' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "LiveBornByYear");

        /// <summary>Property descriptior for 'TotalBornByYear' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "TotalBornByYear");

        /// <summary>Property descriptior for 'WeanedByByYear' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "WeanedByByYear");

        /// <summary>Property descriptior for 'OutputAge' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "OutputAge");

        /// <summary>Property descriptior for 'OutputParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "OutputParity");

        /// <summary>Property descriptior for 'IntervalLastWeaningOutput' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "IntervalLastWeaningOutput");

        /// <summary>Property descriptior for 'PeriodBeforeFirstCoveringDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodBeforeFirstCoveringDays");

        /// <summary>Property descriptior for 'PeriodBeforeFertilizingCoveringDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodBeforeFertilizingCoveringDays");

        /// <summary>Property descriptior for 'PeriodAbortionPregnancyDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodAbortionPregnancyDays");

        /// <summary>Property descriptior for 'PeriodPregnancyDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodPregnancyDays");

        /// <summary>Property descriptior for 'PeriodLactationDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodLactationDays");

        /// <summary>Property descriptior for 'PeriodWaitingCoveringDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodWaitingCoveringDays");

        /// <summary>Property descriptior for 'PeriodBeforeOutPutDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodBeforeOutPutDays");

        /// <summary>Property descriptior for 'PeriodProductionDays' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "PeriodProductionDays");

        /// <summary>Property descriptior for 'ProductiveDaysNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "ProductiveDaysNumber");

        /// <summary>Property descriptior for 'UnproductiveDaysNumber' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "UnproductiveDaysNumber");

        /// <summary>Property descriptior for 'UnproductiveDaysByParity' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "UnproductiveDaysByParity");

        /// <summary>Property descriptior for 'BreederAge' property</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>(
          "BreederAge");
    }
}
