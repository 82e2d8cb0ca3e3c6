using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BoarProductionRange
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BoarProductionRange
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BoarProductionRange
  {
    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant du verrat
    /// </summary>
    public Guid BoarId { get; set; }

    /// <summary>
    /// Numéro de registre
    /// </summary>
    public string RegisterNo { get; set; }

    /// <summary>
    /// Date de début de production
    /// </summary>
    public DateTime ProductionStartDate { get; set; }

    /// <summary>
    /// Date de fin de production
    /// </summary>
    public DateTime? ProductionEndDate { get; set; }

    /// <summary>
    /// Identifiant de la raison de départ
    /// </summary>
    public int? LeavingReasonId { get; set; }

    /// <summary>
    /// Identifiant de la raison de vente
    /// </summary>
    public string SaleReasonId { get; set; }

    /// <summary>
    /// Poids d'entrée
    /// </summary>
    public decimal? EntryWeight { get; set; }

    /// <summary>
    /// Poids de sortie
    /// </summary>
    public decimal? OutputWeight { get; set; }

    /// <summary>
    /// Indicateur de renouvellement
    /// </summary>
    public bool IsRenewal { get; set; }

    /// <summary>
    /// Identifiant du tiers duquel provient l'animal
    /// </summary>
    public Guid? OriginThirdId { get; set; }
  }
  #endregion
}
