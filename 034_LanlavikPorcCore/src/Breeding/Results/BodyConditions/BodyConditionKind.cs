using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
  /// <summary>
  /// Indicateurs des états corporels.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BodyConditions.BodyConditionKind")]
  public enum BodyConditionKind
  {
    /// <summary>
    /// Epaisseur lard dorsal.
    /// </summary>
    [EnumValueDescription("BackfatThickness", "B")]
    BackfatThickness = 0,
    /// <summary>
    /// Epaisseur muscle.
    /// </summary>
    [EnumValueDescription("MuscleThickness", "M")]
    MuscleThickness = 1,
    /// <summary>
    /// Note.
    /// </summary>
    [EnumValueDescription("Note", "N")]
    Note = 2,
    /// <summary>
    /// Poids.
    /// </summary>
    [EnumValueDescription("Weight", "W")]
    Weight = 3,
    SowWeight = Weight,
    BackfatThicknessValue = BackfatThickness,
    MuscleThicknessValue = MuscleThickness,
    WeightValue = Weight,
    NoteValue = Note,
    EnterInGestation = BackfatThickness,
    ClassificationInGestation = MuscleThickness,
    EnterInLactation = Note,
    ClassificationInLactation = Weight,
    Backfat = BackfatThickness,
    BCS = Note,
    BCV = BackfatThickness,
    Height = MuscleThickness,
    RearFat = BackfatThickness,
    ParityTotalBornAlive = MuscleThickness,
    /// <summary>
    /// Other measure
    /// </summary>
    [EnumValueDescription("Other", "O")]
    Other = 4,
    // The body condition score columns and properties are the Note ones; the remark preference form reads the four stored kinds under these spellings.
    BodyConditionScore = Note,
    Muscle = MuscleThickness,
    BackFactThichness = BackfatThickness,
    MuscleThichness = MuscleThickness,
    Weigth = Weight,
    Rating = Note,
    LLLGone = 5,
    LGone = 6,
    FatBack = 7,
    FatBreed = 8,
  }
}
