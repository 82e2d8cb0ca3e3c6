/*
 * Exposes the assembly version, file version and informational version as compile-time constants;
 * the private constructor keeps the class from being instantiated.
 */
#pragma warning disable 1591

using System;
using System.Reflection;
using System.Runtime.CompilerServices;

internal sealed class ThisAssembly
{
	internal const System.String AssemblyVersion = "9.8.12.0";
	internal const System.String AssemblyFileVersion = "9.8.12.0";
	internal const System.String AssemblyInformationalVersion = "9.8.12.0";

	private ThisAssembly()
	{
	}
}
#pragma warning restore 1591
