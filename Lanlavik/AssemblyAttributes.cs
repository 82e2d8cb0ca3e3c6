using System.Runtime.CompilerServices;
using Lanlavik.ServiceModel;

// The one library carries the contracts and the services of the parts; the tests reach its internals.
[assembly: AssemblyContracts]
[assembly: InternalsVisibleTo("Lanlavik.Tests")]
