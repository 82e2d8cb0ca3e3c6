/*
 * Sets the assembly's version, title, culture and COM visibility attributes; the three version
 * attributes all resolve to one constant on a small internal class.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion(ThisAssembly.AssemblyVersion)]
[assembly: AssemblyInformationalVersion(ThisAssembly.AssemblyInformationalVersion)]
[assembly: AssemblyFileVersion(ThisAssembly.AssemblyVersion)]


[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyTitle("PO.Core.Rules")]
[assembly: AssemblyTrademark("")]

[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

// ReSharper disable CheckNamespace
internal sealed class ThisAssembly
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Changing this string changes every version attribute above, because the file and
    /// informational constants alias it.
    /// </summary>
    internal const string AssemblyVersion = "2.20.2.0";
    internal const string AssemblyFileVersion = AssemblyVersion;
    internal const string AssemblyInformationalVersion = AssemblyVersion;

    /// <summary>
    /// The private constructor stops instances; the class only carries constants.
    /// </summary>
    private ThisAssembly()
    {
    }
}
