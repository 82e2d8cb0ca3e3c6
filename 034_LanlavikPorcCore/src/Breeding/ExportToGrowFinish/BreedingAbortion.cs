using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingAbortion
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingAbortion
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingAbortion
  {

    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant de l'événement de reproduction
    /// </summary>
    public Guid BreedingEventId { get; set; }

    /// <summary>
    /// Nombre d'avortons
    /// </summary>
    public int? Runt { get; set; }
  }
  #endregion
}
