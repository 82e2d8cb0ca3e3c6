using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingCoveringBoar filled in Mobile
  /// </summary>
  public class MobileBreedingCoveringBoar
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
    /// ID of boar
    /// </summary>
    public Guid BoarId { get; set; }
    /// <summary>
    /// order of boar
    /// </summary>
    public int OrderNo { get; set; }
  }
}
