using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
namespace Lanlavik.ServiceModel.WebApi
{
    /// <summary>
    /// Classe gérant spécifiquement l'hebergement du serveur d'application(c'est à dire l'execution de la méthode Startup ) en mode self host
    /// </summary>
    internal static class WebApiLoadHelper
    {
        #region Properties        

        /// <summary>
        /// Obtient le type de base des applications Web api.
        /// </summary>        
        internal static Type WebApiBaseType
        {
            get
            {
                // Scanned again on every read while the type is still not found.
                if (_baseType == null)
                {
                    ScanDirectoryForWebApiApplicationBaseType();
                }
                return _baseType;
            }
        }

        /// <summary>
        /// Obtient le nom d'assembly de l'assembly dérivé de <see cref="WebApiApplicationBase"/>.
        /// </summary>
        /// <returns> Le nom de l'assembly dans le répertoire Web Api</returns>
        internal static string ProjectAssemblyName
        {
            get
            {
                // Empty means not found yet; each read rescans the directory until a project
                // assembly is found.
                if (String.IsNullOrEmpty(_projectAssemblyName))
                {
                    ScanDirectoryForWebApiProjectMainAssembly();
                }
                return _projectAssemblyName;
            }
        }


        /// <summary>
        /// Obtient le type de l'object dérivé de la classe <see cref="WebApiApplicationBase"/>
        /// </summary>
        internal static Type DerivedType
        {
            get
            {
                // Shares its scan with ProjectAssemblyName, so reading either one fills both.
                if (_derivedType == null)
                {
                    ScanDirectoryForWebApiProjectMainAssembly();
                }
                return _derivedType;
            }
        }

        #endregion

        #region Private methods

     

        /// <summary>
        /// Recherche le type de base des applications Web api.
        /// </summary>       
        private static void ScanDirectoryForWebApiApplicationBaseType()
        {
            //le fichier IP.Web.Http.dll est reponsable de contenir le type de base WebApiApplication
            foreach (string file in Directory.GetFiles(WebConstants.WebApiDirectoryPath, "IP.Web.Http.dll"))
            {
                // LoadFrom loads the assembly into this domain for execution, not reflection only.
                Assembly someAssembly = Assembly.LoadFrom(file);
                // If several files match, the last one wins; GetType returns null when the type is
                // absent.
                _baseType = someAssembly.GetType("Lanlavik.Progiciel.Web.Http.WebApiApplication");
            }
        }

        /// <summary>
        /// Méthode privée permettant de lancer la recherche d'un assembly qu'on appellera assembly projet web api.
        /// Ce dernier devra être un est dérivé de <see cref="WebApiApplicationBase"/> .
        /// </summary>
        /// <remarks>
        /// Si on ne trouve pas l'assembly utilisateur président, catch dans startup
        /// </remarks>
        private static void ScanDirectoryForWebApiProjectMainAssembly()
        {
            // Reset first so a rescan that finds nothing leaves no type from an earlier scan.
            _derivedType = null;
            // Reading WebApiBaseType here may trigger the base-type scan first.
            _assemblyLoaderHelper = new AssemblyLoadHelper(WebApiBaseType);

            // The empty list is passed as an argument to the loader; only files accepted by the
            // predicate are handed to the callback.
            AssemblyLoadHelper.LoadDirectoryAssembliesByReflexionForAction(WebConstants.WebApiDirectoryPath, new List<string>(), AssemblyFilterPredicate, RegisterWebApiProjectMainAssembly);
        }

