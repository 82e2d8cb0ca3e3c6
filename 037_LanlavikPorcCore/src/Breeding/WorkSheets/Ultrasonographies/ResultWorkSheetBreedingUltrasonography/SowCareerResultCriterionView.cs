using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonography
{
	/// <summary>
	/// Provides a View on a SowCareerResultCriterion instance.
	/// </summary>
	public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
	{
		#region Entity generated properties descriptors

		/// <summary>
		/// Gets or sets the im:ProductionUnitId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId
		{
			get { return GetValue<System.Guid>(ProductionUnitIdProperty); }
			set { SetValue<System.Guid>(ProductionUnitIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:BreederId value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get { return GetValue<System.Guid>(BreederIdProperty); }
			set { SetValue<System.Guid>(BreederIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AdditionalNo value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:Parity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity
		{
			get { return GetValue<int?>(ParityProperty); }
			set { SetValue<int?>(ParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:CoveringNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumber
		{
			get { return GetValue<decimal?>(CoveringNumberProperty); }
			set { SetValue<decimal?>(CoveringNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:CoveringNumberByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? CoveringNumberByParity
		{
			get { return GetValue<decimal?>(CoveringNumberByParityProperty); }
			set { SetValue<decimal?>(CoveringNumberByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FertilityRate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FertilityRate
		{
			get { return GetValue<decimal?>(FertilityRateProperty); }
			set { SetValue<decimal?>(FertilityRateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AverageIntervalWeaningFirstCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFirstCovering
		{
			get { return GetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty); }
			set { SetValue<decimal?>(AverageIntervalWeaningFirstCoveringProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalWeaningFirstCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFirstCovering
		{
			get { return GetValue<decimal?>(IntervalWeaningFirstCoveringProperty); }
			set { SetValue<decimal?>(IntervalWeaningFirstCoveringProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AverageIntervalWeaningFertilizingCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalWeaningFertilizingCovering
		{
			get { return GetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty); }
			set { SetValue<decimal?>(AverageIntervalWeaningFertilizingCoveringProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalWeaningFertilizingCovering value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalWeaningFertilizingCovering
		{
			get { return GetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty); }
			set { SetValue<decimal?>(IntervalWeaningFertilizingCoveringProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalEntryFirstCoveringFirstParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFirstCoveringFirstParity
		{
			get { return GetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty); }
			set { SetValue<decimal?>(IntervalEntryFirstCoveringFirstParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalEntryFertilizingCoveringFirstParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalEntryFertilizingCoveringFirstParity
		{
			get { return GetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty); }
			set { SetValue<decimal?>(IntervalEntryFertilizingCoveringFirstParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FirstCoveringFirstParityAge value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FirstCoveringFirstParityAge
		{
			get { return GetValue<decimal?>(FirstCoveringFirstParityAgeProperty); }
			set { SetValue<decimal?>(FirstCoveringFirstParityAgeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LateAbortionParityNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LateAbortionParityNumber
		{
			get { return GetValue<decimal?>(LateAbortionParityNumberProperty); }
			set { SetValue<decimal?>(LateAbortionParityNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FarrowingParityNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityNumber
		{
			get { return GetValue<decimal?>(FarrowingParityNumberProperty); }
			set { SetValue<decimal?>(FarrowingParityNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FarrowingRate value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingRate
		{
			get { return GetValue<decimal?>(FarrowingRateProperty); }
			set { SetValue<decimal?>(FarrowingRateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FarrowingFirstParityAge value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingFirstParityAge
		{
			get { return GetValue<decimal?>(FarrowingFirstParityAgeProperty); }
			set { SetValue<decimal?>(FarrowingFirstParityAgeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FarrowingParityAge value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FarrowingParityAge
		{
			get { return GetValue<decimal?>(FarrowingParityAgeProperty); }
			set { SetValue<decimal?>(FarrowingParityAgeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AveragePregnancyDuration value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AveragePregnancyDuration
		{
			get { return GetValue<decimal?>(AveragePregnancyDurationProperty); }
			set { SetValue<decimal?>(AveragePregnancyDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PregnancyDuration value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PregnancyDuration
		{
			get { return GetValue<decimal?>(PregnancyDurationProperty); }
			set { SetValue<decimal?>(PregnancyDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AverageLactationDuration value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageLactationDuration
		{
			get { return GetValue<decimal?>(AverageLactationDurationProperty); }
			set { SetValue<decimal?>(AverageLactationDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LactationDuration value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LactationDuration
		{
			get { return GetValue<decimal?>(LactationDurationProperty); }
			set { SetValue<decimal?>(LactationDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AverageIntervalBetweenFarrowings value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AverageIntervalBetweenFarrowings
		{
			get { return GetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty); }
			set { SetValue<decimal?>(AverageIntervalBetweenFarrowingsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalBetweenFarrowings value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalBetweenFarrowings
		{
			get { return GetValue<decimal?>(IntervalBetweenFarrowingsProperty); }
			set { SetValue<decimal?>(IntervalBetweenFarrowingsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LivebornNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornNumber
		{
			get { return GetValue<decimal?>(LivebornNumberProperty); }
			set { SetValue<decimal?>(LivebornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LivebornByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LivebornByParity
		{
			get { return GetValue<decimal?>(LivebornByParityProperty); }
			set { SetValue<decimal?>(LivebornByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PercentageOfLiveBornWithWeight value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfLiveBornWithWeight
		{
			get { return GetValue<decimal?>(PercentageOfLiveBornWithWeightProperty); }
			set { SetValue<decimal?>(PercentageOfLiveBornWithWeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LiveBornWeightAverageValue value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornWeightAverageValue
		{
			get { return GetValue<decimal?>(LiveBornWeightAverageValueProperty); }
			set { SetValue<decimal?>(LiveBornWeightAverageValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:RecordingRateLiveBornSex value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateLiveBornSex
		{
			get { return GetValue<decimal?>(RecordingRateLiveBornSexProperty); }
			set { SetValue<decimal?>(RecordingRateLiveBornSexProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:MaleLiveBornNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornNumber
		{
			get { return GetValue<decimal?>(MaleLiveBornNumberProperty); }
			set { SetValue<decimal?>(MaleLiveBornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:MaleLiveBornByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MaleLiveBornByParity
		{
			get { return GetValue<decimal?>(MaleLiveBornByParityProperty); }
			set { SetValue<decimal?>(MaleLiveBornByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FemaleLiveBornNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornNumber
		{
			get { return GetValue<decimal?>(FemaleLiveBornNumberProperty); }
			set { SetValue<decimal?>(FemaleLiveBornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:FemaleLiveBornByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? FemaleLiveBornByParity
		{
			get { return GetValue<decimal?>(FemaleLiveBornByParityProperty); }
			set { SetValue<decimal?>(FemaleLiveBornByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:RecordingRateKept value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateKept
		{
			get { return GetValue<decimal?>(RecordingRateKeptProperty); }
			set { SetValue<decimal?>(RecordingRateKeptProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:KeptNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptNumber
		{
			get { return GetValue<decimal?>(KeptNumberProperty); }
			set { SetValue<decimal?>(KeptNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:KeptByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? KeptByParity
		{
			get { return GetValue<decimal?>(KeptByParityProperty); }
			set { SetValue<decimal?>(KeptByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:StillBornNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornNumber
		{
			get { return GetValue<decimal?>(StillBornNumberProperty); }
			set { SetValue<decimal?>(StillBornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:StillBornByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? StillBornByParity
		{
			get { return GetValue<decimal?>(StillBornByParityProperty); }
			set { SetValue<decimal?>(StillBornByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:RecordingRateMummified value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? RecordingRateMummified
		{
			get { return GetValue<decimal?>(RecordingRateMummifiedProperty); }
			set { SetValue<decimal?>(RecordingRateMummifiedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:MummifiedNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedNumber
		{
			get { return GetValue<decimal?>(MummifiedNumberProperty); }
			set { SetValue<decimal?>(MummifiedNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:MummifiedByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? MummifiedByParity
		{
			get { return GetValue<decimal?>(MummifiedByParityProperty); }
			set { SetValue<decimal?>(MummifiedByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:TotalBornNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornNumber
		{
			get { return GetValue<decimal?>(TotalBornNumberProperty); }
			set { SetValue<decimal?>(TotalBornNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:TotalBornByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByParity
		{
			get { return GetValue<decimal?>(TotalBornByParityProperty); }
			set { SetValue<decimal?>(TotalBornByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PercentageOfStillBornOnTotalBorn value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PercentageOfStillBornOnTotalBorn
		{
			get { return GetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty); }
			set { SetValue<decimal?>(PercentageOfStillBornOnTotalBornProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LastWeanedLitterParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LastWeanedLitterParity
		{
			get { return GetValue<int?>(LastWeanedLitterParityProperty); }
			set { SetValue<int?>(LastWeanedLitterParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeaningParityNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningParityNumber
		{
			get { return GetValue<decimal?>(WeaningParityNumberProperty); }
			set { SetValue<decimal?>(WeaningParityNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeaningAdoptedRemovedBalance value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningAdoptedRemovedBalance
		{
			get { return GetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty); }
			set { SetValue<decimal?>(WeaningAdoptedRemovedBalanceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AdoptiveWeaningAdoptedRemovedBalance value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningAdoptedRemovedBalance
		{
			get { return GetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty); }
			set { SetValue<decimal?>(AdoptiveWeaningAdoptedRemovedBalanceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AdoptedRemovedTotalBalance value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptedRemovedTotalBalance
		{
			get { return GetValue<decimal?>(AdoptedRemovedTotalBalanceProperty); }
			set { SetValue<decimal?>(AdoptedRemovedTotalBalanceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeaningDeadNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningDeadNumber
		{
			get { return GetValue<decimal?>(WeaningDeadNumberProperty); }
			set { SetValue<decimal?>(WeaningDeadNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AdoptiveWeaningDeadNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningDeadNumber
		{
			get { return GetValue<decimal?>(AdoptiveWeaningDeadNumberProperty); }
			set { SetValue<decimal?>(AdoptiveWeaningDeadNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:DeadTotalNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadTotalNumber
		{
			get { return GetValue<decimal?>(DeadTotalNumberProperty); }
			set { SetValue<decimal?>(DeadTotalNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:DeadByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DeadByParity
		{
			get { return GetValue<decimal?>(DeadByParityProperty); }
			set { SetValue<decimal?>(DeadByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeaningWeanedByNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeaningWeanedByNumber
		{
			get { return GetValue<decimal?>(WeaningWeanedByNumberProperty); }
			set { SetValue<decimal?>(WeaningWeanedByNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:AdoptiveWeaningWeanedByNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? AdoptiveWeaningWeanedByNumber
		{
			get { return GetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty); }
			set { SetValue<decimal?>(AdoptiveWeaningWeanedByNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeanedByTotalNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByTotalNumber
		{
			get { return GetValue<decimal?>(WeanedByTotalNumberProperty); }
			set { SetValue<decimal?>(WeanedByTotalNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeanedByByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByParity
		{
			get { return GetValue<decimal?>(WeanedByByParityProperty); }
			set { SetValue<decimal?>(WeanedByByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeanedByAgeAverageValue value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByAgeAverageValue
		{
			get { return GetValue<decimal?>(WeanedByAgeAverageValueProperty); }
			set { SetValue<decimal?>(WeanedByAgeAverageValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeanedByWeightAverageValue value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByWeightAverageValue
		{
			get { return GetValue<decimal?>(WeanedByWeightAverageValueProperty); }
			set { SetValue<decimal?>(WeanedByWeightAverageValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:EarlyLossRateOnLiveBorn value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? EarlyLossRateOnLiveBorn
		{
			get { return GetValue<decimal?>(EarlyLossRateOnLiveBornProperty); }
			set { SetValue<decimal?>(EarlyLossRateOnLiveBornProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LossRateOnLiveBorn value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnLiveBorn
		{
			get { return GetValue<decimal?>(LossRateOnLiveBornProperty); }
			set { SetValue<decimal?>(LossRateOnLiveBornProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LossRateOnTotalBorn value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LossRateOnTotalBorn
		{
			get { return GetValue<decimal?>(LossRateOnTotalBornProperty); }
			set { SetValue<decimal?>(LossRateOnTotalBornProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:ParitysByYear value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ParitysByYear
		{
			get { return GetValue<decimal?>(ParitysByYearProperty); }
			set { SetValue<decimal?>(ParitysByYearProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:LiveBornByYear value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? LiveBornByYear
		{
			get { return GetValue<decimal?>(LiveBornByYearProperty); }
			set { SetValue<decimal?>(LiveBornByYearProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:TotalBornByYear value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? TotalBornByYear
		{
			get { return GetValue<decimal?>(TotalBornByYearProperty); }
			set { SetValue<decimal?>(TotalBornByYearProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:WeanedByByYear value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? WeanedByByYear
		{
			get { return GetValue<decimal?>(WeanedByByYearProperty); }
			set { SetValue<decimal?>(WeanedByByYearProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:OutputAge value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputAge
		{
			get { return GetValue<decimal?>(OutputAgeProperty); }
			set { SetValue<decimal?>(OutputAgeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:OutputParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? OutputParity
		{
			get { return GetValue<decimal?>(OutputParityProperty); }
			set { SetValue<decimal?>(OutputParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:IntervalLastWeaningOutput value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? IntervalLastWeaningOutput
		{
			get { return GetValue<decimal?>(IntervalLastWeaningOutputProperty); }
			set { SetValue<decimal?>(IntervalLastWeaningOutputProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodBeforeFirstCoveringDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFirstCoveringDays
		{
			get { return GetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty); }
			set { SetValue<decimal?>(PeriodBeforeFirstCoveringDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodBeforeFertilizingCoveringDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeFertilizingCoveringDays
		{
			get { return GetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty); }
			set { SetValue<decimal?>(PeriodBeforeFertilizingCoveringDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodAbortionPregnancyDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodAbortionPregnancyDays
		{
			get { return GetValue<decimal?>(PeriodAbortionPregnancyDaysProperty); }
			set { SetValue<decimal?>(PeriodAbortionPregnancyDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodPregnancyDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodPregnancyDays
		{
			get { return GetValue<decimal?>(PeriodPregnancyDaysProperty); }
			set { SetValue<decimal?>(PeriodPregnancyDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodLactationDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodLactationDays
		{
			get { return GetValue<decimal?>(PeriodLactationDaysProperty); }
			set { SetValue<decimal?>(PeriodLactationDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodWaitingCoveringDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodWaitingCoveringDays
		{
			get { return GetValue<decimal?>(PeriodWaitingCoveringDaysProperty); }
			set { SetValue<decimal?>(PeriodWaitingCoveringDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodBeforeOutPutDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodBeforeOutPutDays
		{
			get { return GetValue<decimal?>(PeriodBeforeOutPutDaysProperty); }
			set { SetValue<decimal?>(PeriodBeforeOutPutDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:PeriodProductionDays value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? PeriodProductionDays
		{
			get { return GetValue<decimal?>(PeriodProductionDaysProperty); }
			set { SetValue<decimal?>(PeriodProductionDaysProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:ProductiveDaysNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? ProductiveDaysNumber
		{
			get { return GetValue<decimal?>(ProductiveDaysNumberProperty); }
			set { SetValue<decimal?>(ProductiveDaysNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:UnproductiveDaysNumber value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysNumber
		{
			get { return GetValue<decimal?>(UnproductiveDaysNumberProperty); }
			set { SetValue<decimal?>(UnproductiveDaysNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:UnproductiveDaysByParity value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? UnproductiveDaysByParity
		{
			get { return GetValue<decimal?>(UnproductiveDaysByParityProperty); }
			set { SetValue<decimal?>(UnproductiveDaysByParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the im:BreederAge value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? BreederAge
		{
			get { return GetValue<decimal?>(BreederAgeProperty); }
			set { SetValue<decimal?>(BreederAgeProperty, value); }
		}

		/// <summary>
		/// Represents the descriptor of ProductionUnitId property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("ProductionUnitId");

		/// <summary>
		/// Represents the descriptor of BreederId property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, System.Guid>("BreederId");

		/// <summary>
		/// Represents the descriptor of AdditionalNo property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

		/// <summary>
		/// Represents the descriptor of Parity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("Parity");

		/// <summary>
		/// Represents the descriptor of CoveringNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumber");

		/// <summary>
		/// Represents the descriptor of CoveringNumberByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("CoveringNumberByParity");

		/// <summary>
		/// Represents the descriptor of FertilityRate property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FertilityRate");

		/// <summary>
		/// Represents the descriptor of AverageIntervalWeaningFirstCovering property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFirstCovering");

		/// <summary>
		/// Represents the descriptor of IntervalWeaningFirstCovering property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFirstCovering");

		/// <summary>
		/// Represents the descriptor of AverageIntervalWeaningFertilizingCovering property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalWeaningFertilizingCovering");

		/// <summary>
		/// Represents the descriptor of IntervalWeaningFertilizingCovering property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalWeaningFertilizingCovering");

		/// <summary>
		/// Represents the descriptor of IntervalEntryFirstCoveringFirstParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFirstCoveringFirstParity");

		/// <summary>
		/// Represents the descriptor of IntervalEntryFertilizingCoveringFirstParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalEntryFertilizingCoveringFirstParity");

		/// <summary>
		/// Represents the descriptor of FirstCoveringFirstParityAge property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FirstCoveringFirstParityAge");

		/// <summary>
		/// Represents the descriptor of LateAbortionParityNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LateAbortionParityNumber");

		/// <summary>
		/// Represents the descriptor of FarrowingParityNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityNumber");

		/// <summary>
		/// Represents the descriptor of FarrowingRate property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingRate");

		/// <summary>
		/// Represents the descriptor of FarrowingFirstParityAge property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingFirstParityAge");

		/// <summary>
		/// Represents the descriptor of FarrowingParityAge property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FarrowingParityAge");

		/// <summary>
		/// Represents the descriptor of AveragePregnancyDuration property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AveragePregnancyDuration");

		/// <summary>
		/// Represents the descriptor of PregnancyDuration property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PregnancyDuration");

		/// <summary>
		/// Represents the descriptor of AverageLactationDuration property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageLactationDuration");

		/// <summary>
		/// Represents the descriptor of LactationDuration property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LactationDuration");

		/// <summary>
		/// Represents the descriptor of AverageIntervalBetweenFarrowings property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AverageIntervalBetweenFarrowings");

		/// <summary>
		/// Represents the descriptor of IntervalBetweenFarrowings property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalBetweenFarrowings");

		/// <summary>
		/// Represents the descriptor of LivebornNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornNumber");

		/// <summary>
		/// Represents the descriptor of LivebornByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LivebornByParity");

		/// <summary>
		/// Represents the descriptor of PercentageOfLiveBornWithWeight property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfLiveBornWithWeight");

		/// <summary>
		/// Represents the descriptor of LiveBornWeightAverageValue property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornWeightAverageValue");

		/// <summary>
		/// Represents the descriptor of RecordingRateLiveBornSex property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateLiveBornSex");

		/// <summary>
		/// Represents the descriptor of MaleLiveBornNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornNumber");

		/// <summary>
		/// Represents the descriptor of MaleLiveBornByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MaleLiveBornByParity");

		/// <summary>
		/// Represents the descriptor of FemaleLiveBornNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornNumber");

		/// <summary>
		/// Represents the descriptor of FemaleLiveBornByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("FemaleLiveBornByParity");

		/// <summary>
		/// Represents the descriptor of RecordingRateKept property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateKept");

		/// <summary>
		/// Represents the descriptor of KeptNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptNumber");

		/// <summary>
		/// Represents the descriptor of KeptByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("KeptByParity");

		/// <summary>
		/// Represents the descriptor of StillBornNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornNumber");

		/// <summary>
		/// Represents the descriptor of StillBornByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("StillBornByParity");

		/// <summary>
		/// Represents the descriptor of RecordingRateMummified property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("RecordingRateMummified");

		/// <summary>
		/// Represents the descriptor of MummifiedNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedNumber");

		/// <summary>
		/// Represents the descriptor of MummifiedByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("MummifiedByParity");

		/// <summary>
		/// Represents the descriptor of TotalBornNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornNumber");

		/// <summary>
		/// Represents the descriptor of TotalBornByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByParity");

		/// <summary>
		/// Represents the descriptor of PercentageOfStillBornOnTotalBorn property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PercentageOfStillBornOnTotalBorn");

		/// <summary>
		/// Represents the descriptor of LastWeanedLitterParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, int?>("LastWeanedLitterParity");

		/// <summary>
		/// Represents the descriptor of WeaningParityNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningParityNumber");

		/// <summary>
		/// Represents the descriptor of WeaningAdoptedRemovedBalance property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningAdoptedRemovedBalance");

		/// <summary>
		/// Represents the descriptor of AdoptiveWeaningAdoptedRemovedBalance property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningAdoptedRemovedBalance");

		/// <summary>
		/// Represents the descriptor of AdoptedRemovedTotalBalance property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptedRemovedTotalBalance");

		/// <summary>
		/// Represents the descriptor of WeaningDeadNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningDeadNumber");

		/// <summary>
		/// Represents the descriptor of AdoptiveWeaningDeadNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningDeadNumber");

		/// <summary>
		/// Represents the descriptor of DeadTotalNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadTotalNumber");

		/// <summary>
		/// Represents the descriptor of DeadByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("DeadByParity");

		/// <summary>
		/// Represents the descriptor of WeaningWeanedByNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeaningWeanedByNumber");

		/// <summary>
		/// Represents the descriptor of AdoptiveWeaningWeanedByNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("AdoptiveWeaningWeanedByNumber");

		/// <summary>
		/// Represents the descriptor of WeanedByTotalNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByTotalNumber");

		/// <summary>
		/// Represents the descriptor of WeanedByByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByParity");

		/// <summary>
		/// Represents the descriptor of WeanedByAgeAverageValue property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByAgeAverageValue");

		/// <summary>
		/// Represents the descriptor of WeanedByWeightAverageValue property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByWeightAverageValue");

		/// <summary>
		/// Represents the descriptor of EarlyLossRateOnLiveBorn property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("EarlyLossRateOnLiveBorn");

		/// <summary>
		/// Represents the descriptor of LossRateOnLiveBorn property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnLiveBorn");

		/// <summary>
		/// Represents the descriptor of LossRateOnTotalBorn property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LossRateOnTotalBorn");

		/// <summary>
		/// Represents the descriptor of ParitysByYear property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ParitysByYear");

		/// <summary>
		/// Represents the descriptor of LiveBornByYear property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("LiveBornByYear");

		/// <summary>
		/// Represents the descriptor of TotalBornByYear property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("TotalBornByYear");

		/// <summary>
		/// Represents the descriptor of WeanedByByYear property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("WeanedByByYear");

		/// <summary>
		/// Represents the descriptor of OutputAge property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputAge");

		/// <summary>
		/// Represents the descriptor of OutputParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("OutputParity");

		/// <summary>
		/// Represents the descriptor of IntervalLastWeaningOutput property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("IntervalLastWeaningOutput");

		/// <summary>
		/// Represents the descriptor of PeriodBeforeFirstCoveringDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFirstCoveringDays");

		/// <summary>
		/// Represents the descriptor of PeriodBeforeFertilizingCoveringDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeFertilizingCoveringDays");

		/// <summary>
		/// Represents the descriptor of PeriodAbortionPregnancyDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodAbortionPregnancyDays");

		/// <summary>
		/// Represents the descriptor of PeriodPregnancyDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodPregnancyDays");

		/// <summary>
		/// Represents the descriptor of PeriodLactationDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodLactationDays");

		/// <summary>
		/// Represents the descriptor of PeriodWaitingCoveringDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodWaitingCoveringDays");

		/// <summary>
		/// Represents the descriptor of PeriodBeforeOutPutDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodBeforeOutPutDays");

		/// <summary>
		/// Represents the descriptor of PeriodProductionDays property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("PeriodProductionDays");

		/// <summary>
		/// Represents the descriptor of ProductiveDaysNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("ProductiveDaysNumber");

		/// <summary>
		/// Represents the descriptor of UnproductiveDaysNumber property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysNumber");

		/// <summary>
		/// Represents the descriptor of UnproductiveDaysByParity property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("UnproductiveDaysByParity");

		/// <summary>
		/// Represents the descriptor of BreederAge property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, decimal?>("BreederAge");

		/// <summary>
		/// Represents the descriptor of SowCareerResultCriterionView property
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

		#endregion
	}
}
