using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingCovering filled in Mobile
  /// </summary>
  public class MobileBreedingCovering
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
    /// ID of covering type
    /// </summary>
    public Guid? CoveringTypeId { get; set; }

    /// <summary>
    /// ID of boar BREED used for covering
    /// </summary>
    public Guid? BoarBreedId { get; set; }
  }
}
