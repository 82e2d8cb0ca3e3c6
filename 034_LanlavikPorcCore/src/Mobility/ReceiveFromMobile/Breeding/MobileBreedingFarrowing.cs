using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingFarrowing filled in Mobile
  /// </summary>
  public class MobileBreedingFarrowing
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
    /// Number of piglets born alive
    /// </summary>
    public int Liveborn { get; set; }
    /// <summary>
    /// Number of piglets born dead
    /// </summary>
    public int Stillborn { get; set; }
    /// <summary>
    /// Number of empty foetus
    /// </summary>
    public int? Mummified { get; set; }
    /// <summary>
    /// Number of adopted piglets
    /// </summary>
    public int Adopted { get; set; }
    /// <summary>
    /// Number of piglets removed
    /// </summary>
    public int Removed { get; set; }
    /// <summary>
    /// Number of piglets kept
    /// </summary>
    public int? Kept { get; set; }
    /// <summary>
    /// Number of piglets dead at birth
    /// </summary>
    public int Dead { get; set; }
  }
}
