/*
 * Holds the results of one health analysis as a serializable data contract. Per-row results for
 * treatment kinds, therapeutic classes and health reason families sit in flat lists. Health reason
 * results are grouped under a string key and treatment results under a TreatmentAnalysisKey.
 * HealthAnalysisLoaded builds one through this constructor by default. The setters stay public, so
 * callers can still replace a collection, including with null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Results of Health Analysis
  /// </summary>
  [DataContract]
  public class HealthAnalysis
  {
    /// <summary>
    /// Analysis for treatment kind
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
    public List<TreatmentKindAnalysis> TreatmentKindAnalyses { get; set; }
    /// <summary>
    /// Analysis for therapeutic class
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
    public List<TherapeuticClassAnalysis> TherapeuticClassAnalyses { get; set; }
    /// <summary>
    /// Analysis for health reason family
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
    public List<HealthReasonFamilyAnalysis> HealthReasonFamilyAnalyses { get; set; }
    /// <summary>
    /// Analysis for health reasons
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
    public Dictionary<string, List<HealthReasonAnalysis>> HealthReasonAnalyses { get; set; }
    /// <summary>
    /// Analyses for treatment
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
    public Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>> TreatmentAnalyses { get; set; }

    /// <summary>
    /// Contructeur
    /// </summary>
    public HealthAnalysis()
    {
      // Every collection starts empty rather than null, so a new instance can be enumerated or
      // filled without null checks.
      TreatmentKindAnalyses = new List<TreatmentKindAnalysis>();
      TherapeuticClassAnalyses = new List<TherapeuticClassAnalysis>();
      HealthReasonFamilyAnalyses = new List<HealthReasonFamilyAnalysis>();
      // No comparer is passed, so string keys match ordinally and case-sensitively: "A" and "a"
      // give two separate groups.
      HealthReasonAnalyses = new Dictionary<string, List<HealthReasonAnalysis>>();
      // With no comparer given, lookups use TreatmentAnalysisKey's own Equals and GetHashCode.
      TreatmentAnalyses = new Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>>();
    }
  }
}
