using System;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings {
  /// <summary>
  /// Parties d'initialisation de truie.
  /// </summary>
  [Flags]
  public enum FarrowingSowPart {
    /// <summary>
    /// Aucune
    /// </summary>
    None = 0,
    /// <summary>
    /// Evènement
    /// </summary>
    Events = 1,
    /// <summary>
    /// Groupe de truie
    /// </summary>
    SowsGroup = 2,
    /// <summary>
    /// Présence plages
    /// </summary>
    RangePresence = 4,
    /// <summary>
    /// Toutes
    /// </summary>
    All = Events | SowsGroup | RangePresence,
    Covering = Events,
    Parity = Events,
    Presence = RangePresence,
  }
}
