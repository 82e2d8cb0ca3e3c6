/*
 * Holds the assembly's version strings as constants, and its private constructor prevents
 * instantiation.
 */
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

internal sealed class ThisAssembly
{
	internal const string AssemblyVersion = "2.20.2.0";

	internal const string AssemblyFileVersion = "2.20.2.0";

	internal const string AssemblyInformationalVersion = "2.20.2.0";

	private ThisAssembly()
	{
	}
}
