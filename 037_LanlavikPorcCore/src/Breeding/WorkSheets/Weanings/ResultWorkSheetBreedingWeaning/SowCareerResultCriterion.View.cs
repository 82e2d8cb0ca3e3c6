using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaning
{
    public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
    {
		#region EntityProperty

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

		#endregion

		#region Properties

		#region EntityProperty

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("ProductionUnitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("BreederId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("Parity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumberByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FertilityRate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFirstCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFirstCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFertilizingCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFertilizingCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFirstCoveringFirstParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFertilizingCoveringFirstParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FirstCoveringFirstParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LateAbortionParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingRate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingFirstParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AveragePregnancyDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PregnancyDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageLactationDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LactationDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalBetweenFarrowings");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalBetweenFarrowings");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfLiveBornWithWeight");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornWeightAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateLiveBornSex");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateKept");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateMummified");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfStillBornOnTotalBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("LastWeanedLitterParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningAdoptedRemovedBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningAdoptedRemovedBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptedRemovedTotalBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningDeadNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningDeadNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadTotalNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningWeanedByNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningWeanedByNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByTotalNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByAgeAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByWeightAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("EarlyLossRateOnLiveBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnLiveBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnTotalBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ParitysByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalLastWeaningOutput");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFirstCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFertilizingCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodAbortionPregnancyDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodPregnancyDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodLactationDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodWaitingCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeOutPutDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodProductionDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ProductiveDaysNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("BreederAge");

		#endregion

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get
			{
				return base.GetValue<Guid>(ProductionUnitIdProperty);
			}
			set
			{
				base.SetValue(ProductionUnitIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid BreederId
		{
			get
			{
				return base.GetValue<Guid>(BreederIdProperty);
			}
			set
			{
				base.SetValue(BreederIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get
			{
				return base.GetValue<string>(AdditionalNoProperty);
			}
			set
			{
				base.SetValue(AdditionalNoProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity
		{
			get
			{
				return base.GetValue<int?>(ParityProperty);
			}
			set
			{
				base.SetValue(ParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumber
		{
			get
			{
				return base.GetValue<decimal?>(CoveringNumberProperty);
			}
			set
			{
				base.SetValue(CoveringNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumberByParity
		{
			get
			{
				return base.GetValue<decimal?>(CoveringNumberByParityProperty);
			}
			set
			{
				base.SetValue(CoveringNumberByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FertilityRate
		{
			get
			{
				return base.GetValue<decimal?>(FertilityRateProperty);
			}
			set
			{
				base.SetValue(FertilityRateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFirstCovering
		{
			get
			{
				return base.GetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty);
			}
			set
			{
				base.SetValue(AverageIntervalWeaningFirstCoveringProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFirstCovering
		{
			get
			{
				return base.GetValue<decimal?>(IntervalWeaningFirstCoveringProperty);
			}
			set
			{
				base.SetValue(IntervalWeaningFirstCoveringProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFertilizingCovering
		{
			get
			{
				return base.GetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty);
			}
			set
			{
				base.SetValue(AverageIntervalWeaningFertilizingCoveringProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFertilizingCovering
		{
			get
			{
				return base.GetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty);
			}
			set
			{
				base.SetValue(IntervalWeaningFertilizingCoveringProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFirstCoveringFirstParity
		{
			get
			{
				return base.GetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty);
			}
			set
			{
				base.SetValue(IntervalEntryFirstCoveringFirstParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFertilizingCoveringFirstParity
		{
			get
			{
				return base.GetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty);
			}
			set
			{
				base.SetValue(IntervalEntryFertilizingCoveringFirstParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FirstCoveringFirstParityAge
		{
			get
			{
				return base.GetValue<decimal?>(FirstCoveringFirstParityAgeProperty);
			}
			set
			{
				base.SetValue(FirstCoveringFirstParityAgeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LateAbortionParityNumber
		{
			get
			{
				return base.GetValue<decimal?>(LateAbortionParityNumberProperty);
			}
			set
			{
				base.SetValue(LateAbortionParityNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityNumber
		{
			get
			{
				return base.GetValue<decimal?>(FarrowingParityNumberProperty);
			}
			set
			{
				base.SetValue(FarrowingParityNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingRate
		{
			get
			{
				return base.GetValue<decimal?>(FarrowingRateProperty);
			}
			set
			{
				base.SetValue(FarrowingRateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingFirstParityAge
		{
			get
			{
				return base.GetValue<decimal?>(FarrowingFirstParityAgeProperty);
			}
			set
			{
				base.SetValue(FarrowingFirstParityAgeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityAge
		{
			get
			{
				return base.GetValue<decimal?>(FarrowingParityAgeProperty);
			}
			set
			{
				base.SetValue(FarrowingParityAgeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AveragePregnancyDuration
		{
			get
			{
				return base.GetValue<decimal?>(AveragePregnancyDurationProperty);
			}
			set
			{
				base.SetValue(AveragePregnancyDurationProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PregnancyDuration
		{
			get
			{
				return base.GetValue<decimal?>(PregnancyDurationProperty);
			}
			set
			{
				base.SetValue(PregnancyDurationProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageLactationDuration
		{
			get
			{
				return base.GetValue<decimal?>(AverageLactationDurationProperty);
			}
			set
			{
				base.SetValue(AverageLactationDurationProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LactationDuration
		{
			get
			{
				return base.GetValue<decimal?>(LactationDurationProperty);
			}
			set
			{
				base.SetValue(LactationDurationProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalBetweenFarrowings
		{
			get
			{
				return base.GetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty);
			}
			set
			{
				base.SetValue(AverageIntervalBetweenFarrowingsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalBetweenFarrowings
		{
			get
			{
				return base.GetValue<decimal?>(IntervalBetweenFarrowingsProperty);
			}
			set
			{
				base.SetValue(IntervalBetweenFarrowingsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornNumber
		{
			get
			{
				return base.GetValue<decimal?>(LivebornNumberProperty);
			}
			set
			{
				base.SetValue(LivebornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornByParity
		{
			get
			{
				return base.GetValue<decimal?>(LivebornByParityProperty);
			}
			set
			{
				base.SetValue(LivebornByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfLiveBornWithWeight
		{
			get
			{
				return base.GetValue<decimal?>(PercentageOfLiveBornWithWeightProperty);
			}
			set
			{
				base.SetValue(PercentageOfLiveBornWithWeightProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornWeightAverageValue
		{
			get
			{
				return base.GetValue<decimal?>(LiveBornWeightAverageValueProperty);
			}
			set
			{
				base.SetValue(LiveBornWeightAverageValueProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateLiveBornSex
		{
			get
			{
				return base.GetValue<decimal?>(RecordingRateLiveBornSexProperty);
			}
			set
			{
				base.SetValue(RecordingRateLiveBornSexProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornNumber
		{
			get
			{
				return base.GetValue<decimal?>(MaleLiveBornNumberProperty);
			}
			set
			{
				base.SetValue(MaleLiveBornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornByParity
		{
			get
			{
				return base.GetValue<decimal?>(MaleLiveBornByParityProperty);
			}
			set
			{
				base.SetValue(MaleLiveBornByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornNumber
		{
			get
			{
				return base.GetValue<decimal?>(FemaleLiveBornNumberProperty);
			}
			set
			{
				base.SetValue(FemaleLiveBornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornByParity
		{
			get
			{
				return base.GetValue<decimal?>(FemaleLiveBornByParityProperty);
			}
			set
			{
				base.SetValue(FemaleLiveBornByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateKept
		{
			get
			{
				return base.GetValue<decimal?>(RecordingRateKeptProperty);
			}
			set
			{
				base.SetValue(RecordingRateKeptProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptNumber
		{
			get
			{
				return base.GetValue<decimal?>(KeptNumberProperty);
			}
			set
			{
				base.SetValue(KeptNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptByParity
		{
			get
			{
				return base.GetValue<decimal?>(KeptByParityProperty);
			}
			set
			{
				base.SetValue(KeptByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornNumber
		{
			get
			{
				return base.GetValue<decimal?>(StillBornNumberProperty);
			}
			set
			{
				base.SetValue(StillBornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornByParity
		{
			get
			{
				return base.GetValue<decimal?>(StillBornByParityProperty);
			}
			set
			{
				base.SetValue(StillBornByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateMummified
		{
			get
			{
				return base.GetValue<decimal?>(RecordingRateMummifiedProperty);
			}
			set
			{
				base.SetValue(RecordingRateMummifiedProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedNumber
		{
			get
			{
				return base.GetValue<decimal?>(MummifiedNumberProperty);
			}
			set
			{
				base.SetValue(MummifiedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedByParity
		{
			get
			{
				return base.GetValue<decimal?>(MummifiedByParityProperty);
			}
			set
			{
				base.SetValue(MummifiedByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornNumber
		{
			get
			{
				return base.GetValue<decimal?>(TotalBornNumberProperty);
			}
			set
			{
				base.SetValue(TotalBornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByParity
		{
			get
			{
				return base.GetValue<decimal?>(TotalBornByParityProperty);
			}
			set
			{
				base.SetValue(TotalBornByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfStillBornOnTotalBorn
		{
			get
			{
				return base.GetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty);
			}
			set
			{
				base.SetValue(PercentageOfStillBornOnTotalBornProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LastWeanedLitterParity
		{
			get
			{
				return base.GetValue<int?>(LastWeanedLitterParityProperty);
			}
			set
			{
				base.SetValue(LastWeanedLitterParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningParityNumber
		{
			get
			{
				return base.GetValue<decimal?>(WeaningParityNumberProperty);
			}
			set
			{
				base.SetValue(WeaningParityNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningAdoptedRemovedBalance
		{
			get
			{
				return base.GetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty);
			}
			set
			{
				base.SetValue(WeaningAdoptedRemovedBalanceProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningAdoptedRemovedBalance
		{
			get
			{
				return base.GetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty);
			}
			set
			{
				base.SetValue(AdoptiveWeaningAdoptedRemovedBalanceProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptedRemovedTotalBalance
		{
			get
			{
				return base.GetValue<decimal?>(AdoptedRemovedTotalBalanceProperty);
			}
			set
			{
				base.SetValue(AdoptedRemovedTotalBalanceProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningDeadNumber
		{
			get
			{
				return base.GetValue<decimal?>(WeaningDeadNumberProperty);
			}
			set
			{
				base.SetValue(WeaningDeadNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningDeadNumber
		{
			get
			{
				return base.GetValue<decimal?>(AdoptiveWeaningDeadNumberProperty);
			}
			set
			{
				base.SetValue(AdoptiveWeaningDeadNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadTotalNumber
		{
			get
			{
				return base.GetValue<decimal?>(DeadTotalNumberProperty);
			}
			set
			{
				base.SetValue(DeadTotalNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadByParity
		{
			get
			{
				return base.GetValue<decimal?>(DeadByParityProperty);
			}
			set
			{
				base.SetValue(DeadByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningWeanedByNumber
		{
			get
			{
				return base.GetValue<decimal?>(WeaningWeanedByNumberProperty);
			}
			set
			{
				base.SetValue(WeaningWeanedByNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningWeanedByNumber
		{
			get
			{
				return base.GetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty);
			}
			set
			{
				base.SetValue(AdoptiveWeaningWeanedByNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByTotalNumber
		{
			get
			{
				return base.GetValue<decimal?>(WeanedByTotalNumberProperty);
			}
			set
			{
				base.SetValue(WeanedByTotalNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByParity
		{
			get
			{
				return base.GetValue<decimal?>(WeanedByByParityProperty);
			}
			set
			{
				base.SetValue(WeanedByByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByAgeAverageValue
		{
			get
			{
				return base.GetValue<decimal?>(WeanedByAgeAverageValueProperty);
			}
			set
			{
				base.SetValue(WeanedByAgeAverageValueProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByWeightAverageValue
		{
			get
			{
				return base.GetValue<decimal?>(WeanedByWeightAverageValueProperty);
			}
			set
			{
				base.SetValue(WeanedByWeightAverageValueProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? EarlyLossRateOnLiveBorn
		{
			get
			{
				return base.GetValue<decimal?>(EarlyLossRateOnLiveBornProperty);
			}
			set
			{
				base.SetValue(EarlyLossRateOnLiveBornProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnLiveBorn
		{
			get
			{
				return base.GetValue<decimal?>(LossRateOnLiveBornProperty);
			}
			set
			{
				base.SetValue(LossRateOnLiveBornProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnTotalBorn
		{
			get
			{
				return base.GetValue<decimal?>(LossRateOnTotalBornProperty);
			}
			set
			{
				base.SetValue(LossRateOnTotalBornProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ParitysByYear
		{
			get
			{
				return base.GetValue<decimal?>(ParitysByYearProperty);
			}
			set
			{
				base.SetValue(ParitysByYearProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornByYear
		{
			get
			{
				return base.GetValue<decimal?>(LiveBornByYearProperty);
			}
			set
			{
				base.SetValue(LiveBornByYearProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByYear
		{
			get
			{
				return base.GetValue<decimal?>(TotalBornByYearProperty);
			}
			set
			{
				base.SetValue(TotalBornByYearProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByYear
		{
			get
			{
				return base.GetValue<decimal?>(WeanedByByYearProperty);
			}
			set
			{
				base.SetValue(WeanedByByYearProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputAge
		{
			get
			{
				return base.GetValue<decimal?>(OutputAgeProperty);
			}
			set
			{
				base.SetValue(OutputAgeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputParity
		{
			get
			{
				return base.GetValue<decimal?>(OutputParityProperty);
			}
			set
			{
				base.SetValue(OutputParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalLastWeaningOutput
		{
			get
			{
				return base.GetValue<decimal?>(IntervalLastWeaningOutputProperty);
			}
			set
			{
				base.SetValue(IntervalLastWeaningOutputProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFirstCoveringDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty);
			}
			set
			{
				base.SetValue(PeriodBeforeFirstCoveringDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFertilizingCoveringDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty);
			}
			set
			{
				base.SetValue(PeriodBeforeFertilizingCoveringDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodAbortionPregnancyDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodAbortionPregnancyDaysProperty);
			}
			set
			{
				base.SetValue(PeriodAbortionPregnancyDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodPregnancyDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodPregnancyDaysProperty);
			}
			set
			{
				base.SetValue(PeriodPregnancyDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodLactationDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodLactationDaysProperty);
			}
			set
			{
				base.SetValue(PeriodLactationDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodWaitingCoveringDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodWaitingCoveringDaysProperty);
			}
			set
			{
				base.SetValue(PeriodWaitingCoveringDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeOutPutDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodBeforeOutPutDaysProperty);
			}
			set
			{
				base.SetValue(PeriodBeforeOutPutDaysProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodProductionDays
		{
			get
			{
				return base.GetValue<decimal?>(PeriodProductionDaysProperty);
			}
			set
			{
				base.SetValue(PeriodProductionDaysProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ProductiveDaysNumber
		{
			get
			{
				return base.GetValue<decimal?>(ProductiveDaysNumberProperty);
			}
			set
			{
				base.SetValue(ProductiveDaysNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysNumber
		{
			get
			{
				return base.GetValue<decimal?>(UnproductiveDaysNumberProperty);
			}
			set
			{
				base.SetValue(UnproductiveDaysNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysByParity
		{
			get
			{
				return base.GetValue<decimal?>(UnproductiveDaysByParityProperty);
			}
			set
			{
				base.SetValue(UnproductiveDaysByParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? BreederAge
		{
			get
			{
				return base.GetValue<decimal?>(BreederAgeProperty);
			}
			set
			{
				base.SetValue(BreederAgeProperty, value);
			}
		}

		#endregion
		
	}
}
