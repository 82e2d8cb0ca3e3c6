using System.Reflection;
using System.Resources;

#if NET_40
#endif // NET_40

/// <summary>
/// This class contains version information about the assembly that is being built.
/// </summary>
internal sealed class ThisAssembly
{
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    #region Private Constructors
    private ThisAssembly()
    {
        // do nothing.
    }
    #endregion
}
