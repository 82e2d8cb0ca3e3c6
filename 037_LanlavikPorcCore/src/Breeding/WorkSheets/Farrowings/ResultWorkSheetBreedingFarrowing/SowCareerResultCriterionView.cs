namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowing
{
    using System.CodeDom.Compiler;

    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
    {
        ///<summary>This instance property is used to provide static access to static EntityViewBase-derived properties</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.ProductionUnitId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.BreederId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("BreederId");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AdditionalNo
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.Parity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>("Parity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.CoveringNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("CoveringNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.CoveringNumberByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("CoveringNumberByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FertilityRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FertilityRate");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AverageIntervalWeaningFirstCovering
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFirstCovering");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalWeaningFirstCovering
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalWeaningFirstCovering");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AverageIntervalWeaningFertilizingCovering
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalWeaningFertilizingCovering");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalWeaningFertilizingCovering
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalWeaningFertilizingCovering");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalEntryFirstCoveringFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalEntryFirstCoveringFirstParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalEntryFertilizingCoveringFirstParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalEntryFertilizingCoveringFirstParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FirstCoveringFirstParityAge
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FirstCoveringFirstParityAge");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LateAbortionParityNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LateAbortionParityNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FarrowingParityNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingParityNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FarrowingRate
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingRate");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FarrowingFirstParityAge
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingFirstParityAge");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FarrowingParityAge
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FarrowingParityAge");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AveragePregnancyDuration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AveragePregnancyDuration");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PregnancyDuration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PregnancyDuration");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AverageLactationDuration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageLactationDuration");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LactationDuration
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LactationDuration");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AverageIntervalBetweenFarrowings
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AverageIntervalBetweenFarrowings");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalBetweenFarrowings
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalBetweenFarrowings");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LivebornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LivebornNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LivebornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LivebornByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PercentageOfLiveBornWithWeight
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PercentageOfLiveBornWithWeight");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LiveBornWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LiveBornWeightAverageValue");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.RecordingRateLiveBornSex
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateLiveBornSex");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.MaleLiveBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MaleLiveBornNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.MaleLiveBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MaleLiveBornByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FemaleLiveBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FemaleLiveBornNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.FemaleLiveBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("FemaleLiveBornByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.RecordingRateKept
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateKept");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.KeptNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("KeptNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.KeptByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("KeptByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.StillBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("StillBornNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.StillBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("StillBornByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.RecordingRateMummified
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("RecordingRateMummified");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.MummifiedNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MummifiedNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.MummifiedByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("MummifiedByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.TotalBornNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.TotalBornByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PercentageOfStillBornOnTotalBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PercentageOfStillBornOnTotalBorn");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LastWeanedLitterParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<int>>("LastWeanedLitterParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeaningParityNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningParityNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeaningAdoptedRemovedBalance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningAdoptedRemovedBalance");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AdoptiveWeaningAdoptedRemovedBalance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningAdoptedRemovedBalance");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AdoptedRemovedTotalBalance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptedRemovedTotalBalance");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeaningDeadNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningDeadNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AdoptiveWeaningDeadNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningDeadNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.DeadTotalNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("DeadTotalNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.DeadByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("DeadByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeaningWeanedByNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.AdoptiveWeaningWeanedByNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("AdoptiveWeaningWeanedByNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeanedByTotalNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByTotalNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeanedByByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeanedByAgeAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByAgeAverageValue");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeanedByWeightAverageValue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByWeightAverageValue");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.EarlyLossRateOnLiveBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("EarlyLossRateOnLiveBorn");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LossRateOnLiveBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LossRateOnLiveBorn");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LossRateOnTotalBorn
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LossRateOnTotalBorn");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.ParitysByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("ParitysByYear");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.LiveBornByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("LiveBornByYear");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.TotalBornByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("TotalBornByYear");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.WeanedByByYear
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("WeanedByByYear");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.OutputAge
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("OutputAge");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.OutputParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("OutputParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.IntervalLastWeaningOutput
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("IntervalLastWeaningOutput");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodBeforeFirstCoveringDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeFirstCoveringDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodBeforeFertilizingCoveringDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeFertilizingCoveringDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodAbortionPregnancyDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodAbortionPregnancyDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodPregnancyDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodPregnancyDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodLactationDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodLactationDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodWaitingCoveringDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodWaitingCoveringDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodBeforeOutPutDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodBeforeOutPutDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.PeriodProductionDays
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("PeriodProductionDays");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.ProductiveDaysNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("ProductiveDaysNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.UnproductiveDaysNumber
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("UnproductiveDaysNumber");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.UnproductiveDaysByParity
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("UnproductiveDaysByParity");

        /// <summary>
        /// The metadata structure of the property SowCareerResultCriterionView.BreederAge
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Nullable<decimal>>("BreederAge");

        public SowCareerResultCriterionView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return this.GetValue<System.Guid>(BreederIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(BreederIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue<string>(AdditionalNoProperty);
            }

            set
            {
                this.SetValue<string>(AdditionalNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(ParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<int>>(ParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(CoveringNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(CoveringNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> CoveringNumberByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(CoveringNumberByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(CoveringNumberByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FertilityRate
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FertilityRateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FertilityRateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFirstCovering
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFirstCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFirstCovering
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalWeaningFirstCoveringProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalWeaningFirstCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalWeaningFertilizingCovering
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageIntervalWeaningFertilizingCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalWeaningFertilizingCovering
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalWeaningFertilizingCoveringProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalWeaningFertilizingCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFirstCoveringFirstParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalEntryFirstCoveringFirstParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalEntryFertilizingCoveringFirstParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalEntryFertilizingCoveringFirstParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FirstCoveringFirstParityAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAgeProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FirstCoveringFirstParityAgeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LateAbortionParityNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LateAbortionParityNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LateAbortionParityNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingParityNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingParityNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingRate
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingRateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingRateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingFirstParityAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingFirstParityAgeProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingFirstParityAgeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FarrowingParityAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FarrowingParityAgeProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FarrowingParityAgeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AveragePregnancyDuration
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AveragePregnancyDurationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PregnancyDuration
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PregnancyDurationProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PregnancyDurationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageLactationDuration
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageLactationDurationProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageLactationDurationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LactationDuration
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LactationDurationProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LactationDurationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageIntervalBetweenFarrowings
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageIntervalBetweenFarrowingsProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageIntervalBetweenFarrowingsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalBetweenFarrowings
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalBetweenFarrowingsProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalBetweenFarrowingsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LivebornNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LivebornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LivebornByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LivebornByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfLiveBornWithWeight
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PercentageOfLiveBornWithWeightProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PercentageOfLiveBornWithWeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornWeightAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LiveBornWeightAverageValueProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LiveBornWeightAverageValueProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateLiveBornSex
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(RecordingRateLiveBornSexProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(RecordingRateLiveBornSexProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(MaleLiveBornNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(MaleLiveBornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MaleLiveBornByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(MaleLiveBornByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(MaleLiveBornByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FemaleLiveBornNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FemaleLiveBornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> FemaleLiveBornByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(FemaleLiveBornByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(FemaleLiveBornByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateKept
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(RecordingRateKeptProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(RecordingRateKeptProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(KeptNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(KeptNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> KeptByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(KeptByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(KeptByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StillBornNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(StillBornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StillBornByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StillBornByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(StillBornByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> RecordingRateMummified
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(RecordingRateMummifiedProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(RecordingRateMummifiedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(MummifiedNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(MummifiedNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> MummifiedByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(MummifiedByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(MummifiedByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalBornNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalBornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalBornByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalBornByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PercentageOfStillBornOnTotalBorn
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PercentageOfStillBornOnTotalBornProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PercentageOfStillBornOnTotalBornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastWeanedLitterParity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(LastWeanedLitterParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<int>>(LastWeanedLitterParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningParityNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningParityNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningParityNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningAdoptedRemovedBalance
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningAdoptedRemovedBalanceProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningAdoptedRemovedBalanceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningAdoptedRemovedBalance
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AdoptiveWeaningAdoptedRemovedBalanceProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptedRemovedTotalBalance
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AdoptedRemovedTotalBalanceProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AdoptedRemovedTotalBalanceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningDeadNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningDeadNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningDeadNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningDeadNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AdoptiveWeaningDeadNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AdoptiveWeaningDeadNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadTotalNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(DeadTotalNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(DeadTotalNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DeadByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(DeadByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(DeadByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningWeanedByNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningWeanedByNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningWeanedByNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AdoptiveWeaningWeanedByNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AdoptiveWeaningWeanedByNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(AdoptiveWeaningWeanedByNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByTotalNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByTotalNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByTotalNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByAgeAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByAgeAverageValueProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByWeightAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByWeightAverageValueProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> EarlyLossRateOnLiveBorn
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(EarlyLossRateOnLiveBornProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(EarlyLossRateOnLiveBornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnLiveBorn
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LossRateOnLiveBornProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LossRateOnLiveBornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LossRateOnTotalBorn
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LossRateOnTotalBornProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ParitysByYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(ParitysByYearProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(ParitysByYearProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LiveBornByYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(LiveBornByYearProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(LiveBornByYearProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> TotalBornByYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(TotalBornByYearProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(TotalBornByYearProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedByByYear
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeanedByByYearProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(WeanedByByYearProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(OutputAgeProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(OutputAgeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> OutputParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(OutputParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(OutputParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> IntervalLastWeaningOutput
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(IntervalLastWeaningOutputProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(IntervalLastWeaningOutputProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFirstCoveringDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodBeforeFirstCoveringDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodBeforeFirstCoveringDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeFertilizingCoveringDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodBeforeFertilizingCoveringDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodBeforeFertilizingCoveringDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodAbortionPregnancyDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodAbortionPregnancyDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodAbortionPregnancyDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodPregnancyDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodPregnancyDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodPregnancyDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodLactationDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodLactationDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodLactationDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodWaitingCoveringDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodWaitingCoveringDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodWaitingCoveringDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodBeforeOutPutDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodBeforeOutPutDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodBeforeOutPutDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PeriodProductionDays
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PeriodProductionDaysProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(PeriodProductionDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> ProductiveDaysNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(ProductiveDaysNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(ProductiveDaysNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysNumber
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(UnproductiveDaysNumberProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(UnproductiveDaysNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> UnproductiveDaysByParity
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(UnproductiveDaysByParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(UnproductiveDaysByParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> BreederAge
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(BreederAgeProperty);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(BreederAgeProperty, value);
            }
        }
    }
}
