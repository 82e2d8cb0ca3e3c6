using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult;
namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
	/// <summary>
    /// Recherche CheetahX - Résultats de bande - Carrière truies
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
    {
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new PropertyDescription.EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> ProductionUnitIdProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("ProductionUnitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> BreederIdProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("BreederId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> ParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("Parity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumberByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FertilityRateProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FertilityRate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFirstCoveringProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFirstCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFirstCoveringProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFirstCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFertilizingCoveringProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFertilizingCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFertilizingCoveringProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFertilizingCovering");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFirstCoveringFirstParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFirstCoveringFirstParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFertilizingCoveringFirstParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFertilizingCoveringFirstParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FirstCoveringFirstParityAgeProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FirstCoveringFirstParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LateAbortionParityNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LateAbortionParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingRateProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingRate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingFirstParityAgeProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingFirstParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityAgeProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AveragePregnancyDurationProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AveragePregnancyDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PregnancyDurationProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PregnancyDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageLactationDurationProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageLactationDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LactationDurationProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LactationDuration");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalBetweenFarrowingsProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalBetweenFarrowings");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalBetweenFarrowingsProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalBetweenFarrowings");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfLiveBornWithWeightProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfLiveBornWithWeight");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornWeightAverageValueProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornWeightAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateLiveBornSexProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateLiveBornSex");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateKeptProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateKept");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateMummifiedProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateMummified");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfStillBornOnTotalBornProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfStillBornOnTotalBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> LastWeanedLitterParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("LastWeanedLitterParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningParityNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningParityNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningAdoptedRemovedBalanceProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningAdoptedRemovedBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningAdoptedRemovedBalanceProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningAdoptedRemovedBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptedRemovedTotalBalanceProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptedRemovedTotalBalance");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningDeadNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningDeadNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningDeadNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningDeadNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadTotalNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadTotalNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningWeanedByNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningWeanedByNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningWeanedByNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningWeanedByNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByTotalNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByTotalNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByAgeAverageValueProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByAgeAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByWeightAverageValueProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByWeightAverageValue");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> EarlyLossRateOnLiveBornProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("EarlyLossRateOnLiveBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnLiveBornProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnLiveBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnTotalBornProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnTotalBorn");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ParitysByYearProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ParitysByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornByYearProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByYearProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByYearProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByYear");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputAgeProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputAge");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalLastWeaningOutputProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalLastWeaningOutput");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFirstCoveringDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFirstCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFertilizingCoveringDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFertilizingCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodAbortionPregnancyDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodAbortionPregnancyDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodPregnancyDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodPregnancyDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodLactationDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodLactationDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodWaitingCoveringDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodWaitingCoveringDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeOutPutDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeOutPutDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodProductionDaysProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodProductionDays");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ProductiveDaysNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ProductiveDaysNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysNumberProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysByParityProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysByParity");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> BreederAgeProperty = new PropertyDescription.EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("BreederAge");
		
		/// <summary>
        /// Unité de production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
        {
            get
            {
                return GetValue<Guid>(ProductionUnitIdProperty);
            }
            set
            {
                SetValue<Guid>(ProductionUnitIdProperty, value);
            }
        }
		
		/// <summary>
        /// Truie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid BreederId
        {
            get
            {
                return GetValue<Guid>(BreederIdProperty);
            }
            set
            {
                SetValue<Guid>(BreederIdProperty, value);
            }
        }
		
		/// <summary>
        /// Identifiant additionnel
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
        {
            get
            {
                return GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                SetValue<string>(AdditionalNoProperty, value);
            }
        }
		
		/// <summary>
        /// Rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity
        {
            get
            {
                return GetValue<int?>(ParityProperty);
            }
            set
            {
                SetValue<int?>(ParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Saillies
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumber
        {
            get
            {
                return GetValue<decimal?>(CoveringNumberProperty);
            }
            set
            {
                SetValue<decimal?>(CoveringNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Saillies par rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumberByParity
        {
            get
            {
                return GetValue<decimal?>(CoveringNumberByParityProperty);
            }
            set
            {
                SetValue<decimal?>(CoveringNumberByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Taux de fécondité (%)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FertilityRate
        {
            get
            {
                return GetValue<decimal?>(FertilityRateProperty);
            }
            set
            {
                SetValue<decimal?>(FertilityRateProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle moyen en jours entre le sevrage et les premières saillies
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle en jours entre le sevrage et les premières saillies
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFirstCovering
        {
            get
            {
                return GetValue<decimal?>(IntervalWeaningFirstCoveringProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalWeaningFirstCoveringProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle moyen entre le sevrage et la saillie fécondante en jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle entre le sevrage et la saillie fécondante en jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFertilizingCovering
        {
            get
            {
                return GetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle d'entrée en jours entre la première saillie du rang 1 et le début de la carrière
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFirstCoveringFirstParity
        {
            get
            {
                return GetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle d'entrée en jours entre la saillie fécondante du rang 1 et le début de la carrière
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFertilizingCoveringFirstParity
        {
            get
            {
                return GetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty, value);
            }
        }
		
		/// <summary>
        /// Age de début de carrière en jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FirstCoveringFirstParityAge
        {
            get
            {
                return GetValue<decimal?>(FirstCoveringFirstParityAgeProperty);
            }
            set
            {
                SetValue<decimal?>(FirstCoveringFirstParityAgeProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Avortements Tardifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LateAbortionParityNumber
        {
            get
            {
                return GetValue<decimal?>(LateAbortionParityNumberProperty);
            }
            set
            {
                SetValue<decimal?>(LateAbortionParityNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Mises bas sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityNumber
        {
            get
            {
                return GetValue<decimal?>(FarrowingParityNumberProperty);
            }
            set
            {
                SetValue<decimal?>(FarrowingParityNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Taux de mise bas
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingRate
        {
            get
            {
                return GetValue<decimal?>(FarrowingRateProperty);
            }
            set
            {
                SetValue<decimal?>(FarrowingRateProperty, value);
            }
        }
		
		/// <summary>
        /// Age de début de carrière en jours à la 1ère mise bas
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingFirstParityAge
        {
            get
            {
                return GetValue<decimal?>(FarrowingFirstParityAgeProperty);
            }
            set
            {
                SetValue<decimal?>(FarrowingFirstParityAgeProperty, value);
            }
        }
		
		/// <summary>
        /// Age en jours à la mise bas
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityAge
        {
            get
            {
                return GetValue<decimal?>(FarrowingParityAgeProperty);
            }
            set
            {
                SetValue<decimal?>(FarrowingParityAgeProperty, value);
            }
        }
		
		/// <summary>
        /// Durée moyenne de gestation observée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AveragePregnancyDuration
        {
            get
            {
                return GetValue<decimal?>(AveragePregnancyDurationProperty);
            }
            set
            {
                SetValue<decimal?>(AveragePregnancyDurationProperty, value);
            }
        }
		
		/// <summary>
        /// Durée de gestation observée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PregnancyDuration
        {
            get
            {
                return GetValue<decimal?>(PregnancyDurationProperty);
            }
            set
            {
                SetValue<decimal?>(PregnancyDurationProperty, value);
            }
        }
		
		/// <summary>
        /// Durée moyenne de lactation observée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageLactationDuration
        {
            get
            {
                return GetValue<decimal?>(AverageLactationDurationProperty);
            }
            set
            {
                SetValue<decimal?>(AverageLactationDurationProperty, value);
            }
        }
		
		/// <summary>
        /// Durée de lactation observée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LactationDuration
        {
            get
            {
                return GetValue<decimal?>(LactationDurationProperty);
            }
            set
            {
                SetValue<decimal?>(LactationDurationProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle moyen de mise bas à mise bas  
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalBetweenFarrowings
        {
            get
            {
                return GetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty);
            }
            set
            {
                SetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle de mise bas à mise bas 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalBetweenFarrowings
        {
            get
            {
                return GetValue<decimal?>(IntervalBetweenFarrowingsProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalBetweenFarrowingsProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Porcs nés vifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornNumber
        {
            get
            {
                return GetValue<decimal?>(LivebornNumberProperty);
            }
            set
            {
                SetValue<decimal?>(LivebornNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Porcs nés vifs sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornByParity
        {
            get
            {
                return GetValue<decimal?>(LivebornByParityProperty);
            }
            set
            {
                SetValue<decimal?>(LivebornByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Pourcentage de porcs nés vifs pesés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfLiveBornWithWeight
        {
            get
            {
                return GetValue<decimal?>(PercentageOfLiveBornWithWeightProperty);
            }
            set
            {
                SetValue<decimal?>(PercentageOfLiveBornWithWeightProperty, value);
            }
        }
		
		/// <summary>
        /// Poids moyen à la naissance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornWeightAverageValue
        {
            get
            {
                return GetValue<decimal?>(LiveBornWeightAverageValueProperty);
            }
            set
            {
                SetValue<decimal?>(LiveBornWeightAverageValueProperty, value);
            }
        }
		
		/// <summary>
        /// Taux d'utilisation du sexe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateLiveBornSex
        {
            get
            {
                return GetValue<decimal?>(RecordingRateLiveBornSexProperty);
            }
            set
            {
                SetValue<decimal?>(RecordingRateLiveBornSexProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Mâles nés vifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornNumber
        {
            get
            {
                return GetValue<decimal?>(MaleLiveBornNumberProperty);
            }
            set
            {
                SetValue<decimal?>(MaleLiveBornNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Mâles nés vifs sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornByParity
        {
            get
            {
                return GetValue<decimal?>(MaleLiveBornByParityProperty);
            }
            set
            {
                SetValue<decimal?>(MaleLiveBornByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Femelles nés vifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornNumber
        {
            get
            {
                return GetValue<decimal?>(FemaleLiveBornNumberProperty);
            }
            set
            {
                SetValue<decimal?>(FemaleLiveBornNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Femelles nés vifs sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornByParity
        {
            get
            {
                return GetValue<decimal?>(FemaleLiveBornByParityProperty);
            }
            set
            {
                SetValue<decimal?>(FemaleLiveBornByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Taux d'utilisation du sexe pour le choix de l'animal
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateKept
        {
            get
            {
                return GetValue<decimal?>(RecordingRateKeptProperty);
            }
            set
            {
                SetValue<decimal?>(RecordingRateKeptProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Animaux choisis
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptNumber
        {
            get
            {
                return GetValue<decimal?>(KeptNumberProperty);
            }
            set
            {
                SetValue<decimal?>(KeptNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Animaux choisis sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptByParity
        {
            get
            {
                return GetValue<decimal?>(KeptByParityProperty);
            }
            set
            {
                SetValue<decimal?>(KeptByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Morts-Nés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornNumber
        {
            get
            {
                return GetValue<decimal?>(StillBornNumberProperty);
            }
            set
            {
                SetValue<decimal?>(StillBornNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Morts-Nés sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornByParity
        {
            get
            {
                return GetValue<decimal?>(StillBornByParityProperty);
            }
            set
            {
                SetValue<decimal?>(StillBornByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Taux d'utilisation de la momification
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateMummified
        {
            get
            {
                return GetValue<decimal?>(RecordingRateMummifiedProperty);
            }
            set
            {
                SetValue<decimal?>(RecordingRateMummifiedProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Momifiés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedNumber
        {
            get
            {
                return GetValue<decimal?>(MummifiedNumberProperty);
            }
            set
            {
                SetValue<decimal?>(MummifiedNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Momifiés sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedByParity
        {
            get
            {
                return GetValue<decimal?>(MummifiedByParityProperty);
            }
            set
            {
                SetValue<decimal?>(MummifiedByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Nés totaux
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornNumber
        {
            get
            {
                return GetValue<decimal?>(TotalBornNumberProperty);
            }
            set
            {
                SetValue<decimal?>(TotalBornNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Nés totaux sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByParity
        {
            get
            {
                return GetValue<decimal?>(TotalBornByParityProperty);
            }
            set
            {
                SetValue<decimal?>(TotalBornByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Pourcentage de morts-Nés sur totaux Nés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfStillBornOnTotalBorn
        {
            get
            {
                return GetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty);
            }
            set
            {
                SetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty, value);
            }
        }
		
		/// <summary>
        /// Rang de la dernière portée sevrée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LastWeanedLitterParity
        {
            get
            {
                return GetValue<int?>(LastWeanedLitterParityProperty);
            }
            set
            {
                SetValue<int?>(LastWeanedLitterParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb au Total au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningParityNumber
        {
            get
            {
                return GetValue<decimal?>(WeaningParityNumberProperty);
            }
            set
            {
                SetValue<decimal?>(WeaningParityNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Solde d'entré/sortie au sevrage  
        ///
        /// sur sorties hors morts et sur entrées d'origine
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningAdoptedRemovedBalance
        {
            get
            {
                return GetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty);
            }
            set
            {
                SetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty, value);
            }
        }
		
		/// <summary>
        /// Solde d'entré/sortie au sevrage  
        ///
        /// sur sorties hors morts et sur entrées d'origine adoptée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningAdoptedRemovedBalance
        {
            get
            {
                return GetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty);
            }
            set
            {
                SetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Total du solde d'entré/sortie au sevrage  
        ///
        /// sur sorties hors morts et sur entrées
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptedRemovedTotalBalance
        {
            get
            {
                return GetValue<decimal?>(AdoptedRemovedTotalBalanceProperty);
            }
            set
            {
                SetValue<decimal?>(AdoptedRemovedTotalBalanceProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Morts au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningDeadNumber
        {
            get
            {
                return GetValue<decimal?>(WeaningDeadNumberProperty);
            }
            set
            {
                SetValue<decimal?>(WeaningDeadNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Morts au sevrage sur entrées d'origine adoptée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningDeadNumber
        {
            get
            {
                return GetValue<decimal?>(AdoptiveWeaningDeadNumberProperty);
            }
            set
            {
                SetValue<decimal?>(AdoptiveWeaningDeadNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Morts au sevrage sur total entrées
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadTotalNumber
        {
            get
            {
                return GetValue<decimal?>(DeadTotalNumberProperty);
            }
            set
            {
                SetValue<decimal?>(DeadTotalNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Morts sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadByParity
        {
            get
            {
                return GetValue<decimal?>(DeadByParityProperty);
            }
            set
            {
                SetValue<decimal?>(DeadByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Sevrés au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningWeanedByNumber
        {
            get
            {
                return GetValue<decimal?>(WeaningWeanedByNumberProperty);
            }
            set
            {
                SetValue<decimal?>(WeaningWeanedByNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Sevrés au sevrage sur entrées d'origine adoptée
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningWeanedByNumber
        {
            get
            {
                return GetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty);
            }
            set
            {
                SetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Sevrés au sevrage sur total entrées
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByTotalNumber
        {
            get
            {
                return GetValue<decimal?>(WeanedByTotalNumberProperty);
            }
            set
            {
                SetValue<decimal?>(WeanedByTotalNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb de Sevrés sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByParity
        {
            get
            {
                return GetValue<decimal?>(WeanedByByParityProperty);
            }
            set
            {
                SetValue<decimal?>(WeanedByByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Age moyen au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByAgeAverageValue
        {
            get
            {
                return GetValue<decimal?>(WeanedByAgeAverageValueProperty);
            }
            set
            {
                SetValue<decimal?>(WeanedByAgeAverageValueProperty, value);
            }
        }
		
		/// <summary>
        /// Poids moyen au sevrage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByWeightAverageValue
        {
            get
            {
                return GetValue<decimal?>(WeanedByWeightAverageValueProperty);
            }
            set
            {
                SetValue<decimal?>(WeanedByWeightAverageValueProperty, value);
            }
        }
		
		/// <summary>
        /// Taux de perte précoce sur nés vifs 
        ///
        /// Taux de pertes calculé sur les nés vifs. On y retrouve en général les morts 0-3 jours.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? EarlyLossRateOnLiveBorn
        {
            get
            {
                return GetValue<decimal?>(EarlyLossRateOnLiveBornProperty);
            }
            set
            {
                SetValue<decimal?>(EarlyLossRateOnLiveBornProperty, value);
            }
        }
		
		/// <summary>
        /// Taux de perte sur nés vifs 
        ///
        /// Taux de pertes calculé sur les nés vifs. On y retrouve en général les morts jusqu'au sevrage et la compensation.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnLiveBorn
        {
            get
            {
                return GetValue<decimal?>(LossRateOnLiveBornProperty);
            }
            set
            {
                SetValue<decimal?>(LossRateOnLiveBornProperty, value);
            }
        }
		
		/// <summary>
        /// Taux de perte sur totaux nés 
        ///
        /// Taux de pertes calculé sur les totaux Nés. On y retrouve en général les morts jusqu'au sevrage et la compensation.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnTotalBorn
        {
            get
            {
                return GetValue<decimal?>(LossRateOnTotalBornProperty);
            }
            set
            {
                SetValue<decimal?>(LossRateOnTotalBornProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Portées par an
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ParitysByYear
        {
            get
            {
                return GetValue<decimal?>(ParitysByYearProperty);
            }
            set
            {
                SetValue<decimal?>(ParitysByYearProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Nés Vifs par an
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornByYear
        {
            get
            {
                return GetValue<decimal?>(LiveBornByYearProperty);
            }
            set
            {
                SetValue<decimal?>(LiveBornByYearProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Nés Totaux par an
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByYear
        {
            get
            {
                return GetValue<decimal?>(TotalBornByYearProperty);
            }
            set
            {
                SetValue<decimal?>(TotalBornByYearProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Sevrés par an
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByYear
        {
            get
            {
                return GetValue<decimal?>(WeanedByByYearProperty);
            }
            set
            {
                SetValue<decimal?>(WeanedByByYearProperty, value);
            }
        }
		
		/// <summary>
        /// Age en jours à la sortie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputAge
        {
            get
            {
                return GetValue<decimal?>(OutputAgeProperty);
            }
            set
            {
                SetValue<decimal?>(OutputAgeProperty, value);
            }
        }
		
		/// <summary>
        /// Rang à la sortie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputParity
        {
            get
            {
                return GetValue<decimal?>(OutputParityProperty);
            }
            set
            {
                SetValue<decimal?>(OutputParityProperty, value);
            }
        }
		
		/// <summary>
        /// Intervalle entre la sortie et le dernier sevrage en jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalLastWeaningOutput
        {
            get
            {
                return GetValue<decimal?>(IntervalLastWeaningOutputProperty);
            }
            set
            {
                SetValue<decimal?>(IntervalLastWeaningOutputProperty, value);
            }
        }
		
		/// <summary>
        /// Période d'oisiveté avant saillie 
        /// en jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFirstCoveringDays
        {
            get
            {
                return GetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période d'oisiveté avant saillie fécondante 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFertilizingCoveringDays
        {
            get
            {
                return GetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période d'avortement de gestation
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodAbortionPregnancyDays
        {
            get
            {
                return GetValue<decimal?>(PeriodAbortionPregnancyDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodAbortionPregnancyDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période de gestation 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodPregnancyDays
        {
            get
            {
                return GetValue<decimal?>(PeriodPregnancyDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodPregnancyDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période de Lactation            
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodLactationDays
        {
            get
            {
                return GetValue<decimal?>(PeriodLactationDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodLactationDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période d'attente de saillie entre MB/SEVR et SAIL 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodWaitingCoveringDays
        {
            get
            {
                return GetValue<decimal?>(PeriodWaitingCoveringDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodWaitingCoveringDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période avant sortie 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeOutPutDays
        {
            get
            {
                return GetValue<decimal?>(PeriodBeforeOutPutDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodBeforeOutPutDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Période de production 
        ///
        /// En jours
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodProductionDays
        {
            get
            {
                return GetValue<decimal?>(PeriodProductionDaysProperty);
            }
            set
            {
                SetValue<decimal?>(PeriodProductionDaysProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Jours Productifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ProductiveDaysNumber
        {
            get
            {
                return GetValue<decimal?>(ProductiveDaysNumberProperty);
            }
            set
            {
                SetValue<decimal?>(ProductiveDaysNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Jours Improductifs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysNumber
        {
            get
            {
                return GetValue<decimal?>(UnproductiveDaysNumberProperty);
            }
            set
            {
                SetValue<decimal?>(UnproductiveDaysNumberProperty, value);
            }
        }
		
		/// <summary>
        /// Nb Jours Improductifs sur rang
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysByParity
        {
            get
            {
                return GetValue<decimal?>(UnproductiveDaysByParityProperty);
            }
            set
            {
                SetValue<decimal?>(UnproductiveDaysByParityProperty, value);
            }
        }
		
		/// <summary>
        /// Age de la reproductrice en jours calculé par rapport à  sa date de naissance de référence
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? BreederAge
        {
            get
            {
                return GetValue<decimal?>(BreederAgeProperty);
            }
            set
            {
                SetValue<decimal?>(BreederAgeProperty, value);
            }
        }
    }
}
