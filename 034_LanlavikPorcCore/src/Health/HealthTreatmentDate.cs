using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Health Treatment Date entity
  /// </summary>
  [DataContract]
  public class HealthTreatmentDate
  {
    /// <summary>
    /// ProductionUnit Id 
    /// </summary>
    [DataMember]
    public Guid ProductionUnitId { get; set; }
    /// <summary>
    /// First treatment date
    /// </summary>
    [DataMember]
    public DateTime? FirstTreatmentDate { get; set; }
    /// <summary>
    /// Last treatment date
    /// </summary>
    [DataMember]
    public DateTime? LastTreatmentDate { get; set; }
    /// <summary>
    /// End last treatment date
    /// </summary>
    [DataMember]
    public DateTime? EndLastTreatmentDate { get; set; }
    /// <summary>
    /// Slaughter minimum date
    /// </summary>
    [DataMember]
    public DateTime? SlaughterDateMin { get; set; }
    /// <summary>
    /// Chine slaughter minimum date
    /// </summary>
    [DataMember]
    public DateTime? ChineSlaughterDateMin { get; set; }
  }
}
