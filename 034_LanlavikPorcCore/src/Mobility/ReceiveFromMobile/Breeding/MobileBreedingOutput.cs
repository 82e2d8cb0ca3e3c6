using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingOutput filled in Mobile
  /// </summary>
  public class MobileBreedingOutput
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
    /// ID of leaving reason
    /// </summary>
    public Guid CullingCauseId { get; set; }
    /// <summary>
    /// ID of ending status
    /// </summary>
    public int LeavingReasonId { get; set; }
    /// <summary>
    /// Pregnancy state
    /// </summary>
    public string PregnancyStateId { get; set; }
  }
}
