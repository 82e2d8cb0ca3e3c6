using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Unit of a Health Input entity
  /// </summary>
  /// <concepttype>HealthUnit</concepttype>
  [DataContract]
  public class HealthUnit
  {
    /// <summary>
    /// Code
    /// </summary>
    [DataMember]
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// Name
    /// </summary>
    [DataMember]
    public string Name { get; set; }
    /// <summary>
    /// Unit factor(unit 1, unit2, UI, ...)
    /// </summary>
    [DataMember]
    public HealthInputKind InputUnitFactor { get; set; }
  }
}
