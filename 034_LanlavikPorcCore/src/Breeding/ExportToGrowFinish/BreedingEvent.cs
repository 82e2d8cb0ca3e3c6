using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BreedingEvent
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BreedingEvent
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BreedingEvent
  {
    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant de l'événement
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Identifiant du reproducteur
    /// </summary>
    public Guid LivestockId { get; set; }

    /// <summary>
    /// Date de l'événement
    /// </summary>
    public DateTime EventDate { get; set; }

    /// <summary>
    /// Nature de l'événement
    /// </summary>
    public string EventKind { get; set; }

    /// <summary>
    /// Particularisation de l'événement
    /// </summary>
    public string EventNature { get; set; }

    /// <summary>
    /// Numéro de parité du reproducteur
    /// </summary>
    public int EventParity { get; set; }

    /// <summary>
    /// Numéro d'événement dans la carrière du reproducteur
    /// </summary>
    public int EventNumber { get; set; }

    /// <summary>
    /// Identifiant du lot
    /// </summary>
    public Guid? BatchId { get; set; }

    /// <summary>
    /// Epaisseur de lard
    /// </summary>
    public decimal? BackfatThickness { get; set; }

    /// <summary>
    /// Code de l'état physiologique
    /// </summary>
    public string PhysiologicalStage { get; set; }

    /// <summary>
    /// Date de la dernière saillie
    /// </summary>
    public DateTime? LastCoveringDate { get; set; }

    /// <summary>
    /// Numéro de parité de la dernière saillie
    /// </summary>
    public int? LastCoveringParity { get; set; }

    /// <summary>
    /// Numéro d'événement de la dernière saillie
    /// </summary>
    public int? LastCoveringNumber { get; set; }

    /// <summary>
    /// Identifiant du lot de la dernière saillie
    /// </summary>
    public Guid? LastCoveringBatchId { get; set; }
  }
  #endregion
}
