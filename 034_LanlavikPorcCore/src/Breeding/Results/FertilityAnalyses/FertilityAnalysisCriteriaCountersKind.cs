using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses {
  /// <summary>
  /// Type des compteurs de critères
  /// </summary>
  public enum FertilityAnalysisCriteriaCountersKind {
    /// <summary>
    /// Détail
    /// </summary>
    [EnumValueDescription(null, "D")]
    Detail = 0,
    /// <summary>
    /// Synthèse
    /// </summary>
    [EnumValueDescription(null, "S")]
    Synthesis = 1,
    Global = Detail,
    Reel = Detail,
    Synthese = Synthesis,
  }
}
