using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingWeaning filled in Mobile
  /// </summary>
  public class MobileBreedingWeaning
  {
    /// <summary>
    /// Production unit Id
    /// </summary>
    public Guid ProductionUnitId { get; set; }
    /// <summary>
    /// Breeding event Id
    /// </summary>
    public Guid BreedingEventId { get; set; }

    /// <summary>
    /// Number of weaned piglets
    /// </summary>
    public int WeanedBy { get; set; }
    /// <summary>
    /// Total weight of weaned piglets
    /// </summary>
    public decimal? WeanedTotalWeight { get; set; }
    /// <summary>
    /// ID of localization where the piglets are
    /// </summary>
    public Guid? PigletsLocalizationId { get; set; }
  }
}
