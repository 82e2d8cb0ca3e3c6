using System;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingEventRemarkValue filled in Mobile
  /// </summary>
  public class MobileBreedingEventRemarkValue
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
    /// Remark ID
    /// </summary>
    public Guid RemarkId { get; set; }
    /// <summary>
    /// Value of list
    /// </summary>
    public Guid? RemarkListValueId { get; set; }
    /// <summary>
    /// Value of Boolean
    /// </summary>
    public bool? BoolValue { get; set; }
    /// <summary>
    /// Numeric value
    /// </summary>
    public decimal? NumericValue { get; set; }
    /// <summary>
    /// Value of alphanomeric
    /// </summary>
    public string TextValue { get; set; }
    /// <summary>
    /// Value of date
    /// </summary>
    public DateTime? DateValue { get; set; }
    /// <summary>
    /// Value of time
    /// </summary>
    public string TimeValue { get; set; }
  }
}
