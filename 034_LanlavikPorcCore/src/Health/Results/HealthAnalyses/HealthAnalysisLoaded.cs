using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Health Analysis Loaded
  /// </summary>
  [DataContract]
  public class HealthAnalysisLoaded
  {
    /// <summary>
    /// Filter applied when we load analysis
    /// </summary>
    [DataMember]
    public FilterHealthAnalysis Filter { get; set; }

    /// <summary>
    /// Health analysis results loaded
    /// </summary>
    [DataMember]
    public HealthAnalysis HealthAnalysis { get; set; }

    /// <summary>
    /// Contructeur
    /// </summary>
    public HealthAnalysisLoaded()
    {
      // Filter and results are both created so a fresh loaded object can be read without null
      // checks; the new filter brings its all-visible defaults.
      Filter = new FilterHealthAnalysis();
      HealthAnalysis = new HealthAnalysis();
    }
  }
}
