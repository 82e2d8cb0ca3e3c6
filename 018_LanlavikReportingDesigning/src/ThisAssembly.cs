internal sealed class ThisAssembly
{
    /// <summary>
    /// The version of this assembly, as specified by the AssemblyVersion attribute.
    /// </summary>
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    /// <summary>
    /// The private constructor prevents instances, so the class holds constants only.
    /// </summary>
    private ThisAssembly()
    {
    }
}
