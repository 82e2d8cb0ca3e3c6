/*
 * Holds the assembly's version strings as constants; the private constructor blocks instantiation.
 */
#pragma warning disable 1591
internal sealed class ThisAssembly {
	internal const string AssemblyVersion = "10.10.0.0";
	internal const string AssemblyFileVersion = "10.10.0.0";
	internal const string AssemblyInformationalVersion = "10.10.0.0";
	private ThisAssembly() {
	}
}
