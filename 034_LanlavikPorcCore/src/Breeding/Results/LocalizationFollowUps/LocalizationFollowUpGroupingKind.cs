using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps {
  /// <summary>
  /// Genre de regroupement du suivi de présence localisations.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.LocalizationFollowUps.LocalizationFollowUpGroupingKind")]
  public enum LocalizationFollowUpGroupingKind
  {
    /// <summary>
    /// Aucun.
    /// </summary>
    [EnumValueDescription("Automatic", "A")]
    None = 0,
    /// <summary>
    /// Bâtiment.
    /// </summary>
    [EnumValueDescription("Barn", "B")]
    Barn = 1,
    /// <summary>
    /// Local.
    /// </summary>
    [EnumValueDescription("Room", "C")]
    Room = 2,
    /// <summary>
    /// Parc.
    /// </summary>
    [EnumValueDescription("Pen", "D")]
    Pen = 3,
    Parquet = Barn,
    LineCage = Room,
        Monitoring = None,
        PenFarrowing = Pen,
  }
}
