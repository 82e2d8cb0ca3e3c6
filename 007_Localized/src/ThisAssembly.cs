/// <summary>
/// Supplies the assembly, file and informational version strings as constants; the private
/// constructor blocks creating instances.
/// </summary>
internal sealed class ThisAssembly {
    internal const string AssemblyVersion = "9.8.12.0";

    internal const string AssemblyFileVersion = "9.8.12.0";

    internal const string AssemblyInformationalVersion = "9.8.12.0";
    
    private ThisAssembly() {
    }
}
