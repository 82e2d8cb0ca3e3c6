using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Breeder Health Treatment Analysis
  /// </summary>
  [DataContract]
  public class BreederHealthTreatmentAnalysis
  {
    /// <summary>
    /// Production Unit ID
    /// </summary>
    [DataMember]
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Breeder Id
    /// </summary>
    [DataMember]
    public Guid BreederId { get; set; }

    /// <summary>
    /// Date of treatment
    /// </summary>
    [DataMember]
    public DateTime TreatmentDate { get; set; }

    /// <summary>
    /// Kind of treatment
    /// </summary>
    [DataMember]
    public TreatmentKind TreatmentKind { get; set; }

    /// <summary>
    /// Therapeutic class id
    /// </summary>
    [DataMember]
    public string TherapeuticClassId { get; set; }

    /// <summary>
    /// Health reason family id
    /// </summary>
    [DataMember]
    public string HealthReasonFamilyId { get; set; }

    /// <summary>
    /// Health reason id
    /// </summary>
    [DataMember]
    public Guid HealthReasonId { get; set; }
  }
}
