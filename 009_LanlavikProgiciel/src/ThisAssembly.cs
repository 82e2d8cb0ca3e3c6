/*
 * Holds the assembly version strings as compile-time constants; the private constructor stops the
 * class being instantiated.
 */
using System.Reflection;

internal sealed class ThisAssembly
{
    #region Variables

    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    #endregion

    private ThisAssembly()
    {
    }
}
