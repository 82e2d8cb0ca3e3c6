using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingCovering
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingCovering
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingCovering
  {
    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant de l'événement de reproduction
    /// </summary>
    public Guid BreedingEventId { get; set; }
  }
  #endregion
}
