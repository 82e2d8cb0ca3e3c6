using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Repository Therapeutic Class entity
  /// </summary>
  [DataContract]
  public class RepositoryTherapeuticClass
  {
    /// <summary>
    /// Key
    /// </summary>
    [DataMember]
    [Key]
    public RepositoryConceptEntityKey Key { get; set; }

    /// <summary>
    /// Code
    /// </summary>
    [DataMember]
    public string Code { get; set; }
    /// <summary>
    /// Name
    /// </summary>
    [DataMember]
    public string Name { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public RepositoryTherapeuticClass()
    {
      // Key is created here so a new instance never has a null key; callers can fill its parts
      // straight away. Deserialization that skips constructors leaves this step unrun.
      Key = new RepositoryConceptEntityKey();
    }
  }

  /// <summary>
  /// Parameters for repository
  /// </summary>
  public class RepositoryTherapeuticClassParams
  {
    /// <summary>
    /// Repository ID used to filter the therapeuticClasses
    /// </summary>
    public Guid RepositoryId { get; set; }
  }
}
