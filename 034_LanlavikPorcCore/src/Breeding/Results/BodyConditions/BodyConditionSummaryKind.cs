using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions {
  /// <summary>
  /// Énumération des types de tableau de synthèse.
  /// </summary>
  [Serializable()]
  [EnumDescription("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm")]
  public enum BodyConditionSummaryKind
  {
    /// <summary>
    /// Header répartition par classes.
    /// </summary>
    [EnumValueDescription("ClassDistributionHeader")]
    ClassDistributionHeader = 0,
    /// <summary>
    /// Header évolution des états corporels du troupeau.
    /// </summary>
    [EnumValueDescription("ClassEvolutionHeader")]
    ClassEvolutionHeader = 1,
    Event = 2,
    Criterion = 3,
  }
}
