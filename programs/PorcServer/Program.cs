using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Data.Backup;
using Lanlavik.IO;
using Lanlavik.Porc.Common.UserDirectories;
using Lanlavik.Porc.Core;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Reflection;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Activation.Configuration;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Porc.Server
{
    /// <summary>
    /// Start of the Porc application server: the service application (036's POServiceApplication), then the host of the
    /// service manager, which opens the host of each service of the program's configuration when a client asks for it
    /// (IServiceManager.OpenService) and closes it when the client lets it go.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            CustomServiceHost managerHost = Start();
            Console.WriteLine("Porc application server started. Press Enter to stop.");
            Console.ReadLine();
            managerHost.Close();
            ServiceApplicationBase.Instance.Stop(TypeHost.ServicesHostTools);
        }

        /// <summary>Starts the service application and opens the service manager, which opens each configured service when a client asks for it.</summary>
        private static CustomServiceHost Start()
        {
            // The server's deployment from the application's WCF files (PO.ServiceModel.*.Config, the client's, beside it),
            // which also gives the application's information (name, version, database versions) to the services. The WCF
            // files then go where the hosts read them (ServicesParamsDirectoryPath/Wcf/<process>/<user>): the host
            // configuration is the program's own, the binding settings ship beside it.
            ConfigDeployment.DeployServeurConfiguration("PO", TypeHost.ServicesHostTools);
            string wcfFolder = ConfigDeployment.WcfServiceParamsDirectory;
            Directory.CreateDirectory(wcfFolder);
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(wcfFolder, "Wcf.Host.Config"), true);
            File.Copy(Path.Combine(PathUtils.GetCurrentAssemblyPath(), "Wcf.Configuration.Config"), Path.Combine(wcfFolder, "Wcf.Configuration.Config"), true);

            // What ServiceApplicationInitBase.InitServiceApplication finds by scanning the server's folder: the service
            // application, the services and the backup providers (BackupRegister), all in the one library (its scan loads
            // the library reflection-only, which the library's WPF references stop under Mono).
            Assembly library = typeof(POServiceApplication).Assembly;
            var services = new Dictionary<string, ServiceParameter>();
            ServicesConfiguration.LoadConfigurationFromWcfFile(services);
            AssemblyServicesAttribute.RegisterServicesList = services.Keys
                .Select(name => new RegisterClassInfo { FullNameType = name, AlmostFullNameType = library.GetType(name, true).GetAlmostFullName() })
                .ToList();
            foreach (Type provider in new[] { typeof(BackupProviderRoot), typeof(BackupProviderDomain), typeof(BackupProviderDataset) })
            {
                foreach (BackupRegisterAttribute register in provider.GetCustomAttributes(typeof(BackupRegisterAttribute), false))
                {
                    BackupRegisterAttribute.RegisterClassList[register.Id] = provider.GetAlmostFullName();
                }
            }
            ServiceApplicationBase.ServiceApplicationBaseAlmostFullName = typeof(POServiceApplication).GetAlmostFullName();
            ServiceApplicationBase.Instance.Start(TypeHost.ServicesHostTools);
            UserDirectoryManager.LoadUserDirectoryService(new POUserDirectory());

            var managerHost = new CustomServiceHost(typeof(ServiceManager));
            managerHost.Open();
            return managerHost;
        }
    }
}
