using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
  /// <summary>
  /// Type de préférence.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Preferences.PreferenceLimitKind")]
  public enum PreferenceLimitKind
  {
    /// <summary>
    /// Aucune            
    /// </summary>
    None = 0,
    /// <summary>
    /// Intervalles            
    /// </summary>
    [EnumValueDescription("Intervals")]
    Intervals = 1,
    /// <summary>
    /// Nombres
    /// </summary>
    [EnumValueDescription("Numbers")]
    Numbers = 2,
    /// <summary>
    /// Ages            
    /// </summary>
    [EnumValueDescription("Ages")]
    Ages = 3,
    /// <summary>
    /// Poids            
    /// </summary>
    [EnumValueDescription("Weights")]
    Weights = 4,     
  }
}
