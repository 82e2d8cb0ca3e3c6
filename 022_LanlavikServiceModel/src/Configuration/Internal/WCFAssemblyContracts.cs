/*
 * Locates the generated proxy assembly that accompanies a contracts assembly, loading it from disk
 * when present and generating it otherwise. The result is cached on first access, so later reads
 * return the same assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Classes

    internal class WCFAssemblyContracts : AssemblyContracts
    {
        #region Constructeurs

        public WCFAssemblyContracts(string assemblyPath) : base(assemblyPath)
        {

        }

        #endregion

        #region Propriétés

        public Assembly ProxyAssembly
        {
            get
            {
                // Only a successful load or generation fills the cache; if CreateProxy throws, the
                // field stays null and the next access tries again.
                if (_proxyAssembly == null)
                {
                    Assembly assembly = Assembly.LoadFrom(AssemblyPath);
                    // The proxy file is named from the assembly's simple name, not its file name:
                    // an assembly named Orders in folder bin gives bin\Orders_Proxy.dll.
                    string proxyPath = Path.Combine(
                                                Path.GetDirectoryName(AssemblyPath)
                                                , assembly.GetName().Name + "_Proxy.dll");

                    try
                    {
                        // Si ok alors tout est bon on sort
                        _proxyAssembly = Assembly.LoadFrom(proxyPath);
                    }
                    catch (FileNotFoundException e)
                    {
                        // A missing file is traced as a warning and any other load failure as an
                        // error; both fall back to generating the proxy.
                        Trace.Write(
                            e,
                            string.Format(
                                CultureInfo.InvariantCulture, "Assembly de proxy inexistante {0}. L'assembly sera générée.",

        proxyPath), TraceLevel.Warning);

                        //l'assembly de proxy n'existe pas on la génère
                        CreateProxy();
                    }
                    catch (Exception e)
                    {
                        Trace.Write(e, string.Format(CultureInfo.InvariantCulture, "Impossible de charger l'assembly de proxy: {0}.", proxyPath), TraceLevel.Error);

                        //une exception indeterminee interdit le chargement de l'assemblu de proxywcfContract
                        CreateProxy();
                    }
                }

                return _proxyAssembly;
            }
        }

        #endregion

        #region methodes privees

        /// <summary>
        /// Loads the contracts assembly again and lets ServiceProxyAssemblyBuilder produce the
        /// proxy assembly from it, storing it in the cache.
        /// </summary>
        private void CreateProxy()
        {
            ServiceProxyAssemblyBuilder builder = new ServiceProxyAssemblyBuilder();

            Assembly assembly = Assembly.LoadFrom(AssemblyPath);

            _proxyAssembly = builder.GenerateProxyAssembly(assembly);
        }
        #endregion

        #region Variables Membres

        private Assembly _proxyAssembly = null;
        #endregion
    }

    #endregion
}
