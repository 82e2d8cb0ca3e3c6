using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingAbortion filled in Mobile
  /// </summary>
  public class MobileBreedingAbortion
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
    /// Runt quantity
    /// </summary>
    public int? Runt { get; set; }
  }
}
