using System;

/// <summary>
/// Version information of the assembly.
/// </summary>
internal sealed class ThisAssembly
{
    /// <summary>
    /// These three constants must hold the same value for the assembly version, file version and
    /// product version to agree.
    /// </summary>
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    private ThisAssembly() { }
}
