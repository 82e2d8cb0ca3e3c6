using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps {
  /// <summary>
  /// Type du suivi de présence localisations.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.LocalizationFollowUps.LocalizationFollowUpKind")]
  public enum LocalizationFollowUpKind {
    /// <summary>
    /// Aucun.
    /// </summary>
    None = 0,
    /// <summary>
    /// Saillies.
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
  }
}
