/// <summary>
/// Exposes this assembly's version strings as constants; its private constructor blocks
/// instantiation.
/// </summary>
internal sealed class ThisAssembly
{
    internal const string AssemblyVersion = "2.20.2.0";
    internal const string AssemblyFileVersion = "2.20.2.0";
    internal const string AssemblyInformationalVersion = "2.20.2.0";

    private ThisAssembly()
    {
    }
}
