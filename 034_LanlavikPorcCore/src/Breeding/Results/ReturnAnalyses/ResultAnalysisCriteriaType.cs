using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
  /// <summary>
  /// Type de l'analyse de retour.
  /// </summary>
  [Serializable()]
  [EnumDescription("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm")]
  public enum ResultAnalysisCriteriaType
  {
    /// <summary>
    /// Header entre saillies.
    /// </summary>
    [EnumValueDescription("CoveringOnCoveringInterval", "0")]
    CoveringOnCoveringInterval = 0,
    /// <summary>
    /// Header entre sevrage et 1ère saillie.
    /// </summary>
    [EnumValueDescription("WeaningFirstCoveringInterval", "1")]
    WeaningFirstCoveringInterval = 1,
    Parity = CoveringOnCoveringInterval,
    FarrowingOrderKind = WeaningFirstCoveringInterval,
  }
}
