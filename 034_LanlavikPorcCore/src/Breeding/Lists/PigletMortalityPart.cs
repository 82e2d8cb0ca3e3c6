using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Lists {
  /// <summary>
  /// Filtre des Mortalité Porcelets
  /// </summary>
  [Flags]
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
  public enum PigletMortalityPart {
    /// <summary>
    /// Aucune
    /// </summary>
    Default = 0,
    /// <summary>
    /// Referentiel
    /// </summary>
    Repository = 1,
    /// <summary>
    /// Tous
    /// </summary>
    All = Repository,
    Base = Default,
    Farrowing = Default,
    Identification = Default,
    None = Default,
    RepositoryConceptLinks = Repository,
      Marker = Default,
  }
}
