using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps {
  /// <summary>
  /// Fiches détaillées.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpSheet")]
  public enum ActivityFollowUpSheet {
    /// <summary>
    /// Aucune.
    /// </summary>
    [EnumValueDescription("None", "")]
    None = 0,
    /// <summary>
    /// Fiche de saisie de suivi des saillies.
    /// </summary>
    [EnumValueDescription("LogBreedingCovering", "C")]
    LogBreedingCovering = 1,
    /// <summary>
    /// Fiche de saisie de suivi des mises bas.
    /// </summary>
    [EnumValueDescription("LogBreedingFarrowing", "F")]
    LogBreedingFarrowing = 2,
    /// <summary>
    /// Fiche de saisie de suivi des sevrages.
    /// </summary>
    [EnumValueDescription("LogBreedingWeaning", "W")]
    LogBreedingWeaning = 3,
    /// <summary>
    /// Fiche de saisie de suivi des entrées d'animaux sans origine.
    /// </summary>
    [EnumValueDescription("LogBreedingEntry", "E")]
    LogBreedingEntry = 4,
    /// <summary>
    /// Fiche de saisie de suivi des sorties simples.
    /// </summary>
    [EnumValueDescription("LogBreedingOutput", "O")]
    LogBreedingOutput = 5,
    /// <summary>
    /// Fiche de saisie de suivi des morts.
    /// </summary>
    [EnumValueDescription("LogBreedingDead", "D")]
    LogBreedingDead = 6,
    /// <summary>
    /// Fiche de saisie de suivi inventaire cheptel
    /// </summary>
    [EnumValueDescription("LiveStockInventory", "L")]
    LiveStockInventory = 7,
    Production = LogBreedingCovering,
    Farrowing = LogBreedingFarrowing,
    Weaning = LogBreedingWeaning,
    Entry = LogBreedingEntry,
    Output = LogBreedingOutput,
    OutputDead = LogBreedingDead,
    Dynamic = LiveStockInventory,
    Covering = LogBreedingCovering,
  }
}
