using System.ServiceModel;
using System.ServiceModel.Description;
using Lanlavik.ServiceModel.Configuration.Internal;

namespace Lanlavik.ServiceModel.Runtime.Proxies
{
    /// <summary>
    /// The members match the ClientBase names, so a ClientBase subclass can implement this
    /// interface directly. In WCF, Close on a Faulted channel throws, so check State and call Abort
    /// in that case.
    /// </summary>
    internal interface IServiceProxyBase
    {
        /// <summary>
        /// Credentials
        /// </summary>
        ClientCredentials ClientCredentials { get; }

        /// <summary>
        /// EndPoint
        /// </summary>
        ServiceEndpoint Endpoint { get; }

        /// <summary>
        /// State
        /// </summary>
        CommunicationState State { get; }

        /// <summary>
        /// Objet d'informations sur l'application cliente
        /// </summary>
        ApplicationHost ApplicationHost { get; set; }

        /// <summary>
        /// Fournisseur de services
        /// </summary>
        ServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Abort
        /// </summary>
        void Abort();

        /// <summary>
        /// Close
        /// </summary>
        void Close();

        /// <summary>
        /// Open
        /// </summary>
        void Open();
    }
}
