/*
 * Finds and starts the service application by scanning the application directory with
 * reflection-only loading inside a throwaway AppDomain. A first callback in the temporary domain
 * loads candidate assemblies, keeps them in a static list and locates the type named by the init
 * attribute. The main domain then creates that type and runs its LoadAssemblies in the temporary
 * domain as a second callback, which registers service types and backup providers and finds the
 * ServiceApplicationBase type. Static fields are per AppDomain, so every result crosses between
 * domains only through SetData and GetData keys, and the main domain copies them back before
 * unloading the temporary domain and starting the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Lanlavik.Configuration;
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Reflection;
using System.Linq;

namespace Lanlavik.ServiceModel.Runtime
{
    /// <summary>
    /// Serializable because an instance method is passed to DoCallBack on another AppDomain, which
    /// marshals the target object there; the copy then works against that domain's static fields.
    /// </summary>
    [Serializable]
    internal class ServiceApplicationInitBase
    {
        /// <summary>
        /// Keys for the AppDomain data slots that carry values between the main and the temporary
        /// domain; a key written in one domain is read in the other, so both sides must use the
        /// same constant.
        /// </summary>
        private const string _appDomainInfoServiceApplicationBaseAlmostFullName = "AppDomainInfo:ServiceApplicationBaseAFN";
        private const string _appDomainInfoServiceApplicationInitBaseAlmostFullName = "AppDomainInfo:ServiceApplicationInitBaseAFN";
        private const string _appDomainInfoRegisterServicesList = "AppDomainInfo:RegisterServicesList";
        private const string _appDomainInfoRegisterBackupList = "AppDomainInfo:RegisterBackupList";
        private const string _appDomainInfoRegisterBackupDefault = "AppDomainInfo:RegisterBackupDefault";
        private const string _appDomainInfoSetupProviderDefaultConfigFileName = "AppDomainInfo:SetupProvider.DefaultConfigFileName";
        private const string _appDomainInfoServiceApplicationAssemblyName = "AppDomainInfo:ServiceApplicationAssemblyName";

        /// <summary>
        /// Type name of the init class; written in the temporary domain by the scan and copied into
        /// the main domain from domain data.
        /// </summary>
        private static string _serviceApplicationInitBaseAlmostFullName = string.Empty;
        private static string _serviceApplicationAssemblyName = string.Empty;

        /// <summary>
        /// File names excluded from the directory scan; filled once by the static constructor.
        /// </summary>
        private static List<string> _assemblyIgnoreListForReflexion;
        /// <summary>
        /// Assemblies kept by the first scan; only populated in the temporary domain, where the
        /// second callback reads it.
        /// </summary>
        private static List<Assembly> _assemblyLoadedList;
        /// <summary>
        /// Helpers built for the init base and the application base; their DerivedType supplies the
        /// type names published after each scan.
        /// </summary>
        private static AssemblyLoadHelper _assemblyLoadHelperForServiceApplicationInitBase;
        private static AssemblyLoadHelper _assemblyLoadHelperForServiceApplicationBase;

        /// <summary>
        /// Use only in a development or test environment
        /// In a production environment, the name is not defined
        /// because///.Both contractual dlls server and client are deploy.
        /// </summary>
        public static string ServiceApplicationAssemblyName
        {
            // Empty means OnLoadAssembly checks every assembly for the ServiceApplicationBase
            // type; otherwise only the assembly with exactly this name, compared case-sensitively,
            // is checked.
            get { return _serviceApplicationAssemblyName; }
            set { _serviceApplicationAssemblyName = value; }
        }

        /// <summary>
        /// Runs separately in each AppDomain that touches the type, so the temporary domain gets
        /// its own ignore list and its own empty loaded list.
        /// </summary>
        static ServiceApplicationInitBase()
        {
            _assemblyIgnoreListForReflexion = new List<string>();
            _assemblyLoadedList = new List<Assembly>();

            // Note: not frequently change
            _assemblyIgnoreListForReflexion.Add("Application.EnvDev.dll");
            _assemblyIgnoreListForReflexion.Add("IW.dll");
            _assemblyIgnoreListForReflexion.Add("IW.Base.dll");
            _assemblyIgnoreListForReflexion.Add("IP.dll");
            _assemblyIgnoreListForReflexion.Add("IP.Replication.dll");
            _assemblyIgnoreListForReflexion.Add("ScriptSQL.dll");
            _assemblyIgnoreListForReflexion.Add("IW.Runtime.InteropServices.dll");
            _assemblyIgnoreListForReflexion.Add("IW.Runtime.InteropServices.XmlSerializers.dll");
            _assemblyIgnoreListForReflexion.Add("iwuti370.dll");
            _assemblyIgnoreListForReflexion.Add("iwuti380.dll");
            _assemblyIgnoreListForReflexion.Add("IW.ITextSharp.dll");
            _assemblyIgnoreListForReflexion.Add("IW.GOLDEngine.dll");
            _assemblyIgnoreListForReflexion.Add("IW.AvalonEdit.dll");
            _assemblyIgnoreListForReflexion.Add("IW.Mail.dll");
            _assemblyIgnoreListForReflexion.Add("IW.WPFVisifire.Charts.dll");
            _assemblyIgnoreListForReflexion.Add("IW.WPFVisifire.Gauges.dll");
            _assemblyIgnoreListForReflexion.Add("MemoryAudit.Remote.dll");
            _assemblyIgnoreListForReflexion.Add("NativeReport.DLL");
            _assemblyIgnoreListForReflexion.Add("RibbonControlsLibrary.dll");
            _assemblyIgnoreListForReflexion.Add("IW.WPFToolkit.dll");
            _assemblyIgnoreListForReflexion.Add("Xceed.Wpf.Toolkit.dll");
            _assemblyIgnoreListForReflexion.Add("Newtonsoft.Json.dll");
            _assemblyIgnoreListForReflexion.Add("HtmlAgilityPack.dll");
            _assemblyIgnoreListForReflexion.Add("Owin.dll");
        }

        /// <summary>
        /// Returns false to skip a file by name: framework and vendor prefixes are rejected
        /// case-insensitively, while fragments such as .Windows, .Res. or .Themes. are matched
        /// case-sensitively. A name containing .Web. is skipped unless it also contains Test; for
        /// example Foo.Web.Api.dll is skipped, Foo.Web.Tests.dll is kept, and System.Core.dll fails
        /// the prefix check.
        /// </summary>
        private static bool AssemblyFilterPredicate(string filePath)
        {
            string name = Path.GetFileName(filePath);
            if (name.StartsWith("Microsoft.", StringComparison.OrdinalIgnoreCase))
                return false;
            if (name.StartsWith("System.", StringComparison.OrdinalIgnoreCase))
                return false;
            if (name.StartsWith("GdPicture.", StringComparison.OrdinalIgnoreCase))
                return false;
            if (name.StartsWith("Telerik.", StringComparison.OrdinalIgnoreCase))
                return false;
            if (name.Contains(".Windows"))
                return false;
            if (name.Contains(".QualityTools."))
                return false;
            if (name.Contains(".Res."))
                return false;
            if (name.Contains(".Themes."))
                return false;
            if (name.Contains(".Web.") && !name.Contains("Test"))
                return false;

            return true;
        }

        /// <summary>
        /// Reflection-only loads do not resolve dependencies on their own, so this handler loads
        /// each requested dependency by its display name into the reflection-only context.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Note that the specified path read by the resolve event sometimes did not refers to the domain base path, so search only on the specified file name.
            return Assembly.ReflectionOnlyLoad(args.Name);
        }

        private static void ScanDirectoryAndLoadAssembliesForReflexion()
        {
            // Registered before the scan so dependencies of the scanned assemblies can be resolved
            // while their attributes are read.
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += AssemblyResolve;

            string baseDirectory = PathUtils.GetCurrentAssemblyPath();
            // Must exist before the scan, because AssemblyFind calls it for every assembly
            // carrying the init attribute.
            _assemblyLoadHelperForServiceApplicationInitBase = new AssemblyLoadHelper(typeof(ServiceApplicationInitBase));

            // The ignore list and AssemblyFilterPredicate decide which files are considered;
            // AssemblyFind is the callback for each loaded assembly.
            AssemblyLoadHelper.LoadDirectoryAssembliesByReflexionForAction(baseDirectory, _assemblyIgnoreListForReflexion, AssemblyFilterPredicate, AssemblyFind);

            // Publishes the found name as domain data, the only way the main domain can read it
            // after DoCallBack returns; it stays empty if no assembly carries the init attribute.
            AppDomain.CurrentDomain.SetData(_appDomainInfoServiceApplicationInitBaseAlmostFullName, _serviceApplicationInitBaseAlmostFullName);
        }

        /// <summary>
        /// Every assembly passed in is kept for the second pass, whether or not it carries the init
        /// attribute.
        /// </summary>
        private static void AssemblyFind(Assembly assembly)
        {
            // Make Preload for ApplicationBaseRegistrationAttribute in some assemblies for specific situations scenarios: backup special and/or backoffice
            _assemblyLoadedList.Add(assembly);
            // Attributes are matched by full type name through CustomAttributeData, since types in
            // a reflection-only load are distinct from the executing ones and their attributes
            // cannot be instantiated.
            var initAttribute = assembly.GetCustomAttributesData().FirstOrDefault(attribute => String.Equals(attribute.Constructor.DeclaringType.FullName, typeof(ServiceApplicationInitAttribute).FullName, StringComparison.Ordinal));
            if (initAttribute != null)
            {
                // ConstructorArguments : Gets the positional arguments for the attribute's constructor.
                // GetType : more reliable than typeof(serviceApplicationType)
                Type serviceApplicationType = assembly.GetType(initAttribute.ConstructorArguments[0].Value.ToString());

                // suppose there is only one class derived from ServiceApplicationInitBase
                bool searchingForDerivedType;
                // When the helper accepts the attribute's type, its DerivedType name is kept; a
                // later assembly carrying the attribute may overwrite it.
                if (_assemblyLoadHelperForServiceApplicationInitBase.IsMostDerived(serviceApplicationType, out searchingForDerivedType))
                {
                    _serviceApplicationInitBaseAlmostFullName = _assemblyLoadHelperForServiceApplicationInitBase.DerivedType.GetAlmostFullName();
                }
                else
                {
                    // If the type was rejected and the helper is not waiting on a derived type,
                    // startup fails with this exception, which surfaces from DoCallBack in
                    // InitServiceApplication.
                    if (!searchingForDerivedType)
                    {
                        throw new Exception("The class specified in the attribute [ServiceApplicationInit] is not type ServiceApplicationInitBase");
                    }
                }
            }
        }

        /// <summary>
        /// The order below matters: the first callback must publish the init type name before it
        /// can be created, the second pass needs that instance, and the results must be read back
        /// before the domain is unloaded.
        /// </summary>
        internal static void InitServiceApplication(TypeHost typeHost)
        {
            //
            // Set config
            //                     
            AppDomainSetup ads = AppDomain.CurrentDomain.SetupInformation;
            // SetupInformation hands back a copy, so these settings shape only the temporary
            // domain, letting it find assemblies in the directory of the current assembly.
            ads.PrivateBinPath = PathUtils.GetCurrentAssemblyPath();

            // do not shadow copy ServicesAppStartHelper in the ShadowCopyDirectories // not necessary here.
            ads.ShadowCopyFiles = "false";

            //The friendly name has no meaning and in particular does not have any impact on the isolation scope.
            //We can create multiple application domains to serve different users on the same instance of ServicesApp. 

            AppDomain temporaryAppDomain = AppDomain.CreateDomain("TemporaryAppDomainForReflexionOnly", null, ads);

            // Set and Fill Data
            temporaryAppDomain.SetData(_appDomainInfoSetupProviderDefaultConfigFileName, SetupProvider.DefaultConfigFileName);
            // Values held in the main domain's statics are not visible in the new domain, so they
            // travel as domain data and OnBeforeLoadAssemblies reads them back.
            temporaryAppDomain.SetData(_appDomainInfoServiceApplicationAssemblyName, ServiceApplicationAssemblyName);

            // A static method, so no instance is marshalled; it runs entirely in the temporary
            // domain against that domain's statics.
            temporaryAppDomain.DoCallBack(ScanDirectoryAndLoadAssembliesForReflexion);

            // Copied back so the main domain can create the init type itself.
            _serviceApplicationInitBaseAlmostFullName = (string)temporaryAppDomain.GetData(_appDomainInfoServiceApplicationInitBaseAlmostFullName);

            // find definitively the right type.
            ServiceApplicationInitBase serviceApplicationInit = Activator.CreateInstance(Type.GetType(_serviceApplicationInitBaseAlmostFullName)) as ServiceApplicationInitBase;

            // second wave : find attributesData
            temporaryAppDomain.DoCallBack(serviceApplicationInit.LoadAssemblies);

            // Must precede Unload, since the temporary domain's data can no longer be read once it
            // is unloaded.
            OnUnloadingTemporaryAppDomain(temporaryAppDomain);

            // Unloading drops every reflection-only assembly loaded by the scan.
            AppDomain.Unload(temporaryAppDomain);
            ServiceApplicationBase.Instance.Start(typeHost);
        }

        internal static void StopServiceApplication(TypeHost typeHost)
        {
            ServiceApplicationBase.Instance.Stop(typeHost);
        }

        /// <summary>
        /// Runs in the temporary domain on the marshalled instance, where _assemblyLoadedList holds
        /// the first scan's assemblies; in the main domain that list is empty.
        /// </summary>
        private void LoadAssemblies()
        {
            OnBeforeLoadAssemblies();

            foreach (Assembly assembly in _assemblyLoadedList)
            {
                try
                {
                    IList<CustomAttributeData> attributes = CustomAttributeData.GetCustomAttributes(assembly);
                    OnLoadAssembly(assembly, attributes);
                }
                catch (ReflectionTypeLoadException exLoad)
                {
                    // A type load failure only logs the first loader exception and skips that
                    // assembly; the loop continues.
                    Trace.WriteLine(@"ServiceApplicationInitBase.LoadAssemblies - Assembly : " + assembly.FullName + " - Missing dependencies for reflexion (" + exLoad.LoaderExceptions[0].Message.ToString(), TraceLevel.Error);
                }
                catch (FileNotFoundException exFile)
                {
                    // A missing file is logged and rethrown, aborting the whole pass and with it
                    // the service start.
                    Trace.WriteLine(@"ServiceApplicationInitBase.LoadAssemblies - Analyse en cours de l'assembly " + assembly.GetName().Name, TraceLevel.Error);
                    Trace.Write(exFile, TraceLevel.Error);
                    throw;
                }
            }

            OnAfterLoadAssemblies();
        }

        private static void OnBeforeLoadAssemblies()
        {
            // Created in the temporary domain, where OnLoadAssembly uses it for every assembly.
            _assemblyLoadHelperForServiceApplicationBase = new AssemblyLoadHelper(typeof(ServiceApplicationBase));

            // do not remove this : use by AssemblyLoadHelper.LoadDirectoryAssembliesByReflexionForAction
            SetupProvider.DefaultConfigFileName = (string)AppDomain.CurrentDomain.GetData(_appDomainInfoSetupProviderDefaultConfigFileName);

            // Restores the assembly filter in this domain; it is empty when the main domain never
            // set it.
            ServiceApplicationAssemblyName = (string)AppDomain.CurrentDomain.GetData(_appDomainInfoServiceApplicationAssemblyName);

            // Trace output is set up here too, because this domain's trace statics are separate
            // from the main domain's.
            Trace.InitializePlainTextLogNotifications(System.IO.Path.Combine(SetupParameters.Default.Service.ServicesParamsDirectoryPath, "ErrLogService.bellatro"), null, false, false);
            Trace.InitializeSerilogTraceListener(System.IO.Path.Combine(SetupParameters.Default.Service.ServicesParamsDirectoryPath, SerilogTraceListener.FileNameService));

            //
            // Note: modify types to be recorded in Register.
            //
            AssemblyServicesAttribute.RegisterServicesList = new List<RegisterClassInfo>();
            // The lists and the default id are reset so each pass starts from empty before the
            // per-assembly handlers fill them.
            BackupRegisterAttribute.IdDefaultProvider = string.Empty;
        }

        private static void OnAfterLoadAssemblies()
        {
            // Results are published under the keys OnUnloadingTemporaryAppDomain reads; the values
            // must be serializable to cross domains.
            AppDomain.CurrentDomain.SetData(_appDomainInfoRegisterServicesList, AssemblyServicesAttribute.RegisterServicesList);
            AppDomain.CurrentDomain.SetData(_appDomainInfoRegisterBackupList, BackupRegisterAttribute.RegisterClassList);
            AppDomain.CurrentDomain.SetData(_appDomainInfoRegisterBackupDefault, BackupRegisterAttribute.IdDefaultProvider);
            AppDomain.CurrentDomain.SetData(_appDomainInfoServiceApplicationBaseAlmostFullName, ServiceApplicationBase.ServiceApplicationBaseAlmostFullName);
        }

        /// <summary>
        /// Called once per scanned assembly; finds the application type, then registers services
        /// and backup providers from the same assembly.
        /// </summary>
        private void OnLoadAssembly(Assembly assembly, IList<CustomAttributeData> attributesData)
        {
            // Object / Derived
            if (String.IsNullOrEmpty(ServiceApplicationAssemblyName) || string.Equals(assembly.GetName().Name, ServiceApplicationAssemblyName, StringComparison.Ordinal)) // strict comparison and important case.
            {
                // Each match overwrites the name, so the last matching assembly in scan order
                // wins.
                if (_assemblyLoadHelperForServiceApplicationBase.FindDerivedType(assembly))
                {
                    ServiceApplicationBase.ServiceApplicationBaseAlmostFullName = _assemblyLoadHelperForServiceApplicationBase.DerivedType.GetAlmostFullName();
                }
            }

            RegisterServices(assembly, attributesData);
            RegisterBackupProvider(assembly, attributesData);
        }

        private static void OnUnloadingTemporaryAppDomain(AppDomain temporaryAppDomain)
        {
            // Replaces the main domain's services list with the temporary domain's copy.
            AssemblyServicesAttribute.RegisterServicesList = (List<RegisterClassInfo>)temporaryAppDomain.GetData(_appDomainInfoRegisterServicesList);

            Dictionary<string, string> provDatas = (Dictionary<string, string>)temporaryAppDomain.GetData(_appDomainInfoRegisterBackupList);
            // Backup entries are added to the main domain's existing dictionary rather than
            // replacing it; a key already present makes Add throw.
            foreach (KeyValuePair<string, string> prov in provDatas)
            {
                BackupRegisterAttribute.RegisterClassList.Add(prov.Key, prov.Value);
            }

            // OnBeforeLoadAssemblies sets the default id to empty, so the slot holds a string even
            // when no provider is marked default.
            BackupRegisterAttribute.IdDefaultProvider = temporaryAppDomain.GetData(_appDomainInfoRegisterBackupDefault).ToString();
            ServiceApplicationBase.ServiceApplicationBaseAlmostFullName = (string)temporaryAppDomain.GetData(_appDomainInfoServiceApplicationBaseAlmostFullName);
        }

        private void RegisterServices(Assembly assembly, IList<CustomAttributeData> attributesData)
        {
            // Only assemblies marked with AssemblyServicesAttribute register, and then every type
            // in them is recorded, not only service types.
            if (attributesData.FirstOrDefault(attribute => String.Equals(attribute.Constructor.DeclaringType.FullName, typeof(AssemblyServicesAttribute).FullName, StringComparison.Ordinal)) != null)  // important
            {
                // GetTypes can throw ReflectionTypeLoadException here, which LoadAssemblies logs
                // before moving to the next assembly.
                foreach (Type t in assembly.GetTypes())
                {
                    var info = new RegisterClassInfo
                    {
                        AlmostFullNameType = t.GetAlmostFullName(),
                        FullNameType = t.FullName
                    };
                    AssemblyServicesAttribute.RegisterServicesList.Add(info);
                }
            }
        }

        private void RegisterBackupProvider(Assembly assembly, IList<CustomAttributeData> attributesData)
        {
            // Every type is checked, whether or not the assembly carries
            // AssemblyServicesAttribute.
            foreach (Type t in assembly.GetTypes())
            {
                CustomAttributeData backupAttribute = CustomAttributeData.GetCustomAttributes(t).FirstOrDefault(attribute => String.Equals(attribute.Constructor.DeclaringType.FullName, typeof(BackupRegisterAttribute).FullName, StringComparison.Ordinal)); // important
                if (backupAttribute != null)
                {
                    // The first constructor argument is the provider id and dictionary key; for
                    // example an attribute built with ("Sql", true) maps "Sql" to this type and
                    // makes "Sql" the default.
                    BackupRegisterAttribute.RegisterClassList.Add(backupAttribute.ConstructorArguments[0].Value.ToString(), t.GetAlmostFullName());
                    if (backupAttribute.ConstructorArguments.Count > 1)
                    {
                        bool bDefault = false;

                        // The second argument is parsed from its text; a failed parse or false
                        // leaves the default untouched, and a later type marked true overwrites an
                        // earlier one.
                        if (Boolean.TryParse(backupAttribute.ConstructorArguments[1].Value.ToString(), out bDefault) & bDefault)
                        {
                            BackupRegisterAttribute.IdDefaultProvider = backupAttribute.ConstructorArguments[0].Value.ToString();
                        }
                    }
                }
            }
        }
    }
}
