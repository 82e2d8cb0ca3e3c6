/// <summary>
/// Holds the assembly version strings as constants; its private constructor prevents instantiation.
/// </summary>
internal sealed class ThisAssembly
{
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    private ThisAssembly()
    {
    }
}
