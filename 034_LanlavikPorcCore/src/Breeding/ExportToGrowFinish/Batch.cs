using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region Batch
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe Batch
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class Batch
  {
    /// <summary>
    /// Unité de production
    /// </summary>
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Identifiant
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Clé du lot
    /// </summary>
    public string BatchKey { get; set; }
  }
  #endregion
}
