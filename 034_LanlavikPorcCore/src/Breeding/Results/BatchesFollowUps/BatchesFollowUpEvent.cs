using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps {
  /// <summary>
  /// Evenement lié aux lots.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BatchesFollowUps.BatchesFollowUpEvent")]
  public enum BatchesFollowUpEvent {
    /// <summary>
    /// Evenement : Derniers lots saillis.
    /// </summary>
    [EnumValueDescription("LastCoveredBatches", "A")]
    LastCoveredBatches = 0,
    /// <summary>
    /// Evenement : Derniers lots sevrés.
    /// </summary>
    [EnumValueDescription("LastWeanedBatches", "B")]
    LastWeanedBatches = 1,
    Coverings = LastCoveredBatches,
    Weanings = LastWeanedBatches,
    Covering = LastCoveredBatches,
  }
}
