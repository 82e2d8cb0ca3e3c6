using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
  /// <summary>
  /// Evenements des états corporels.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BodyConditions.BodyConditionEvent")]
  public enum BodyConditionEvent
  {
    /// <summary>
    /// Entrée.
    /// </summary>
    [EnumValueDescription("Entry", "C")]
    Entry = 0,
    /// <summary>
    /// Saillie
    /// </summary>
    [EnumValueDescription("Covering", "S")]
    Covering = 1,
    /// <summary>
    /// Gestation précoce
    /// </summary>
    [EnumValueDescription("EarlyPregnancy", "E")]
    EarlyPregnancy = 2,
    /// <summary>
    /// Gestation
    /// </summary>
    [EnumValueDescription("Pregnancy", "F")]
    Pregnancy = 3,
    /// <summary>
    /// Mise-bas.
    /// </summary>
    [EnumValueDescription("Farrowing", "K")]
    Farrowing = 4,
    /// <summary>
    /// Sevrage.
    /// </summary>
    [EnumValueDescription("Weaning", "M")]
    Weaning = 5,
    SowAge = Entry,
    Parity = Covering,
    ProductionCode3 = EarlyPregnancy,
    NbDaysSinceFarrowing = Pregnancy,
    LitterSize = Farrowing,
    NbDaysSinceWeaning = Weaning,
    ConfirmedMating = EarlyPregnancy,
    ReactingState = EarlyPregnancy,
    Diagnosis = EarlyPregnancy,
    Mated = EarlyPregnancy,
    Slaughter = Entry,
    Lactation = Pregnancy,
    Litter = Farrowing,
    EnterInGestation = Farrowing,
    WeanedWithMotherPlace = Weaning,
    ElaboratedFarrowing = Weaning,
    StartAnimalFarrowing = Entry,
    StartSowFarrowing = Farrowing,
    Conception = Covering,
    Sale = Weaning,
    Deletion = EarlyPregnancy,
    ExpectedFarrowingDate = Pregnancy,
    /// <summary>
    /// Remarque sans événement de naissance (critère sans événement).
    /// </summary>
    NoBirthEvent = 6,
    /// <summary>
    /// Remarque à l'événement de naissance (critère sans événement).
    /// </summary>
    BirthEvent = 7,
    // The evolution chart's six series: the six stored events, in their order (its lists are named Entry, Covering, EarlyPregnancy, Pregnancy, Farrowing, Weaning).
    AtEntry = Entry,
    AtCoveringStart = Covering,
    AtEarlyPregnancyCheck = EarlyPregnancy,
    AtPregnancy = Pregnancy,
    AtFarrowing = Farrowing,
    AtWeanig = Weaning,
    // The stage that the caller's value, header and right properties name (…EntryValue, …CoveringValue, …PregnancyValue "fin gestation", …WeaningHeader).
    Start = Entry,
    InterventionStart = Entry,
    Service = Covering,
    Pregnant = Pregnancy,
    AfterWeaning = Weaning,
    Prediction = 8,
    Picture = 9,
    GestationDiagnostic = 10,
    OestrusDiagnostic = 11,
    Birth = 12,
    Wean = 13,
    Insemination = 14,
    Depart = 15,
    Death = 16,
  }
}
