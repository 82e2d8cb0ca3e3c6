/*
 * Scans a folder's DLLs with reflection-only loading and picks the subclass of a given base type
 * at the highest inheritance level. The loader filters each file, loads it and hands the assembly
 * to a callback, such as FindDerivedType on one helper instance. That lets the highest level and
 * the chosen type carry over from one assembly to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lanlavik.ServiceModel
{
    internal class AssemblyLoadHelper
    {
        private Type _baseType;
        private Type _derivedType;

        internal Type DerivedType
        {
            get { return _derivedType; }
        }

        /// <summary>
        /// Initialisation a -1, permet de trouver la classe finale quelque soit le niveau de hierarchie
        /// </summary>
        private int _inheritedLevelMax = -1;

        public AssemblyLoadHelper(Type baseType)
        {
            _baseType = baseType;
        }

        internal static void LoadDirectoryAssembliesByReflexionForAction(
            string directoryPath,
            List<string> assemblyIgnoreListForReflexion,
            Func<string, bool> filterPredicate,
            Action<Assembly> assemblyAction)
        {
            // Only the top folder is searched, and the predicate receives each full file path.
            var filesToAnalyze = Directory.GetFiles(directoryPath, "*.dll").Where(filterPredicate).ToList();

            foreach (string dllPath in filesToAnalyze)
            {
                // Files that are not managed assemblies throw BadImageFormatException and are
                // skipped silently.
                try
                {
                    // The ignore list is checked against the file name with its extension and,
                    // after loading, against the assembly's simple name, so an entry can take
                    // either form.
                    if (assemblyIgnoreListForReflexion.Contains(Path.GetFileName(dllPath))) continue;
                    var assembly = Assembly.ReflectionOnlyLoadFrom(dllPath);
                    if (assembly == null || assemblyIgnoreListForReflexion.Contains(assembly.GetName().Name)) continue;

                    assemblyAction.Invoke(assembly);
                }
                catch (BadImageFormatException)
                {
                }
                catch (FileNotFoundException ex)
                {
                    // A missing file or dependency is traced with the current path and then
                    // rethrown, which stops the whole scan.
                    Trace.WriteLine("AssemblyLoadHelper.ScanDirectoryAndLoadAssembliesForReflexion - Analyse en cours de " + dllPath);
                    Trace.Write(ex);
                    throw;
                }
            }
        }

        internal bool FindDerivedType(Assembly assembly)
        {
            var isMostDerivedFound = false;

            // Every type is checked, so a tie later in the same assembly still throws.
            foreach (Type scanType in assembly.GetTypes())
            {
                bool isAncestor;
                if (IsMostDerived(scanType, out isAncestor)) isMostDerivedFound = true;
            }

            return isMostDerivedFound;
        }

        internal bool IsMostDerived(Type scanType, out bool isAncestor)
        {
            var isDerived = false;
            isAncestor = false;

            int inheritedLevel;
            if (!TypeHelper.IsAncestorBaseClass(scanType, _baseType, out inheritedLevel)) return false;

            isAncestor = true;

            // For example, if A returns level 1 and then B returns 2, B replaces A. A later type
            // at level 2 throws, even if a deeper one would follow.
            if (inheritedLevel > _inheritedLevelMax)
            {
                _inheritedLevelMax = inheritedLevel;
                _derivedType = scanType;
                isDerived = true;
            }
            else if (inheritedLevel == _inheritedLevelMax)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "There can be only one class {0} to the application", _baseType.Name));
            }

            return isDerived;
        }
    }
}
