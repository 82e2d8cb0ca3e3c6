using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Health Reason Family Analysis
  /// </summary>
  [DataContract]
  public class HealthReasonFamilyAnalysis
  {
    /// <summary>
    /// Production Unit ID
    /// </summary>
    [DataMember]
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Health Reason Family Id
    /// </summary>
    [DataMember]
    public string HealthReasonFamilyId { get; set; }
    /// <summary>
    /// Treatment Start Date
    /// </summary>
    [DataMember]
    public DateTime TreatmentStartDate { get; set; }
    /// <summary>
    /// Number of Treatment
    /// </summary>
    [DataMember]
    public int TreatmentNumber { get; set; }

    /// <summary>
    /// Number of Breeder's Treatment
    /// </summary>
    [DataMember]
    public int TreatmentBreederNumber { get; set; }
    /// <summary>
    /// Number of Piglet's Treatment 
    /// </summary>
    [DataMember]
    public int TreatmentPigletNumber { get; set; }
  }
}
