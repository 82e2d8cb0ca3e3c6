using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Administration Route entity
  /// </summary>
  /// <concepttype>AdministrationRoute</concepttype>
  [DataContract]
  public class AdministrationRoute
  {
    /// <summary>
    /// Code
    /// </summary>
    [DataMember]
    [Key]
    public string Id { get; set; }
    /// <summary>
    /// Name
    /// </summary>
    [DataMember]
    public string Name { get; set; }
    /// <summary>
    /// Project-concept link
    /// </summary>
    [DataMember]
    public RepositoryProjectConceptLinks RepositoryProjectConceptLinks { get; set; }
  }
}
