using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingEventPigletMortalityValue filled in Mobile
  /// </summary>
  public class MobileBreedingEventPigletMortalityValue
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
    /// PigletMortality Id
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// Number of dead pigets
    /// </summary>
    public int? Number { get; set; }
    /// <summary>
    /// Date of death
    /// </summary>
    public DateTime? Date { get; set; }
    /// <summary>
    /// Weight of dead piglets
    /// </summary>
    public decimal? Weight { get; set; }
    /// <summary>
    /// Cause of death  
    /// </summary>
    public Guid? PigletMortalityId { get; set; }
  }
}
