/*
 * Bundles one boar with its production period so both can be filled and passed along as a single
 * object. The constructor creates both parts, so neither starts as null, but it does not link
 * them: Boar.Id and ProductionRange.BoarId, and each ProductionUnitId, must be set by the caller
 * to match.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region BoarFull
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe BoarFull
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class BoarFull
  {
    #region Constructeur

    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public BoarFull()
    {
      // Created here so callers can assign boar fields at once without a null check.
      this.Boar = new Boar();
      // Starts with default values, for example an empty BoarId and a minimum ProductionStartDate,
      // until the caller fills it in.
      this.ProductionRange = new BoarProductionRange();
    }
    #endregion

    #region Accesseurs
    /// <summary>
    /// Verrat
    /// </summary>
    public Boar Boar { get; set; }

    /// <summary>
    /// Période de production
    /// </summary>
    public BoarProductionRange ProductionRange { get; set; }
    #endregion
  }
  #endregion
}
