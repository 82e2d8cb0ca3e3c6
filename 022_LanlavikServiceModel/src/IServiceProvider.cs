using System.Collections.Generic;
using System.Runtime.Versioning;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Permet à un proxy de gérer la connexion à un ou pl service.
    /// </summary>
    internal interface IServiceProvider
    {
        /// <summary>
        /// Permet de récupérer une instance d'un service du déploiement
        /// </summary>
        /// <typeparam name="TService">type du service qui peut se trouver dans le déploiement</typeparam>
        TService GetService<TService>();
    }

    /// <summary>
    /// Permet de gérer les objets de configuration passés au ServiceProvider.
    /// </summary>
    public interface IServiceProviderCallEvents
    {
        /// <summary>
        /// Permet de donner une configuration complémentaire avant la connection.
        /// </summary>
        void OnRegister(ServiceProvider owner);

        /// <summary>
        /// Permet d'enlever la configurations complémentaires du proxy.
        /// </summary>
        void OnUnRegister();

        /// <summary>
        /// Evènement levé avant l'appel d'un service.
        /// </summary>
        void BeforeCall(CallDescription serviceInfos);

        /// <summary>
        /// Evènement levé après l'appel d'un service (même en cas d'erreur).
        /// </summary>
        void AfterCall(CallDescription serviceInfos);

        /// <summary>
        /// Permet de configurer la Channel Factory liée au proxy.
        /// </summary>
        /// <param name="channelFactory">La Channel Factory à configurer</param>
        void OnCreateChannel(System.ServiceModel.ChannelFactory channelFactory);
    }

    /// <summary>
    /// Notifications to the management side: client configuration loading and service exceptions
    /// not handled elsewhere.
    /// </summary>
    public interface IServiceProviderManagementEvents
    {
        void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration);

        void UnhandledServiceException(UnhandledServiceException ex);

    }

    /// <summary>
    /// Adds a per-call exception hook kept out of the public contract.
    /// </summary>
    internal interface IServiceProviderManagementInternalEvents : IServiceProviderManagementEvents
    {
        /// <summary>
        /// Receives any exception raised during a service call.
        /// </summary>
        void OnExceptionCall(System.Exception ex);

    }
}
