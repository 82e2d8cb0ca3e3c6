using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
  /// <summary>
  /// Type de sevrage d'une truie.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Logs.Weanings.BreedingWeaningKind")]
  public enum BreedingWeaningKind
  {
    /// <summary>
    /// Normal
    /// </summary>
    [EnumValueDescription("Normal")]
    Normal = 0,
    /// <summary>
    /// Adoptif
    /// </summary>
    [EnumValueDescription("Adoptive")]
    Adoptive = 1,
    /// <summary>
    /// Partiel
    /// </summary>
    [EnumValueDescription("Partial")]
    Partial = 2,
    /// <summary>
    /// Artificiel
    /// </summary>
    [EnumValueDescription("Artificial")]
    Artificial = 3,
    Deleted = Partial,
    Natural = Normal,
    MixedAdoption = Adoptive,
    Standard = Normal,
    Total = Normal,
    CompleteWeaning = Normal,
  }
}
