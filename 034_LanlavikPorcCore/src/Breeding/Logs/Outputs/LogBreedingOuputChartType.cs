using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs {
  /// <summary>
  /// Graphiques des sorties.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Logs.Outputs.LogBreedingOuputChartType")]
  public enum LogBreedingOuputChartType : int {
    /// <summary>
    /// cause de reforme
    /// </summary>
    [EnumValueDescription("CullingCauseGraph", "1")]
    CullingCauseGraph = 0,
    /// <summary>
    /// Famille de cause de reforme.
    /// </summary>
    [EnumValueDescription("CullingCauseFamilyGraph", "2")]
    CullingCauseFamilyGraph = 1,
    /// <summary>
    /// Motifs sorties.
    /// </summary>
    [EnumValueDescription("LeavingReasonGraph", "3")]
    LeavingReasonGraph = 2,
    CullingCause = CullingCauseGraph,
    CullingCauseFamily = CullingCauseFamilyGraph,
    LeavingReason = LeavingReasonGraph,
  }
}
