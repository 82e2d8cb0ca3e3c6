/*
 * Holds an assembly path that the constructor sets once and exposes read-only, stored exactly as
 * given.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    internal class AssemblyContracts
    {
        private readonly string _assemblyPath;

        public string AssemblyPath
        {
            get { return _assemblyPath; }
        }

        public AssemblyContracts(string assemblyPath)
        {
            _assemblyPath = assemblyPath;
        }
    }
}
