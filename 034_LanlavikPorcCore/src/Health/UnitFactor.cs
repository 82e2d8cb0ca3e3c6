using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Health Unit->Factor entity
  /// </summary>
  [DataContract]
  public class UnitFactor
  {
    /// <summary>
    /// Code
    /// </summary>
    [DataMember]
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// Health Unit Name
    /// </summary>
    [DataMember]
    public string Name { get; set; }
    /// <summary>
    /// Corresponding Health Factor
    /// </summary>
    [DataMember]
    public int? Factor { get; set; }
  }
}
