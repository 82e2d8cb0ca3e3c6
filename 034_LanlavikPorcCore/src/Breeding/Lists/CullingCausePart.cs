using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Filtre des causes de reforme
  /// </summary>
  [Flags]
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
  public enum CullingCausePart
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
    Code = Default,
    Common = Default,
    Name = Default,
    None = Default,
    RepositoryConceptLinks = Repository,
    SexUsage = IsUsed,
    // Cockpit : les noms seuls.
    OneOfTwoIfNeeded = Default,
    Details = Default,
  }
}
