/*
 * Carries the data loaded for a breeder health worksheet: projected health treatments in a list
 * and the breeders concerned in a Guid-keyed dictionary. The constructor makes both collections
 * empty, so consumers can enumerate them at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Projections;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
  /// <summary>
  /// WorkSheet Breeder Health Treatment Loaded
  /// </summary>
  [DataContract]
  public class WorkSheetBreederHealthTreatmentLoaded
  {
    /// <summary>
    /// Health Treatments concerns(Piglets or sow)
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public List<ProjectionHealthTreatment> HealthTreatments { get; set; }
    /// <summary>
    /// Breeders concerned
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public Dictionary<Guid, HealthTreatmentBreeder> Breeders { get; set; }

    /// <summary>
    /// Constructeur
    /// </summary>
    public WorkSheetBreederHealthTreatmentLoaded()
    {
      // Add with a Guid already present throws, while the indexer overwrites that breeder's entry.
      Breeders = new Dictionary<Guid, HealthTreatmentBreeder>();
      HealthTreatments = new List<ProjectionHealthTreatment>();
    }

  }
}
