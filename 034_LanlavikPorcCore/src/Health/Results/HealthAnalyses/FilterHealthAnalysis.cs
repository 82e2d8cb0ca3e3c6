using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
  /// <summary>
  /// Filter of Health Analysis entity
  /// </summary>
  [DataContract]
  public class FilterHealthAnalysis : IProductionUnit
  {
    /// <summary>
    /// Indicate the user selected Production unit
    /// </summary>
    [DataMember]
    public Guid ProductionUnitId { get; set; }
    /// <summary>
    /// Starting date for period filter
    /// </summary>
    [DataMember]
    public DateTime? DateFrom { get; set; }
    /// <summary>
    /// Ending date for period filter
    /// </summary>
    [DataMember]
    public DateTime? DateTo { get; set; }

    /// <summary>
    /// Display Vaccine Analysis Results
    /// </summary>
    [DataMember]
    public bool IsVaccineVisible { get; set; }

    /// <summary>
    /// Display Preventive Analysis Results
    /// </summary>
    [DataMember]
    public bool IsPreventiveVisible { get; set; }

    /// <summary>
    /// Display Curative Analysis Results
    /// </summary>
    [DataMember]
    public bool IsCurativeVisible { get; set; }
    /// <summary>
    /// Constructeur
    /// </summary>
    public FilterHealthAnalysis()
    {
      // All three result kinds start visible, so a default filter shows vaccine, preventive and
      // curative analyses together. A caller hiding one kind must clear its flag explicitly;
      // leaving every flag false presumably yields no visible results.
      IsVaccineVisible = true;
      IsPreventiveVisible = true;
      IsCurativeVisible = true;
    }
  }
}
