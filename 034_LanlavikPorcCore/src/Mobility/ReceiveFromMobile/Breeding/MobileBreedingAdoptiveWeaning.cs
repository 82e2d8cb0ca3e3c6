using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingAdoptiveWeaning filled in Mobile
  /// </summary>
  public class MobileBreedingAdoptiveWeaning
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
    /// Number of adopted piglets
    /// </summary>
    public int Adopted { get; set; }
    /// <summary>
    /// Number of born piglets removed
    /// </summary>
    public int Removed { get; set; }
    /// <summary>
    /// Number of dead piglets
    /// </summary>
    public int Dead { get; set; }
    /// <summary>
    /// Number of weaned piglets
    /// </summary>
    public int WeanedBy { get; set; }
    /// <summary>
    /// Average age of weaning (scalar time unit  in Benchmarking)
    /// </summary>
    public int? WeanedAverageAge { get; set; }
    /// <summary>
    /// Totalweight of weaned piglets
    /// </summary>
    public decimal? WeanedTotalWeight { get; set; }
    /// <summary>
    /// ID of localization where the piglets are
    /// </summary>
    public Guid? PigletsLocalizationId { get; set; }
  }
}
