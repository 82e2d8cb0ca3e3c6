/// <summary>
/// Holds the assembly's version strings as compile-time constants, and its private constructor
/// prevents instances from being created.
/// </summary>
sealed class ThisAssembly
{
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    private ThisAssembly()
    {
    }
}
