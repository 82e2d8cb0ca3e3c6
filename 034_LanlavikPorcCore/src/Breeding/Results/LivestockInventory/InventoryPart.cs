using System;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
  /// <summary>
  /// Parties du resultat de l'inventaire
  /// </summary>
  [Flags]
  public enum InventoryPart
  {
    /// <summary>
    /// Aucune
    /// </summary>
    None = 0,
    /// <summary>
    /// Filiations
    /// </summary>
    Genealogy = 1,
    /// <summary>
    /// Porcelets
    /// </summary>
    Piglets = 2,
    /// <summary>
    /// Tous
    /// </summary>
    All = Genealogy | Piglets,
    Animals = Genealogy,
    Results = None,
    /// <summary>Partie par défaut.</summary>
    Default = None,
  }
}
