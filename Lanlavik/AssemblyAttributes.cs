using System.Runtime.CompilerServices;
using Lanlavik.ServiceModel;

// The one library carries the contracts and the services of the parts; the programs' start projects and the tests
// reach its internal classes (e.g. the patch installer's Patcher).
[assembly: AssemblyContracts]
[assembly: InternalsVisibleTo("PatchInstaller")]
[assembly: InternalsVisibleTo("Lanlavik.Tests")]
