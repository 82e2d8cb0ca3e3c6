using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Therapeutic Class entity
  /// </summary>
  [DataContract]
  public class TherapeuticClass
  {
    /// <summary>
    /// Code
    /// </summary>
    [DataMember]
    [Key]
    public string Id { get; set; }
    /// <summary>
    /// ShortName
    /// </summary>
    [DataMember]
    public string ShortName { get; set; }
    /// <summary>
    /// Name
    /// </summary>
    [DataMember]
    public string Name { get; set; }
    /// <summary>
    /// Boolean : Vaccine or not
    /// </summary>
    [DataMember]
    public bool IsVaccine { get; set; }
    /// <summary>
    /// Project-concept link
    /// </summary>
    [DataMember]
    public RepositoryProjectConceptLinks RepositoryProjectConceptLinks { get; set; }
  }

  /// <summary>
  /// Parameters for Therapeutic Class entity
  /// </summary>
  public class TherapeuticClassParams
  {
    /// <summary>
    /// Indicates if the vaccines must be retrieved or not
    /// </summary>
    public bool WithoutVaccine { get; set; }
  }
}
