/*
 * Serializable enum of batch management modes. Only None and the three schedule modes (weaned 1,
 * covering 2, farrowing 3) carry a description attribute. Every later member either aliases one of
 * those four or takes its own number. The distinct values are declared out of order but cover 0 to
 * 28 with no gap. Because so many names alias 0, a test such as mode == Manual is true for any
 * stored None.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
  /// <summary>
  /// Mode de gestion des lots.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Preferences.BatchesManagementMode")]  
  public enum BatchesManagementMode
  {
    /// <summary>
    /// Aucune
    /// </summary>
    [EnumValueDescription("None", 0)]
    None = 0,

    /// <summary>
    /// Planning des lots sevrés.
    /// </summary>
    [EnumValueDescription("WeanedBatchSchedule", 1)]
    WeanedBatchSchedule = 1,

    /// <summary>
    /// Planning des lots de saillie.
    /// </summary>
    [EnumValueDescription("CoveringBatchSchedule", 2)]
    CoveringBatchSchedule = 2,

    /// <summary>
    /// Planning des lots de mis-bas.
    /// </summary>
    [EnumValueDescription("FarrowingBatchSchedule", 3)]
    FarrowingBatchSchedule = 3,
    /// <summary>
    /// This block mixes aliases of None (0), WeanedBatchSchedule (1), CoveringBatchSchedule (2) and
    /// FarrowingBatchSchedule (3); only the literal numbers in it add new values.
    /// </summary>
    Anouilage = WeanedBatchSchedule,
    BatchesDisabled = None,
    /// <summary>
    /// Lengthwise 22, Single 23, Automatic 24, Standard 25, Batch 26, Group 27 and Simplified 28
    /// continue after Banks 21. A new distinct member must therefore take 29 or above, or it
    /// silently becomes an alias of an existing value.
    /// </summary>
    Lengthwise = 22,
    Manual = None,
    NoBatch = None,
    NoManaged = None,
    ReferenceAnouilage = CoveringBatchSchedule,
    ReferenceMiseBas = FarrowingBatchSchedule,
    SelectedBatch = None,
    Standard = 25,
    WithoutBatch = None,
    WeaningDate = WeanedBatchSchedule,
    CoveringDate = CoveringBatchSchedule,
    FarrowingDate = FarrowingBatchSchedule,
    Undefined = None,
    NoBatchesManagement = None,
    NoBatchManagement = None,
    Never = None,
    NotBatch = None,
    Free = WeanedBatchSchedule,
    Segmented = FarrowingBatchSchedule,
    Scheduled = CoveringBatchSchedule,
    Unlinked = None,
    BMR = WeanedBatchSchedule,
    Batches = FarrowingBatchSchedule,
    CoveringBatches = CoveringBatchSchedule,
    NoMode = None,
    FemaleMinusWeaning = WeanedBatchSchedule,
    /// <summary>Sans gestion des bandes.</summary>
    WithoutManagement = None,
    /// <summary>Bande unique.</summary>
    Single = 23,
    Automatic = 24,
    BatchScheduledAtCovering = CoveringBatchSchedule,
    BatchScheduledAtFarrowing = FarrowingBatchSchedule,
    BatchScheduledAtWeaning = WeanedBatchSchedule,
    ByCovering = CoveringBatchSchedule,
    ByFarrowing = FarrowingBatchSchedule,
    ByWeaning = WeanedBatchSchedule,
    ByWeek = None,
    CoveringFarrowing = CoveringBatchSchedule,
    CoveringFarrowingSowFarrowing = FarrowingBatchSchedule,
    Deactivated = None,
    EndOfCovering = CoveringBatchSchedule,
    EndOfFarrowing = FarrowingBatchSchedule,
    EndOfWeaning = WeanedBatchSchedule,
    FullWeek = None,
    Global = None,
    NoBatchesManaged = None,
    NoManagement = None,
    Nothing = None,
    NumberBorn = None,
    SowFarrowing = WeanedBatchSchedule,
    Undetermined = None,
    Weaning = WeanedBatchSchedule,
    WeaningBatchSchedule = WeanedBatchSchedule,
    Week = None,
    Unknown = None,
    Batch = 26,
    Cover = CoveringBatchSchedule,
    Disabled = None,
    Domain = None,
    Familial = None,
    Farrowing = FarrowingBatchSchedule,
    Group = 27,
    Invisible = None,
    NotUsed = None,
    Unused = None,
    Simplified = 28,
    Unmanaged = None,
    NotSupported = None,
    /// <summary>Gestion des bandes à l'animal.</summary>
    BatchManagementByAnimal = 4,
    /// <summary>Saisie du stade physiologique interdite.</summary>
    InputPhysioStatusNotAllowed = 5,
    /// <summary>
    /// Am through Without take 6 to 17 consecutively, continuing from InputPhysioStatusNotAllowed
    /// (5); none of them has a description attribute.
    /// </summary>
    Am = 6,
    By = 7,
    Eu = 8,
    Forbidden = 9,
    GlobalBatches = 10,
    IndividualBatches = 11,
    ManagementDisabled = 12,
    OneForFarrowingAndSeveral = 13,
    OneForWeaningAndSeveral = 14,
    OneOnly = 15,
    PerProductionUnit = 16,
    Without = 17,
    /// <summary>Affichage.</summary>
    Display = 18,
    // The batches follow-up's date header: a batch dated by its covering, farrowing or weaning.
    ManagedByAI = CoveringBatchSchedule,
    /// <summary>
    /// CompleteBatchManagement equals FarrowingBatchSchedule (3) and adds no value, so stored data
    /// cannot tell the two apart.
    /// </summary>
    CompleteBatchManagement = FarrowingBatchSchedule,
    OnlyOneWeaningStep = WeanedBatchSchedule,
    /// <summary>Batches by period (the batch results' start and end dates).</summary>
    Period = 19,
    /// <summary>
    /// ManagedByPerformanceTrakers 20 and Banks 21, after Period 19, fill the numbers up to
    /// Lengthwise 22.
    /// </summary>
    ManagedByPerformanceTrakers = 20,
    Banks = 21,
  }
}
