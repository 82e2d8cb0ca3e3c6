using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Lanlavik.Reflection;
#pragma warning disable 1699

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Lanlavik")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Lanlavik © 2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.

[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM

[assembly: Guid("81b2d2a7-0b31-4780-80db-8358d1735ded")]

#pragma warning restore 1699

internal sealed class ThisAssembly
{
    internal const string AssemblyVersion = "9.8.12.0";
    internal const string AssemblyFileVersion = "9.8.12.0";
    internal const string AssemblyInformationalVersion = "9.8.12.0";

    private ThisAssembly()
    {
    }
}
