/*
 * Finds which DLLs in the contract directory carry the contract assembly attributes and loads them
 * into the current domain. The file names come from a list kept by ConfigDeployment. When that
 * list yields no names, every DLL except the excluded patterns is scanned, and the result is
 * written back so later runs skip the scan. Scanning happens in a temporary AppDomain with
 * reflection-only loads, so only matching files are loaded for real. The result is kept in a
 * static list shared by all instances and guarded by a static lock.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    #endregion

    partial class ClientConfiguration
    {
        /// <summary>
        /// AppDomain data slot names. The first returns the matching files from the temporary
        /// domain; the second hands it the list to scan.
        /// </summary>
        private const string AppDomainInfoAssembliesContractList = "AppDomainInfo:AssembliesContractList";
        private const string AppDomainInfoAssembliesListToScan = "AppDomainInfoAssembliesListToScan";
        /// <summary>
        /// Static lock guarding the scan, the static cache and the writing of the list file.
        /// </summary>
        private static readonly object _ness = new object();

        /// <summary>
        /// Static cache shared by every instance. An empty list means nothing is loaded yet, so a
        /// scan that finds no contract assemblies is repeated on later calls.
        /// </summary>
        private static List<Assembly> _assembliesWithContracts = new List<Assembly>();

        private List<Assembly> GetAssembliesWithContracts()
        {
            var assemblyfilesListToScan = new List<string>();

            // First we look into the configuration to know if we have filename to scan.
            bool useAssemblyConfigMechanism = false;
            // Double check: the first read avoids the lock when the list already has names, and
            // the second read, under the lock, sees a list written by another thread in the
            // meantime.
            if (!IsExistAssembliesContractFile(out assemblyfilesListToScan))
            {
                // Double lock checking to avoid [AssemblyConfigDeployment].WriteWcfAssembliesContractsConfig() executed multiple times
                lock (_ness)
                {
                    if (!IsExistAssembliesContractFile(out assemblyfilesListToScan))
                    {
                        useAssemblyConfigMechanism = true;
                        var excludeAssembliesContractList = new List<string>();
                        foreach (string assembliesNameWithoutContracts in this._librariesWithoutContracts)
                        {
                            // Entries of _librariesWithoutContracts are search patterns. With
                            // A.dll, B.dll and Log.Core.dll in the directory and the pattern
                            // Log*.dll, only A.dll and B.dll are scanned. Both lists hold full
                            // paths built from _contractPathAssembly, so Contains compares like
                            // with like.
                            foreach (var fileName in Directory.GetFiles(this._contractPathAssembly, assembliesNameWithoutContracts, SearchOption.TopDirectoryOnly))
                            {
                                excludeAssembliesContractList.Add(fileName);
                            }
                        }

                        // Creation du fichier de gestion de liste de contrat
                        foreach (string filename in Directory.GetFiles(this._contractPathAssembly, "*.dll").ToList())
                        {
                            if (!excludeAssembliesContractList.Contains(filename))
                            {
                                assemblyfilesListToScan.Add(filename);
                            }
                        }
                    }

                    // Runs under the lock in both inner cases. Even when the list appeared in the
                    // meantime, its assemblies are loaded here and the static cache is replaced.
                    var tempAssemblyWithContractsList = this.LoadAssembliesWithContracts(assemblyfilesListToScan);
                    _assembliesWithContracts = tempAssemblyWithContractsList;

                    // Must be an exclusive zone between IsExistAssembliesContractFile and WriteWcfAssembliesContractsConfig
                    if (useAssemblyConfigMechanism)
                    {
                        // Written only when the list was built by scanning the directory. Because
                        // this is inside the lock, only one thread builds and writes the list.
                        ConfigDeployment.WriteWcfAssembliesContractsConfig(tempAssemblyWithContractsList, this._contractPathAssembly);
                    }

                    return tempAssemblyWithContractsList;
                }
            }
            else
            {
                if (_assembliesWithContracts.Count == 0)
                {
                    // Double lock checking to avoid LoadAssembliesWithContracts executed multiple times
                    lock (_ness)
                    {
                        if (_assembliesWithContracts.Count == 0)
                        {
                            _assembliesWithContracts = this.LoadAssembliesWithContracts(assemblyfilesListToScan);
                        }
                    }
                }

                return _assembliesWithContracts;
            }
        }

        /// <summary>
        /// Runs ScanDirectoryAndLoadAssembliesForReflexion in a temporary domain whose private bin
        /// path is the contract directory, with shadow copying off. The file list goes in, and the
        /// matching names come back, through AppDomain data slots. Only those files are then loaded
        /// into the current domain with Assembly.LoadFrom.
        /// </summary>
        private List<Assembly> LoadAssembliesWithContracts(List<string> assemblyfilesListToScan)
        {
            var info = AppDomain.CurrentDomain.SetupInformation;
            info.PrivateBinPath = this._contractPathAssembly;
            info.ShadowCopyFiles = "false";

            // Start Temporary Domain for Reflexion and remonter les informations remontées par le Domain temporaire
            var temporaryAppDomain = AppDomain.CreateDomain("TemporaryAppDomainForClientReflexionOnly" + Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture), null, info);
            temporaryAppDomain.SetData(AppDomainInfoAssembliesListToScan, assemblyfilesListToScan);
            temporaryAppDomain.DoCallBack(ScanDirectoryAndLoadAssembliesForReflexion);
            var assembliesWithContractList = ((List<string>)temporaryAppDomain.GetData(AppDomainInfoAssembliesContractList)).Select(fileName => Assembly.LoadFrom(fileName)).ToList();

            // Unloading is queued on _factory and not waited for, so the caller returns without
            // waiting for the temporary domain to go away.
            this._factory.StartNew(
                () =>
                {
                    AppDomain.Unload(temporaryAppDomain);
                });
            return assembliesWithContractList;
        }

        /// <summary>
        /// True when the list read for the contract directory has at least one name. The list is
        /// returned through the out parameter either way.
        /// </summary>
        private bool IsExistAssembliesContractFile(out List<string> assemblyfilesListToScan)
        {
            assemblyfilesListToScan = ConfigDeployment.ReadWcfAssembliesContractsConfig(this._contractPathAssembly);
            return assemblyfilesListToScan.Count > 0;
        }

        /// <summary>
        /// Resolves dependencies of reflection-only assemblies by display name in the
        /// reflection-only context. It is hooked only inside the temporary domain.
        /// </summary>
        private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return Assembly.ReflectionOnlyLoad(args.Name);
        }

        /// <summary>
        /// Runs inside the temporary domain. A file is kept when any assembly attribute's
        /// constructor belongs to AssemblyContractsAttribute or AssemblyExternalContractsAttribute.
        /// The check compares full names through CustomAttributeData because reflection-only
        /// assemblies cannot create attribute instances.
        /// </summary>
        private static void ScanDirectoryAndLoadAssembliesForReflexion()
        {
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += AssemblyResolve;
            var assembliesWithContractList = new List<string>();
            foreach (string fileName in (List<string>)AppDomain.CurrentDomain.GetData(ClientConfiguration.AppDomainInfoAssembliesListToScan))
            {
                try
                {
                    var reflectedAssembly = Assembly.ReflectionOnlyLoadFrom(fileName);
                    if ((from attribute in CustomAttributeData.GetCustomAttributes(reflectedAssembly)
                         let constructorDeclaringType = attribute.Constructor.DeclaringType
                         where string.Equals(constructorDeclaringType.FullName, typeof(AssemblyContractsAttribute).FullName, StringComparison.Ordinal)
                                   || string.Equals(constructorDeclaringType.FullName, typeof(AssemblyExternalContractsAttribute).FullName, StringComparison.Ordinal)
                         select attribute).FirstOrDefault() != null)
                    {
                        assembliesWithContractList.Add(fileName);
                    }
                }
                catch (BadImageFormatException)
                {
                    // C'est juste que çà n'est pas une DLL
                }
                catch (IOException)
                {
                    // A file that has vanished is skipped, but an IOException on a file that still
                    // exists stops the scan.
                    if (File.Exists(fileName))
                    {
                        throw;
                    }
                }
            }

            AppDomain.CurrentDomain.SetData(ClientConfiguration.AppDomainInfoAssembliesContractList, assembliesWithContractList);
        }
    }
}
