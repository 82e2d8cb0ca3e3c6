using System.Reflection;
using System.Resources;

/// <summary>
/// Provides access to constants defined during the build process.
/// </summary>
internal sealed class ThisAssembly {
  /// <summary>
  /// Provides access to constants defined in the Version element of the build script.
  /// </summary>
  internal const string AssemblyVersion = "10.10.0.0";

  /// <summary>
  /// Provides access to constants defined in the Version element of the build script.
  /// </summary>
  internal const string AssemblyFileVersion = "10.10.0.0";

  /// <summary>
  /// Provides access to constants defined in the Version element of the build script.
  /// </summary>
  internal const string AssemblyInformationalVersion = "10.10.0.0";

  /// <summary>
  /// The private constructor keeps this holder of build constants from being instantiated.
  /// </summary>
  private ThisAssembly () {
  }
}
