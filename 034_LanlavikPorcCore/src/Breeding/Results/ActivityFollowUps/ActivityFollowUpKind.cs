using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps {
  /// <summary>
  /// Genre du suivi d'activité.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpKind")]
  public enum ActivityFollowUpKind {
    /// <summary>
    /// Aucune.
    /// </summary>
    None = 0,
    /// <summary>
    /// Sailllies.
    /// </summary>
    [EnumValueDescription("Coverings")]
    Coverings = 1,
    /// <summary>
    /// Mises-bas.
    /// </summary>
    [EnumValueDescription("Farrowings")]
    Farrowings = 2,
    /// <summary>
    /// Sevrages.
    /// </summary>
    [EnumValueDescription("Weanings")]
    Weanings = 3,
    /// <summary>
    /// Total sevré.
    /// </summary>
    [EnumValueDescription("TotalWeaned")]
    TotalWeaned = 4,
    /// <summary>
    /// Livestock
    /// </summary>
    [EnumValueDescription("LiveStock")]
    LiveStock = 5,
    Production = Coverings,
    Farrowing = Farrowings,
    Weaning = Weanings,
    Dynamic = LiveStock,
  }
}
