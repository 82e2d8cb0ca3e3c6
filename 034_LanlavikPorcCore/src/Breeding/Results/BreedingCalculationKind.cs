using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results
{
  /// <summary>
  /// Motif du sevrage pour les calculs
  /// </summary>
  public enum BreedingCalculationKind
  {
    /// <summary>
    /// Calcul des indicateurs normés IFIP.
    /// </summary>
    [EnumValueDescription(null, "A")]
    IFIP,

    /// <summary>
    /// Calcul des indicateurs conforme à la méthode spécifique export.
    /// </summary>
    [EnumValueDescription(null, "B")]
    Export,
  }
}
