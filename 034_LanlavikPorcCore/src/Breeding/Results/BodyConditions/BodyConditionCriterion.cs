/*
 * Serializable enum of the body condition result criteria. Eleven criteria with values 0 to 10
 * carry a description attribute whose code is the value plus one, so LossPercentageOnLiveBorn (5)
 * has code "6". Four blocks of aliases then map onto those same eleven values. The members from
 * Total onward add the distinct values 11 to 33, with no description attribute.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
  /// <summary>
  /// Critères des états corporels.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BodyConditions.BodyConditionCriterion")]
  public enum BodyConditionCriterion
  {
    /// <summary>
    /// Nombre nés vifs par mise-bas.
    /// </summary>
    [EnumValueDescription("NumberLiveBornPerFarrowing", "1")]
    NumberLiveBornPerFarrowing = 0,
    /// <summary>
    /// Nombre nés morts par mise-bas.
    /// </summary>
    [EnumValueDescription("NumberStillBornPerFarrowing", "2")]
    NumberStillBornPerFarrowing = 1,
    /// <summary>
    /// Nombre total sevrés par mise-bas.
    /// </summary>
    [EnumValueDescription("NumberTotalWeanedByPerFarrowing", "3")]
    NumberTotalWeanedByPerFarrowing = 2,
    /// <summary>
    /// Sevrages au poids moyen.
    /// </summary>
    [EnumValueDescription("TotalWeanedByWeight", "4")]
    TotalWeanedByWeight = 3,
    /// <summary>
    /// Taux de pertes sur nés totaux.
    /// </summary>
    [EnumValueDescription("LossPercentageOnTotalBorn", "5")]
    LossPercentageOnTotalBorn = 4,
    /// <summary>
    /// Taux de pertes sur nés vifs.
    /// </summary>
    [EnumValueDescription("LossPercentageOnLiveBorn", "6")]
    LossPercentageOnLiveBorn = 5,
    /// <summary>
    /// Nb de sevrés par mise bas avec ref sevrage.
    /// </summary>
    [EnumValueDescription("NumberTotalWeanedByPerFarrowingWeaning", "7")]
    NumberTotalWeanedByPerFarrowingWeaning = 6,
    /// <summary>
    /// Nb de sevrés par mise bas avec ref sevrage precedent.
    /// </summary>
    [EnumValueDescription("NumberTotalWeanedByPerFarrowingPreviousWeaning", "8")]
    NumberTotalWeanedByPerFarrowingPreviousWeaning = 7,
    /// <summary>
    /// Nb de sevrés par mise bas avec ref sevrage lactation.
    /// </summary>
    [EnumValueDescription("NumberTotalWeanedByPerFarrowingLactation", "9")]
    NumberTotalWeanedByPerFarrowingLactation = 8,
    /// <summary>
    /// Taux de saillie fécondante par sevrage.
    /// </summary>
    [EnumValueDescription("WeaningFertilizingCoveringRate", "10")]
    WeaningFertilizingCoveringRate = 9,
    /// <summary>
    /// Taux de saillie fécondante par saillie.
    /// </summary>
    [EnumValueDescription("CoveringFertilizingCoveringRate", "11")]
    CoveringFertilizingCoveringRate = 10,
    /// <summary>
    /// These are aliases of the described criteria, in their order, and two names can land on one
    /// value. For example, WeanedByWeightAverageValue and WeanedByWeightByParity both equal
    /// TotalWeanedByWeight (3), and BreedingDuration equals NumberTotalWeanedByPerFarrowingWeaning
    /// (6).
    /// </summary>
    LivebornByParity = NumberLiveBornPerFarrowing,
    StillBornByParity = NumberStillBornPerFarrowing,
    WeanedByByParity = NumberTotalWeanedByPerFarrowing,
    WeanedByWeightAverageValue = TotalWeanedByWeight,
    WeanedByWeightByParity = TotalWeanedByWeight,
    LossRateOnTotalBorn = LossPercentageOnTotalBorn,
    LossRateOnLiveBorn = LossPercentageOnLiveBorn,
    BreedingDuration = NumberTotalWeanedByPerFarrowingWeaning,
    WeanedByByWeaning = NumberTotalWeanedByPerFarrowingWeaning,
    IntakeWeaningValue = NumberTotalWeanedByPerFarrowingPreviousWeaning,
    SowableNulliparousClass = NumberTotalWeanedByPerFarrowingPreviousWeaning,
    WeaningInterchangeCharge = NumberTotalWeanedByPerFarrowingLactation,
    SowableMultiparousClass = NumberTotalWeanedByPerFarrowingLactation,
    RebreedingCoveringNumber = WeaningFertilizingCoveringRate,
    FarrowingRate = WeaningFertilizingCoveringRate,
    RepartitionTypeFarrowing = CoveringFertilizingCoveringRate,
    FertilityRate = CoveringFertilizingCoveringRate,
    /// <summary>
    /// This block maps eleven names one-to-one onto 0 to 10 in declaration order, so WeaningBackfat
    /// is 0 and Covering is 10; the next two blocks repeat the same 0 to 10 walk.
    /// </summary>
    WeaningBackfat = NumberLiveBornPerFarrowing,
    WeaningHam = NumberStillBornPerFarrowing,
    WeaningLoin = NumberTotalWeanedByPerFarrowing,
    WeaningChest = TotalWeanedByWeight,
    WeaningShoulder = LossPercentageOnTotalBorn,
    WeaningRatio = LossPercentageOnLiveBorn,
    ElaboratedWeaningBackfat = NumberTotalWeanedByPerFarrowingWeaning,
    ElaboratedWeaningBackfatNMinusOneParity = NumberTotalWeanedByPerFarrowingPreviousWeaning,
    ElaboratedWeaningBackfatDevelopmentWeaningParity = NumberTotalWeanedByPerFarrowingLactation,
    NextParitySemiElaboratedCriterion = WeaningFertilizingCoveringRate,
    Covering = CoveringFertilizingCoveringRate,
    /// <summary>
    /// Since these names share values with the criteria above, EnterInGestationLactationLoss,
    /// NumberStillBornPerFarrowing, WeaningHam and MaxValue all equal 1. A switch cannot list two
    /// of them as separate cases, because C# rejects duplicate case values.
    /// </summary>
    EnterOrWeanedWithMotherPlaceGap = NumberLiveBornPerFarrowing,
    EnterInGestationLactationLoss = NumberStillBornPerFarrowing,
    LactationLossOrWeanedWithMotherPlaceGap = NumberTotalWeanedByPerFarrowing,
    ToMated = TotalWeanedByWeight,
    GapToMated = LossPercentageOnTotalBorn,
    GapToWeanedWithMotherPlaceToWeened = LossPercentageOnLiveBorn,
    GainWeanedWithMotherPlaceToWeanedWithoutMotherPlace = NumberTotalWeanedByPerFarrowingWeaning,
    WeanedWithoutMotherPlaceToWeanedWithMotherPlace = NumberTotalWeanedByPerFarrowingPreviousWeaning,
    GainWeanedWithoutMotherPlaceToWeanedWithMotherPlace = NumberTotalWeanedByPerFarrowingLactation,
    GainOfToWeaned = WeaningFertilizingCoveringRate,
    MatedOrWeanedWithMotherPlaceGap = CoveringFertilizingCoveringRate,
    /// <summary>
    /// The statistic names reuse 0 to 10 as well. A 4 stored as MinValue is the same number as
    /// LossPercentageOnTotalBorn, and turning it into a name may return any of the five names for
    /// 4.
    /// </summary>
    Average = NumberLiveBornPerFarrowing,
    MaxValue = NumberStillBornPerFarrowing,
    NumberAboveTarget = NumberTotalWeanedByPerFarrowing,
    NumberUnderTarget = TotalWeanedByWeight,
    MinValue = LossPercentageOnTotalBorn,
    GapMaxMin = LossPercentageOnLiveBorn,
    NumberAboveTargetPercentage = NumberTotalWeanedByPerFarrowingWeaning,
    NumberTarget = NumberTotalWeanedByPerFarrowingPreviousWeaning,
    NumberTargetPercentage = NumberTotalWeanedByPerFarrowingLactation,
    NumberUnderTargetPercentage = WeaningFertilizingCoveringRate,
    CoveringNumberValue = CoveringFertilizingCoveringRate,
    /// <summary>
    /// Total = 11 follows the last described criterion (10). From here to the end, each member
    /// takes the next integer, so a new distinct member needs 34 or above.
    /// </summary>
    Total = 11,
    P2Replacement = 12,
    P2Culled = 13,
    BackReplacement = 14,
    BackCulled = 15,
    P3Culled = 16,
    C0 = 17,
    C1 = 18,
    C2 = 19,
    C3 = 20,
    P2Breeding = 21,
    P4Breeding = 22,
    MusclingBack = 23,
    MusclingLoins = 24,
    MusclingShoulder = 25,
    MusclingHam = 26,
    FatLoins = 27,
    SkeletalState = 28,
    ForeLegs = 29,
    HindQuarterLegs = 30,
    BehindLegs = 31,
    /// <summary>
    /// BodyConditionAverage 32 and BodyConditionAverageMaigretNote 33 close the range.
    /// </summary>
    BodyConditionAverage = 32,
    BodyConditionAverageMaigretNote = 33,
  }
}
