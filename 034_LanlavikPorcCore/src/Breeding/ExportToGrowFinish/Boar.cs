using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region Boar
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe Boar
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class Boar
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
    /// Numéro PO
    /// </summary>
    public string AdditionalNo { get; set; }

    /// <summary>
    /// Date de naissance
    /// </summary>
    public DateTime? BirthDate { get; set; }

    /// <summary>
    /// Identifiant du tiers où l'animal est né
    /// </summary>
    public Guid? BirthThirdId { get; set; }
  }
  #endregion
}
