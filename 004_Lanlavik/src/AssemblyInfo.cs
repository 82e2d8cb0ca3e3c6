using System.Reflection;
using System.Runtime.CompilerServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("software")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Lanlavik")]
[assembly: AssemblyProduct("IWSOFT")]
[assembly: AssemblyCopyright("Copyright ©  2017  LANLAVIK")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("10.10.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
