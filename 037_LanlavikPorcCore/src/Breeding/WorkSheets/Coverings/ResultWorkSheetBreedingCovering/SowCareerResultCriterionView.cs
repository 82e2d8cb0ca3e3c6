using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering
{
  /// <summary>
  /// Define the view of SowCareerResultCriterion.
  /// </summary>
  public class SowCareerResultCriterionView : EntityViewBase<SowCareerResultCriterion>
  {
    #region Public Static Properties Declarations.

    #region Entity

    /// <summary>
    /// Singleton EntityInstanceProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerResultCriterionViewInstance = new EntityInstanceProperty<SowCareerResultCriterion, SowCareerResultCriterionView>();

    #endregion

    #region Property ProductionUnitId

    /// <summary>
    /// ProductionUnitId EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> ProductionUnitIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("ProductionUnitId");

    #endregion

    #region Property BreederId

    /// <summary>
    /// BreederId EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid> BreederIdProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Guid>("BreederId");

    #endregion

    #region Property AdditionalNo

    /// <summary>
    /// AdditionalNo EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, string>("AdditionalNo");

    #endregion

    #region Property Parity

    /// <summary>
    /// Parity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<int>> ParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<int>>("Parity");

    #endregion

    #region Property CoveringNumber

    /// <summary>
    /// CoveringNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> CoveringNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("CoveringNumber");

    #endregion

    #region Property CoveringNumberByParity

    /// <summary>
    /// CoveringNumberByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> CoveringNumberByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("CoveringNumberByParity");

    #endregion

    #region Property FertilityRate

    /// <summary>
    /// FertilityRate EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FertilityRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FertilityRate");

    #endregion

    #region Property AverageIntervalWeaningFirstCovering

    /// <summary>
    /// AverageIntervalWeaningFirstCovering EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AverageIntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AverageIntervalWeaningFirstCovering");

    #endregion

    #region Property IntervalWeaningFirstCovering

    /// <summary>
    /// IntervalWeaningFirstCovering EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalWeaningFirstCovering");

    #endregion

    #region Property AverageIntervalWeaningFertilizingCovering

    /// <summary>
    /// AverageIntervalWeaningFertilizingCovering EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AverageIntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AverageIntervalWeaningFertilizingCovering");

    #endregion

    #region Property IntervalWeaningFertilizingCovering

    /// <summary>
    /// IntervalWeaningFertilizingCovering EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalWeaningFertilizingCovering");

    #endregion

    #region Property IntervalEntryFirstCoveringFirstParity

    /// <summary>
    /// IntervalEntryFirstCoveringFirstParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalEntryFirstCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalEntryFirstCoveringFirstParity");

    #endregion

    #region Property IntervalEntryFertilizingCoveringFirstParity

    /// <summary>
    /// IntervalEntryFertilizingCoveringFirstParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalEntryFertilizingCoveringFirstParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalEntryFertilizingCoveringFirstParity");

    #endregion

    #region Property FirstCoveringFirstParityAge

    /// <summary>
    /// FirstCoveringFirstParityAge EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FirstCoveringFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FirstCoveringFirstParityAge");

    #endregion

    #region Property LateAbortionParityNumber

    /// <summary>
    /// LateAbortionParityNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LateAbortionParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LateAbortionParityNumber");

    #endregion

    #region Property FarrowingParityNumber

    /// <summary>
    /// FarrowingParityNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FarrowingParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FarrowingParityNumber");

    #endregion

    #region Property FarrowingRate

    /// <summary>
    /// FarrowingRate EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FarrowingRateProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FarrowingRate");

    #endregion

    #region Property FarrowingFirstParityAge

    /// <summary>
    /// FarrowingFirstParityAge EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FarrowingFirstParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FarrowingFirstParityAge");

    #endregion

    #region Property FarrowingParityAge

    /// <summary>
    /// FarrowingParityAge EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FarrowingParityAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FarrowingParityAge");

    #endregion

    #region Property AveragePregnancyDuration

    /// <summary>
    /// AveragePregnancyDuration EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AveragePregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AveragePregnancyDuration");

    #endregion

    #region Property PregnancyDuration

    /// <summary>
    /// PregnancyDuration EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PregnancyDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PregnancyDuration");

    #endregion

    #region Property AverageLactationDuration

    /// <summary>
    /// AverageLactationDuration EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AverageLactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AverageLactationDuration");

    #endregion

    #region Property LactationDuration

    /// <summary>
    /// LactationDuration EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LactationDurationProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LactationDuration");

    #endregion

    #region Property AverageIntervalBetweenFarrowings

    /// <summary>
    /// AverageIntervalBetweenFarrowings EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AverageIntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AverageIntervalBetweenFarrowings");

    #endregion

    #region Property IntervalBetweenFarrowings

    /// <summary>
    /// IntervalBetweenFarrowings EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalBetweenFarrowingsProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalBetweenFarrowings");

    #endregion

    #region Property LivebornNumber

    /// <summary>
    /// LivebornNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LivebornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LivebornNumber");

    #endregion

    #region Property LivebornByParity

    /// <summary>
    /// LivebornByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LivebornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LivebornByParity");

    #endregion

    #region Property PercentageOfLiveBornWithWeight

    /// <summary>
    /// PercentageOfLiveBornWithWeight EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PercentageOfLiveBornWithWeightProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PercentageOfLiveBornWithWeight");

    #endregion

    #region Property LiveBornWeightAverageValue

    /// <summary>
    /// LiveBornWeightAverageValue EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LiveBornWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LiveBornWeightAverageValue");

    #endregion

    #region Property RecordingRateLiveBornSex

    /// <summary>
    /// RecordingRateLiveBornSex EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> RecordingRateLiveBornSexProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("RecordingRateLiveBornSex");

    #endregion

    #region Property MaleLiveBornNumber

    /// <summary>
    /// MaleLiveBornNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> MaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("MaleLiveBornNumber");

    #endregion

    #region Property MaleLiveBornByParity

    /// <summary>
    /// MaleLiveBornByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> MaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("MaleLiveBornByParity");

    #endregion

    #region Property FemaleLiveBornNumber

    /// <summary>
    /// FemaleLiveBornNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FemaleLiveBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FemaleLiveBornNumber");

    #endregion

    #region Property FemaleLiveBornByParity

    /// <summary>
    /// FemaleLiveBornByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> FemaleLiveBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("FemaleLiveBornByParity");

    #endregion

    #region Property RecordingRateKept

    /// <summary>
    /// RecordingRateKept EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> RecordingRateKeptProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("RecordingRateKept");

    #endregion

    #region Property KeptNumber

    /// <summary>
    /// KeptNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> KeptNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("KeptNumber");

    #endregion

    #region Property KeptByParity

    /// <summary>
    /// KeptByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> KeptByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("KeptByParity");

    #endregion

    #region Property StillBornNumber

    /// <summary>
    /// StillBornNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> StillBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("StillBornNumber");

    #endregion

    #region Property StillBornByParity

    /// <summary>
    /// StillBornByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> StillBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("StillBornByParity");

    #endregion

    #region Property RecordingRateMummified

    /// <summary>
    /// RecordingRateMummified EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> RecordingRateMummifiedProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("RecordingRateMummified");

    #endregion

    #region Property MummifiedNumber

    /// <summary>
    /// MummifiedNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> MummifiedNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("MummifiedNumber");

    #endregion

    #region Property MummifiedByParity

    /// <summary>
    /// MummifiedByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> MummifiedByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("MummifiedByParity");

    #endregion

    #region Property TotalBornNumber

    /// <summary>
    /// TotalBornNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> TotalBornNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("TotalBornNumber");

    #endregion

    #region Property TotalBornByParity

    /// <summary>
    /// TotalBornByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> TotalBornByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("TotalBornByParity");

    #endregion

    #region Property PercentageOfStillBornOnTotalBorn

    /// <summary>
    /// PercentageOfStillBornOnTotalBorn EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PercentageOfStillBornOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PercentageOfStillBornOnTotalBorn");

    #endregion

    #region Property LastWeanedLitterParity

    /// <summary>
    /// LastWeanedLitterParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<int>> LastWeanedLitterParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<int>>("LastWeanedLitterParity");

    #endregion

    #region Property WeaningParityNumber

    /// <summary>
    /// WeaningParityNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeaningParityNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeaningParityNumber");

    #endregion

    #region Property WeaningAdoptedRemovedBalance

    /// <summary>
    /// WeaningAdoptedRemovedBalance EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeaningAdoptedRemovedBalance");

    #endregion

    #region Property AdoptiveWeaningAdoptedRemovedBalance

    /// <summary>
    /// AdoptiveWeaningAdoptedRemovedBalance EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AdoptiveWeaningAdoptedRemovedBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AdoptiveWeaningAdoptedRemovedBalance");

    #endregion

    #region Property AdoptedRemovedTotalBalance

    /// <summary>
    /// AdoptedRemovedTotalBalance EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AdoptedRemovedTotalBalanceProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AdoptedRemovedTotalBalance");

    #endregion

    #region Property WeaningDeadNumber

    /// <summary>
    /// WeaningDeadNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeaningDeadNumber");

    #endregion

    #region Property AdoptiveWeaningDeadNumber

    /// <summary>
    /// AdoptiveWeaningDeadNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AdoptiveWeaningDeadNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AdoptiveWeaningDeadNumber");

    #endregion

    #region Property DeadTotalNumber

    /// <summary>
    /// DeadTotalNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> DeadTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("DeadTotalNumber");

    #endregion

    #region Property DeadByParity

    /// <summary>
    /// DeadByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> DeadByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("DeadByParity");

    #endregion

    #region Property WeaningWeanedByNumber

    /// <summary>
    /// WeaningWeanedByNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeaningWeanedByNumber");

    #endregion

    #region Property AdoptiveWeaningWeanedByNumber

    /// <summary>
    /// AdoptiveWeaningWeanedByNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> AdoptiveWeaningWeanedByNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("AdoptiveWeaningWeanedByNumber");

    #endregion

    #region Property WeanedByTotalNumber

    /// <summary>
    /// WeanedByTotalNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeanedByTotalNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeanedByTotalNumber");

    #endregion

    #region Property WeanedByByParity

    /// <summary>
    /// WeanedByByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeanedByByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeanedByByParity");

    #endregion

    #region Property WeanedByAgeAverageValue

    /// <summary>
    /// WeanedByAgeAverageValue EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeanedByAgeAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeanedByAgeAverageValue");

    #endregion

    #region Property WeanedByWeightAverageValue

    /// <summary>
    /// WeanedByWeightAverageValue EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeanedByWeightAverageValueProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeanedByWeightAverageValue");

    #endregion

    #region Property EarlyLossRateOnLiveBorn

    /// <summary>
    /// EarlyLossRateOnLiveBorn EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> EarlyLossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("EarlyLossRateOnLiveBorn");

    #endregion

    #region Property LossRateOnLiveBorn

    /// <summary>
    /// LossRateOnLiveBorn EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LossRateOnLiveBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LossRateOnLiveBorn");

    #endregion

    #region Property LossRateOnTotalBorn

    /// <summary>
    /// LossRateOnTotalBorn EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LossRateOnTotalBornProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LossRateOnTotalBorn");

    #endregion

    #region Property ParitysByYear

    /// <summary>
    /// ParitysByYear EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> ParitysByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("ParitysByYear");

    #endregion

    #region Property LiveBornByYear

    /// <summary>
    /// LiveBornByYear EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> LiveBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("LiveBornByYear");

    #endregion

    #region Property TotalBornByYear

    /// <summary>
    /// TotalBornByYear EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> TotalBornByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("TotalBornByYear");

    #endregion

    #region Property WeanedByByYear

    /// <summary>
    /// WeanedByByYear EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> WeanedByByYearProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("WeanedByByYear");

    #endregion

    #region Property OutputAge

    /// <summary>
    /// OutputAge EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> OutputAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("OutputAge");

    #endregion

    #region Property OutputParity

    /// <summary>
    /// OutputParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> OutputParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("OutputParity");

    #endregion

    #region Property IntervalLastWeaningOutput

    /// <summary>
    /// IntervalLastWeaningOutput EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> IntervalLastWeaningOutputProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("IntervalLastWeaningOutput");

    #endregion

    #region Property PeriodBeforeFirstCoveringDays

    /// <summary>
    /// PeriodBeforeFirstCoveringDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodBeforeFirstCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodBeforeFirstCoveringDays");

    #endregion

    #region Property PeriodBeforeFertilizingCoveringDays

    /// <summary>
    /// PeriodBeforeFertilizingCoveringDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodBeforeFertilizingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodBeforeFertilizingCoveringDays");

    #endregion

    #region Property PeriodAbortionPregnancyDays

    /// <summary>
    /// PeriodAbortionPregnancyDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodAbortionPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodAbortionPregnancyDays");

    #endregion

    #region Property PeriodPregnancyDays

    /// <summary>
    /// PeriodPregnancyDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodPregnancyDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodPregnancyDays");

    #endregion

    #region Property PeriodLactationDays

    /// <summary>
    /// PeriodLactationDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodLactationDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodLactationDays");

    #endregion

    #region Property PeriodWaitingCoveringDays

    /// <summary>
    /// PeriodWaitingCoveringDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodWaitingCoveringDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodWaitingCoveringDays");

    #endregion

    #region Property PeriodBeforeOutPutDays

    /// <summary>
    /// PeriodBeforeOutPutDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodBeforeOutPutDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodBeforeOutPutDays");

    #endregion

    #region Property PeriodProductionDays

    /// <summary>
    /// PeriodProductionDays EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> PeriodProductionDaysProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("PeriodProductionDays");

    #endregion

    #region Property ProductiveDaysNumber

    /// <summary>
    /// ProductiveDaysNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> ProductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("ProductiveDaysNumber");

    #endregion

    #region Property UnproductiveDaysNumber

    /// <summary>
    /// UnproductiveDaysNumber EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> UnproductiveDaysNumberProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("UnproductiveDaysNumber");

    #endregion

    #region Property UnproductiveDaysByParity

    /// <summary>
    /// UnproductiveDaysByParity EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> UnproductiveDaysByParityProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("UnproductiveDaysByParity");

    #endregion

    #region Property BreederAge

    /// <summary>
    /// BreederAge EntityValueProperty
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>> BreederAgeProperty = new EntityValueProperty<SowCareerResultCriterion, SowCareerResultCriterionView, Nullable<decimal>>("BreederAge");

    #endregion

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the attribute ProductionUnitId value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Guid ProductionUnitId
    {
      get { return GetValue(ProductionUnitIdProperty); }
      set { SetValue(ProductionUnitIdProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute BreederId value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Guid BreederId
    {
      get { return GetValue(BreederIdProperty); }
      set { SetValue(BreederIdProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AdditionalNo value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string AdditionalNo
    {
      get { return GetValue(AdditionalNoProperty); }
      set { SetValue(AdditionalNoProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute Parity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> Parity
    {
      get { return GetValue(ParityProperty); }
      set { SetValue(ParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute CoveringNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> CoveringNumber
    {
      get { return GetValue(CoveringNumberProperty); }
      set { SetValue(CoveringNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute CoveringNumberByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> CoveringNumberByParity
    {
      get { return GetValue(CoveringNumberByParityProperty); }
      set { SetValue(CoveringNumberByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FertilityRate value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FertilityRate
    {
      get { return GetValue(FertilityRateProperty); }
      set { SetValue(FertilityRateProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AverageIntervalWeaningFirstCovering value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AverageIntervalWeaningFirstCovering
    {
      get { return GetValue(AverageIntervalWeaningFirstCoveringProperty); }
      set { SetValue(AverageIntervalWeaningFirstCoveringProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalWeaningFirstCovering value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalWeaningFirstCovering
    {
      get { return GetValue(IntervalWeaningFirstCoveringProperty); }
      set { SetValue(IntervalWeaningFirstCoveringProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AverageIntervalWeaningFertilizingCovering value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AverageIntervalWeaningFertilizingCovering
    {
      get { return GetValue(AverageIntervalWeaningFertilizingCoveringProperty); }
      set { SetValue(AverageIntervalWeaningFertilizingCoveringProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalWeaningFertilizingCovering value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalWeaningFertilizingCovering
    {
      get { return GetValue(IntervalWeaningFertilizingCoveringProperty); }
      set { SetValue(IntervalWeaningFertilizingCoveringProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalEntryFirstCoveringFirstParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalEntryFirstCoveringFirstParity
    {
      get { return GetValue(IntervalEntryFirstCoveringFirstParityProperty); }
      set { SetValue(IntervalEntryFirstCoveringFirstParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalEntryFertilizingCoveringFirstParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalEntryFertilizingCoveringFirstParity
    {
      get { return GetValue(IntervalEntryFertilizingCoveringFirstParityProperty); }
      set { SetValue(IntervalEntryFertilizingCoveringFirstParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FirstCoveringFirstParityAge value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FirstCoveringFirstParityAge
    {
      get { return GetValue(FirstCoveringFirstParityAgeProperty); }
      set { SetValue(FirstCoveringFirstParityAgeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LateAbortionParityNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LateAbortionParityNumber
    {
      get { return GetValue(LateAbortionParityNumberProperty); }
      set { SetValue(LateAbortionParityNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FarrowingParityNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FarrowingParityNumber
    {
      get { return GetValue(FarrowingParityNumberProperty); }
      set { SetValue(FarrowingParityNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FarrowingRate value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FarrowingRate
    {
      get { return GetValue(FarrowingRateProperty); }
      set { SetValue(FarrowingRateProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FarrowingFirstParityAge value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FarrowingFirstParityAge
    {
      get { return GetValue(FarrowingFirstParityAgeProperty); }
      set { SetValue(FarrowingFirstParityAgeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FarrowingParityAge value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FarrowingParityAge
    {
      get { return GetValue(FarrowingParityAgeProperty); }
      set { SetValue(FarrowingParityAgeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AveragePregnancyDuration value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AveragePregnancyDuration
    {
      get { return GetValue(AveragePregnancyDurationProperty); }
      set { SetValue(AveragePregnancyDurationProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PregnancyDuration value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PregnancyDuration
    {
      get { return GetValue(PregnancyDurationProperty); }
      set { SetValue(PregnancyDurationProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AverageLactationDuration value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AverageLactationDuration
    {
      get { return GetValue(AverageLactationDurationProperty); }
      set { SetValue(AverageLactationDurationProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LactationDuration value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LactationDuration
    {
      get { return GetValue(LactationDurationProperty); }
      set { SetValue(LactationDurationProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AverageIntervalBetweenFarrowings value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AverageIntervalBetweenFarrowings
    {
      get { return GetValue(AverageIntervalBetweenFarrowingsProperty); }
      set { SetValue(AverageIntervalBetweenFarrowingsProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalBetweenFarrowings value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalBetweenFarrowings
    {
      get { return GetValue(IntervalBetweenFarrowingsProperty); }
      set { SetValue(IntervalBetweenFarrowingsProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LivebornNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LivebornNumber
    {
      get { return GetValue(LivebornNumberProperty); }
      set { SetValue(LivebornNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LivebornByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LivebornByParity
    {
      get { return GetValue(LivebornByParityProperty); }
      set { SetValue(LivebornByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PercentageOfLiveBornWithWeight value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PercentageOfLiveBornWithWeight
    {
      get { return GetValue(PercentageOfLiveBornWithWeightProperty); }
      set { SetValue(PercentageOfLiveBornWithWeightProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LiveBornWeightAverageValue value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LiveBornWeightAverageValue
    {
      get { return GetValue(LiveBornWeightAverageValueProperty); }
      set { SetValue(LiveBornWeightAverageValueProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute RecordingRateLiveBornSex value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> RecordingRateLiveBornSex
    {
      get { return GetValue(RecordingRateLiveBornSexProperty); }
      set { SetValue(RecordingRateLiveBornSexProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute MaleLiveBornNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> MaleLiveBornNumber
    {
      get { return GetValue(MaleLiveBornNumberProperty); }
      set { SetValue(MaleLiveBornNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute MaleLiveBornByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> MaleLiveBornByParity
    {
      get { return GetValue(MaleLiveBornByParityProperty); }
      set { SetValue(MaleLiveBornByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FemaleLiveBornNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FemaleLiveBornNumber
    {
      get { return GetValue(FemaleLiveBornNumberProperty); }
      set { SetValue(FemaleLiveBornNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute FemaleLiveBornByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> FemaleLiveBornByParity
    {
      get { return GetValue(FemaleLiveBornByParityProperty); }
      set { SetValue(FemaleLiveBornByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute RecordingRateKept value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> RecordingRateKept
    {
      get { return GetValue(RecordingRateKeptProperty); }
      set { SetValue(RecordingRateKeptProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute KeptNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> KeptNumber
    {
      get { return GetValue(KeptNumberProperty); }
      set { SetValue(KeptNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute KeptByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> KeptByParity
    {
      get { return GetValue(KeptByParityProperty); }
      set { SetValue(KeptByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute StillBornNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> StillBornNumber
    {
      get { return GetValue(StillBornNumberProperty); }
      set { SetValue(StillBornNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute StillBornByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> StillBornByParity
    {
      get { return GetValue(StillBornByParityProperty); }
      set { SetValue(StillBornByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute RecordingRateMummified value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> RecordingRateMummified
    {
      get { return GetValue(RecordingRateMummifiedProperty); }
      set { SetValue(RecordingRateMummifiedProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute MummifiedNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> MummifiedNumber
    {
      get { return GetValue(MummifiedNumberProperty); }
      set { SetValue(MummifiedNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute MummifiedByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> MummifiedByParity
    {
      get { return GetValue(MummifiedByParityProperty); }
      set { SetValue(MummifiedByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute TotalBornNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> TotalBornNumber
    {
      get { return GetValue(TotalBornNumberProperty); }
      set { SetValue(TotalBornNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute TotalBornByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> TotalBornByParity
    {
      get { return GetValue(TotalBornByParityProperty); }
      set { SetValue(TotalBornByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PercentageOfStillBornOnTotalBorn value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PercentageOfStillBornOnTotalBorn
    {
      get { return GetValue(PercentageOfStillBornOnTotalBornProperty); }
      set { SetValue(PercentageOfStillBornOnTotalBornProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LastWeanedLitterParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> LastWeanedLitterParity
    {
      get { return GetValue(LastWeanedLitterParityProperty); }
      set { SetValue(LastWeanedLitterParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeaningParityNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeaningParityNumber
    {
      get { return GetValue(WeaningParityNumberProperty); }
      set { SetValue(WeaningParityNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeaningAdoptedRemovedBalance value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeaningAdoptedRemovedBalance
    {
      get { return GetValue(WeaningAdoptedRemovedBalanceProperty); }
      set { SetValue(WeaningAdoptedRemovedBalanceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AdoptiveWeaningAdoptedRemovedBalance value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AdoptiveWeaningAdoptedRemovedBalance
    {
      get { return GetValue(AdoptiveWeaningAdoptedRemovedBalanceProperty); }
      set { SetValue(AdoptiveWeaningAdoptedRemovedBalanceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AdoptedRemovedTotalBalance value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AdoptedRemovedTotalBalance
    {
      get { return GetValue(AdoptedRemovedTotalBalanceProperty); }
      set { SetValue(AdoptedRemovedTotalBalanceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeaningDeadNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeaningDeadNumber
    {
      get { return GetValue(WeaningDeadNumberProperty); }
      set { SetValue(WeaningDeadNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AdoptiveWeaningDeadNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AdoptiveWeaningDeadNumber
    {
      get { return GetValue(AdoptiveWeaningDeadNumberProperty); }
      set { SetValue(AdoptiveWeaningDeadNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute DeadTotalNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> DeadTotalNumber
    {
      get { return GetValue(DeadTotalNumberProperty); }
      set { SetValue(DeadTotalNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute DeadByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> DeadByParity
    {
      get { return GetValue(DeadByParityProperty); }
      set { SetValue(DeadByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeaningWeanedByNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeaningWeanedByNumber
    {
      get { return GetValue(WeaningWeanedByNumberProperty); }
      set { SetValue(WeaningWeanedByNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute AdoptiveWeaningWeanedByNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> AdoptiveWeaningWeanedByNumber
    {
      get { return GetValue(AdoptiveWeaningWeanedByNumberProperty); }
      set { SetValue(AdoptiveWeaningWeanedByNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeanedByTotalNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedByTotalNumber
    {
      get { return GetValue(WeanedByTotalNumberProperty); }
      set { SetValue(WeanedByTotalNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeanedByByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedByByParity
    {
      get { return GetValue(WeanedByByParityProperty); }
      set { SetValue(WeanedByByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeanedByAgeAverageValue value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedByAgeAverageValue
    {
      get { return GetValue(WeanedByAgeAverageValueProperty); }
      set { SetValue(WeanedByAgeAverageValueProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeanedByWeightAverageValue value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedByWeightAverageValue
    {
      get { return GetValue(WeanedByWeightAverageValueProperty); }
      set { SetValue(WeanedByWeightAverageValueProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute EarlyLossRateOnLiveBorn value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> EarlyLossRateOnLiveBorn
    {
      get { return GetValue(EarlyLossRateOnLiveBornProperty); }
      set { SetValue(EarlyLossRateOnLiveBornProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LossRateOnLiveBorn value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LossRateOnLiveBorn
    {
      get { return GetValue(LossRateOnLiveBornProperty); }
      set { SetValue(LossRateOnLiveBornProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LossRateOnTotalBorn value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LossRateOnTotalBorn
    {
      get { return GetValue(LossRateOnTotalBornProperty); }
      set { SetValue(LossRateOnTotalBornProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute ParitysByYear value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> ParitysByYear
    {
      get { return GetValue(ParitysByYearProperty); }
      set { SetValue(ParitysByYearProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute LiveBornByYear value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> LiveBornByYear
    {
      get { return GetValue(LiveBornByYearProperty); }
      set { SetValue(LiveBornByYearProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute TotalBornByYear value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> TotalBornByYear
    {
      get { return GetValue(TotalBornByYearProperty); }
      set { SetValue(TotalBornByYearProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute WeanedByByYear value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedByByYear
    {
      get { return GetValue(WeanedByByYearProperty); }
      set { SetValue(WeanedByByYearProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute OutputAge value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> OutputAge
    {
      get { return GetValue(OutputAgeProperty); }
      set { SetValue(OutputAgeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute OutputParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> OutputParity
    {
      get { return GetValue(OutputParityProperty); }
      set { SetValue(OutputParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute IntervalLastWeaningOutput value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> IntervalLastWeaningOutput
    {
      get { return GetValue(IntervalLastWeaningOutputProperty); }
      set { SetValue(IntervalLastWeaningOutputProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodBeforeFirstCoveringDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodBeforeFirstCoveringDays
    {
      get { return GetValue(PeriodBeforeFirstCoveringDaysProperty); }
      set { SetValue(PeriodBeforeFirstCoveringDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodBeforeFertilizingCoveringDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodBeforeFertilizingCoveringDays
    {
      get { return GetValue(PeriodBeforeFertilizingCoveringDaysProperty); }
      set { SetValue(PeriodBeforeFertilizingCoveringDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodAbortionPregnancyDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodAbortionPregnancyDays
    {
      get { return GetValue(PeriodAbortionPregnancyDaysProperty); }
      set { SetValue(PeriodAbortionPregnancyDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodPregnancyDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodPregnancyDays
    {
      get { return GetValue(PeriodPregnancyDaysProperty); }
      set { SetValue(PeriodPregnancyDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodLactationDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodLactationDays
    {
      get { return GetValue(PeriodLactationDaysProperty); }
      set { SetValue(PeriodLactationDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodWaitingCoveringDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodWaitingCoveringDays
    {
      get { return GetValue(PeriodWaitingCoveringDaysProperty); }
      set { SetValue(PeriodWaitingCoveringDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodBeforeOutPutDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodBeforeOutPutDays
    {
      get { return GetValue(PeriodBeforeOutPutDaysProperty); }
      set { SetValue(PeriodBeforeOutPutDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute PeriodProductionDays value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> PeriodProductionDays
    {
      get { return GetValue(PeriodProductionDaysProperty); }
      set { SetValue(PeriodProductionDaysProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute ProductiveDaysNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> ProductiveDaysNumber
    {
      get { return GetValue(ProductiveDaysNumberProperty); }
      set { SetValue(ProductiveDaysNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute UnproductiveDaysNumber value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> UnproductiveDaysNumber
    {
      get { return GetValue(UnproductiveDaysNumberProperty); }
      set { SetValue(UnproductiveDaysNumberProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute UnproductiveDaysByParity value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> UnproductiveDaysByParity
    {
      get { return GetValue(UnproductiveDaysByParityProperty); }
      set { SetValue(UnproductiveDaysByParityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the attribute BreederAge value.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> BreederAge
    {
      get { return GetValue(BreederAgeProperty); }
      set { SetValue(BreederAgeProperty, value); }
    }

    #endregion
  }
}
