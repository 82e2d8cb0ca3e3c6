using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingOutput
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingOutput
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingOutput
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
    /// Identifiant de la raison de départ (réforme)
    /// </summary>
    public int LeavingReasonId { get; set; }

    /// <summary>
    /// Identifiant de la raison de vente
    /// </summary>
    public string SaleReasonId { get; set; }

    /// <summary>
    /// Identifiant de l'état de gestation à la réforme
    /// </summary>
    public string PregnancyStateId { get; set; }

    /// <summary>
    /// Poids de sortie
    /// </summary>
    public decimal? OutputWeight { get; set; }
  }
  #endregion
}
