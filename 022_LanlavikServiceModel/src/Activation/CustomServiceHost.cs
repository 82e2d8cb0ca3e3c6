using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using Lanlavik.ServiceModel.Dispatcher;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel.Activation
{
    /// <summary>
    /// Hôte d'un service : sa configuration vient du fichier hôte WCF déployé, et l'hôte compte les opérations en cours.
    /// </summary>
    public class CustomServiceHost : ServiceHost
    {
        private readonly Stopwatch _chrono = new Stopwatch();

        public CustomServiceHost(Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
        }

        /// <summary>Durée de l'opération en cours</summary>
        public Stopwatch Chrono
        {
            get { return _chrono; }
        }

        /// <summary>Nombre d'opérations en cours sur cet hôte</summary>
        public int PendingOperationCount { get; set; }

        /// <summary>
        /// Chaque point de terminaison reçoit l'inspecteur qui installe le contexte de service des messages reçus.
        /// </summary>
        protected override void OnOpening()
        {
            base.OnOpening();
            var inspector = new ServerMessageInspector();
            foreach (ServiceEndpoint endpoint in Description.Endpoints)
            {
                if (!endpoint.Behaviors.Contains(typeof(ServerMessageInspector)))
                {
                    endpoint.Behaviors.Add(inspector);
                }
            }
        }

        protected override void ApplyConfiguration()
        {
            var hostConfigFile = Path.Combine(ConfigDeployment.WcfServiceParamsDirectory, ConstClass.FileHostConfig);
            ServiceElement serviceElement = null;
            // The service's configuration name is its type's full name (Mono leaves it empty when no ServiceBehavior names one).
            string configurationName = string.IsNullOrEmpty(Description.ConfigurationName) ? Description.ServiceType.FullName : Description.ConfigurationName;
            if (File.Exists(hostConfigFile))
            {
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = hostConfigFile }, ConfigurationUserLevel.None);
                var serviceModel = ServiceModelSectionGroup.GetSectionGroup(configuration);
                foreach (ServiceElement element in serviceModel.Services.Services)
                {
                    if (string.Equals(element.Name, configurationName, StringComparison.Ordinal))
                    {
                        serviceElement = element;
                    }
                }
            }

            if (serviceElement == null)
            {
                base.ApplyConfiguration();
            }
            else
            {
                LoadConfigurationSection(serviceElement);
            }
        }

    }
}
