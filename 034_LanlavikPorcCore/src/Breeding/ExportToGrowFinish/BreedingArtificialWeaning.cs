using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingArtificialWeaning
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingArtificialWeaning
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingArtificialWeaning
  {
    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant du robot d'allaitement
    /// </summary>
    public Guid NursingRobotId { get; set; }

    /// <summary>
    /// Date d'adoption
    /// </summary>
    public DateTime? AdoptionDate { get; set; }

    /// <summary>
    /// Date de sevrage
    /// </summary>
    public DateTime WeaningDate { get; set; }

    /// <summary>
    /// Identifiant du lot de sevrage
    /// </summary>
    public Guid? BatchId { get; set; }

    /// <summary>
    /// Nombre d'adoptés
    /// </summary>
    public int Adopted { get; set; }

    /// <summary>
    /// Nombre de sortis
    /// </summary>
    public int  Removed { get; set; }

    /// <summary>
    /// Nombre de morts
    /// </summary>
    public int Dead { get; set; }

    /// <summary>
    /// Nombre de sevrés
    /// </summary>
    public int WeanedBy { get; set; }

    /// <summary>
    /// Age moyen des sevrés en jours
    /// </summary>
    public int WeanedAverageAge { get; set; }

    /// <summary>
    /// Poids total des sevrés
    /// </summary>
    public decimal? WeanedTotalWeight { get; set; }
  }
  #endregion
}
