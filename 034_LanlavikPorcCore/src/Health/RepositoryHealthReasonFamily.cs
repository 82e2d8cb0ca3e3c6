using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Repository Health group of Reasons for treatment entity
  /// </summary>
  [DataContract]
  public class RepositoryHealthReasonFamily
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
    public RepositoryHealthReasonFamily()
    {
      // Key is created here so a new instance never has a null key; code reading Key right after
      // construction can set its parts without a null check. A serializer that bypasses the
      // constructor does not run this line.
      Key = new RepositoryConceptEntityKey();
    }
  }

  /// <summary>
  /// Parameters for repository
  /// </summary>
  public class RepositoryHealthReasonFamilyParams
  {
    /// <summary>
    /// Repository ID used to filter the healthReasonFamilies
    /// </summary>
    public Guid RepositoryId { get; set; }
  }
}
