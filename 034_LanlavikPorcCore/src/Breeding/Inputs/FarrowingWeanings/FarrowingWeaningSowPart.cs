using System;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings {

  /// <summary>
  /// Parties d'initialisation du truie de séquence mise-bas-sevrage.
  /// </summary>
  [Flags]
  public enum FarrowingWeaningSowPart {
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
    Header = None,
    Presences = RangePresence,
    SowsGroups = SowsGroup,
  }
}
