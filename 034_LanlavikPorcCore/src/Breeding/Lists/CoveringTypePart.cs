using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Filtre des types de saillie
  /// </summary>
  [Flags]
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
  public enum CoveringTypePart
  {
    /// <summary>
    /// Aucune
    /// </summary>
    Default = 0,
    /// <summary>
    /// Race utilisée
    /// </summary>
    IsUsed = 1,
    /// <summary>
    /// Referentiel
    /// </summary>
    Repository = 2,
    /// <summary>
    /// Les deux
    /// </summary>
    All = IsUsed | Repository,
    NoVirtualProperty = Default,
    None = Default,
    RepositoryLinks = Repository,
    Code = Default,
  }
}
