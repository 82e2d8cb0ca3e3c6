using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
  /// <summary>
  /// Genre de lot pour les états corporels.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BodyConditions.BodyConditionBatchKind")]
  public enum BodyConditionBatchKind
  {
    /// <summary>
    /// Derniers lots saillis.
    /// </summary>
    [EnumValueDescription("LastCoveredBatches", "A")]
    LastCoveredBatches = 0,
    /// <summary>
    /// Derniers lots sevrés.
    /// </summary>
    [EnumValueDescription("LastWeanedBatches", "B")]
    LastWeanedBatches = 1,
    Covering = LastCoveredBatches,
    Weaning = LastWeanedBatches,
    // The group filter takes the N most recent batches of the kind (weaned or covered sows).
    WeanedSows = LastWeanedBatches,
    CoveredSows = LastCoveredBatches,
    CurrentGroup = 2,
  }
}
