using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Lists {
  /// <summary>
  /// Utilisation de la mortalité porcelet ou adoption.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Lookup")]
  public enum PigletMortalityUtilization : int {
    /// <summary>
    /// Toutes
    /// </summary>
    [EnumValueDescription("PigletMortalityAll")]
    All = 0,
    /// <summary>
    /// Utilisée
    /// </summary>
    [EnumValueDescription("PigletMortalityUsed", "U")]
    Used = 1,
    /// <summary>
    /// Non utilisée
    /// </summary>
    [EnumValueDescription("PigletMortalityNotUsed", "N")]
    NotUsed = 2,
  }
}
