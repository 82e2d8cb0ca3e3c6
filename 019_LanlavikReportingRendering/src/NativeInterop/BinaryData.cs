using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Rendering.NativeInterop {
 /// <summary>
 /// Simple container for binary data, to be used with [KnownType] attribute
 /// </summary>
 [DataContract(Namespace="")]
 public class BinaryData
 {
  /// <summary>
  /// The whole array is carried as one data member in the serialized contract.
  /// </summary>
  [DataMember]
  [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
  public byte[] Data { get; set; }
 }
}
