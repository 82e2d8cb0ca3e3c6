using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingFarrowing
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingFarrowing
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingFarrowing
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
    /// Nombre de porcelets nés vifs
    /// </summary>
    public int Liveborn { get; set; }

    /// <summary>
    /// Nombre de porcelets mort-nés
    /// </summary>
    public int Stillborn { get; set; }

    /// <summary>
    /// Nombre de porcelets momifiés
    /// </summary>
    public int? Mummified { get; set; }

    /// <summary>
    /// Nombre de porcelets adoptés
    /// </summary>
    public int Adopted { get; set; }

    /// <summary>
    /// Nombre de porcelets sortis
    /// </summary>
    public int Removed { get; set; }
  }
  #endregion
}