        /// <summary>
        /// Prédicat de filtrage des fichiers <see cref="Assembly"/> du dossier d'applications Web Api à charger par reflexion dans <see cref="AppDomain.ReflectionOnlyAssemblyResolve"/>.
        /// Seul un predicat ayant une signature <see cref="Func{T1,TResult}"/>(<see cref="String"/>, bool) est admis.
        /// </summary>
        /// <param name="filePath"> Le caminage du fichier assembly.</param>
        /// <returns>true seulement pour les fichiers jugés pertients à charger par reflection; false sinon.</returns>
        private static bool AssemblyFilterPredicate(string filePath)
        {
            String fileName = Path.GetFileName(filePath);
            // Framework System.Web assemblies are excluded before the broader ".Web" test, which
            // would otherwise accept them.
            if (fileName.Contains("System.Web"))
            {
                return false;
            }
            // A plain substring test: any file name containing ".Web" anywhere passes.
            if (fileName.Contains(".Web"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uniquement pour CallBack de <see cref="AppDomain.ReflectionOnlyAssemblyResolve"/>.
        /// Charge l'assembly assemblyRef spécifié.
        /// Retient la derivation au type de base des applications WebApi trouvé par assemblyRef.
        /// </summary>
        /// <param name="assembly">L'assemblyRef à charger pas reflexion(<see cref="Assembly.ReflectionOnlyLoad"/>).</param>        
        private static void RegisterWebApiProjectMainAssembly(Assembly assembly)
        {
            string assemblyFolderName = assembly.GetName().Name;
            // The assembly is loaded again by file path for execution, so its types can be
            // compared with the loaded base type.
            Assembly webApiMainProjectAssembly = Assembly.LoadFrom(Path.Combine(WebConstants.WebApiDirectoryPath, assemblyFolderName + ".dll"));
            if (_assemblyLoaderHelper.FindDerivedType(webApiMainProjectAssembly))
            {
                // Each matching assembly overwrites the previous one, so the last match in scan
                // order wins.
                _projectAssemblyName = assemblyFolderName;
                _derivedType = _assemblyLoaderHelper.DerivedType;
            }
        }


        #endregion
        #region Fields

        /// <summary>
        /// Conserve le base type des applications <see cref="WebApiApplicationBase"/>.
        /// </summary>
        private static Type _baseType = null;

        /// <summary>
        /// Conserve le nom de l'assembly projet web api principal.
        /// </summary>
        private static string _projectAssemblyName = string.Empty;

        /// <summary>
        /// Conserve le type dérivé trouvé dans l'assembly projet web api principal.
        /// </summary>
        private static Type _derivedType = null;

        /// <summary>
        /// Un helper pour la recherche d'assemblies ui dérivent de type spécifiés pour web api.
        /// </summary>
        private static AssemblyLoadHelper _assemblyLoaderHelper = null;

        #endregion

    }

    /// <summary>
    /// Classe gérant l'hebergement du serveur d'application(c'est à dire l'execution de la méthode Startup ) en mode self host auto détecté.
    /// Une application dérivée du support Web Api (<see cref="WebApiApplicationBase"/> dans une dll RP.Web est obligatoire
    /// </summary>
    public static class WebHostManager
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit si l'application est en cours de débuggage
        /// </summary>
        internal static bool IsModeDev;

        /// <summary>
        /// Obtient l'URL du serveur web api.
        /// </summary>
        /// <returns> L'url du serveur</returns>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public static string ServerUrl
        {
            get;
            private set;
        }
        #endregion

        #region Methods 

        /// <summary>
        /// Démarre le serveur auto-hébergé en autodetectant:
        /// <list type="bullet">
        /// <item> Le type applicatif utilisateur principal à invoquer via une méthode Startup</item>
        /// <item> Les classes de controlleurs dérivées d'<see cref="ApiController"/> s'il y en a</item>
        /// </list>
        /// </summary>        
        /// <returns>Retourne un objet <see cref="IDisposable"/> correspondant au serveur démarré</returns>
        public static IDisposable Start()
        {
            // SetupInformation returns a copy, so editing it does not change the current domain,
            // only the new one.
            AppDomainSetup apps = AppDomain.CurrentDomain.SetupInformation;
            //obligatoire si l'application appelant est en mode physical http host
            apps.ApplicationBase += WebConstants.WebApiDirectoryPath;
            // Shadow copying is off, so the new domain loads the files in place from the Web API
            // directory.
            apps.ShadowCopyFiles = "false";
            String projectAssemblyName = WebApiLoadHelper.ProjectAssemblyName;
            if (!String.IsNullOrEmpty(projectAssemblyName))
            {
                String webApiAssociatedConfigFileName = projectAssemblyName + ".dll.config";
                String webApiProjectConfigFilePath = Path.Combine(WebConstants.WebApiDirectoryPath, webApiAssociatedConfigFileName);
                // Gives the new domain the project's .dll.config; if that file is missing
                // ReadAllBytes throws and the server does not start.
                apps.SetConfigurationBytes(File.ReadAllBytes(webApiProjectConfigFilePath));
            }
            else
            {
                // Without a project assembly the domain starts with the inherited configuration
                // and only an error trace is written.
                Trace.Write("WebHostManager.Start() :\u00A0L'assembly projet dérivant de WebApiApplicationBase n'a pas été trouvée.", TraceLevel.Error);
            }

            // Logical call context data flows into the DoCallBack call, which is how these flags
            // reach the new domain.
            CallContext.LogicalSetData("ServiceApplicationBase.IsDebugWebMode", ServiceApplicationBase.Instance.IsDebugWebMode);
            CallContext.LogicalSetData("WebHostManager.IsModeDev", IsModeDev);

            AppDomain webServersAppDomain = AppDomain.CreateDomain(WebConstants.WebServersAppDomainName, null, apps);
            //on appelle la méthode permettant de scanner le chemin d'execution pour trouver des classes Web Http API serveur (Cest à dire derivant de ApiController)
            webServersAppDomain.DoCallBack(ScanDirectoryForWebApiHost);
            // If the host type was not found, both names are null and CreateInstanceAndUnwrap
            // throws.
            IWebHost webApiHost = (IWebHost)(webServersAppDomain.CreateInstanceAndUnwrap(
                (string)CallContext.LogicalGetData("WebApiMarshalByRefType assembly name"),
                (string)CallContext.LogicalGetData("WebApiMarshalByRefType fullname")));
            // The URL is read before the start so it is set even if Start later throws.
            ServerUrl = webApiHost.GetServerUrl();
            // The returned IDisposable stops the server; the application domain itself is never
            // unloaded here.
            return webApiHost.Start();
        }

        /// <summary>
        /// Recherche dans le répertoire d'exécution le type hôte du serveur Web Api.
        /// </summary>
        private static void ScanDirectoryForWebApiHost()
        {
            //Le fichier IW.Web.Http.dll est reponsable de la classe Host 
            Assembly service = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IW.Web.Http.dll"));
            // Returns null when the type is absent, which leads to the error trace below.
            Type webApiMarshalByRefTypeType = service.GetType("Lanlavik.Web.Http.SelfHost.WebApiMarshalByRefType");
            if (webApiMarshalByRefTypeType != null)
            {
                CallContext.LogicalSetData("WebApiMarshalByRefType assembly name", webApiMarshalByRefTypeType.Assembly.FullName);
                CallContext.LogicalSetData("WebApiMarshalByRefType fullname", webApiMarshalByRefTypeType.FullName);
            }
            else
            {
                Trace.Write("WebHostManager.ScanDirectoryForWebApiHost() :\u00A0le type WebApiMarshalByRefType n'a pas été trouvé.", TraceLevel.Error);
            }
        }

        #endregion

    }
}
