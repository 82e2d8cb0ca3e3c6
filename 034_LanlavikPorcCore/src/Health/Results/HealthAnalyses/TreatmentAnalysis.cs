using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Treatment Analysis
  /// </summary>
  [DataContract]
  public class TreatmentAnalysis
  {
    /// <summary>
    /// Treatment Month
    /// </summary>
    [DataMember]
    public string TreatmentMonth { get; set; }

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
