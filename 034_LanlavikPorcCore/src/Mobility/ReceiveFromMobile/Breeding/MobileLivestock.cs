using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileLivestock filled in Mobile
  /// </summary>
  public class MobileLivestock
  {
    /// <summary>
    /// Production unit ID
    /// </summary>
    public Guid ProductionUnitId { get; set; }
    /// <summary>
    /// ID of breeder
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// Flag indicate that the breeder is reformed in this event
    /// </summary>
    public bool SowToReform { get; set; }
    /// <summary>
    /// ID of breeder's localization (address of breeder)
    /// </summary>
    public Guid? BreederLocalizationId { get; set; }
    /// <summary>
    /// Ear tag number of breeder
    /// </summary>
    public string EarTagNo { get; set; }
    /// <summary>
    /// Number of nipples
    /// </summary>
    public int? TeatsNumber { get; set; }
    /// <summary>
    /// Flag indicate that the breeder localization was changed
    /// </summary>
    public bool BreederLocalizationUpdate { get; set; }
    /// <summary>
    /// Flag indicate that the breeder ear tag no was changed
    /// </summary>
    public bool BreederEarTagNoUpdate { get; set; }
    /// <summary>
    /// Flag indicate that the breeder nipples was changed
    /// </summary>
    public bool BreederTeatsUpdate { get; set; }
  }
}
