using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Logs.Weanings;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
  /// <summary>
  /// Détermine le résultat de la présence d'un reproducteur.
  /// </summary>
  public enum BreederPresentResult{
    /// <summary>
    /// Aucun
    /// </summary>
    None = 0,
    /// <summary>
    /// Présent dans la ferme
    /// </summary>
    FarmPresent,
    /// <summary>
    /// Présent comme verrat né par IA
    /// </summary>
    BoarAIPresent,  
    Absent = None,
    AlreadyPresent = FarmPresent,
    AlreadyPresentAsBoarAI = BoarAIPresent,
    BoarAI = 3,
    BreederAI = 4,
  }
}
