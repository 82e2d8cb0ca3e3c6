using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingAdoptiveWeaning
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingAdoptiveWeaning
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingAdoptiveWeaning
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
    /// Nombre d'adoptés
    /// </summary>
    public int Adopted { get; set; }

    /// <summary>
    /// Nombre de sortis
    /// </summary>
    public int Removed { get; set; }

    /// <summary>
    /// Nombre de sevrés
    /// </summary>
    public int WeanedBy { get; set; }

    /// <summary>
    /// Age moyen des sevrés en jours
    /// </summary>
    public int? WeanedAverageAge { get; set; }

    /// <summary>
    /// Poids total des sevrés
    /// </summary>
    public decimal? WeanedTotalWeight { get; set; }

    /// <summary>
    /// Identifiant du local de placement des sevrés
    /// </summary>
    public Guid? PigletsLocalizationId { get; set; }
  }
  #endregion
}
