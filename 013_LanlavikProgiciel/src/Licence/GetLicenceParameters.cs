using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande de la licence installée d'un client pour un domaine et une application.
    /// </summary>
    [MessageContract]
    public class GetLicenceParameters : ParametersBase
    {
        /// <summary>
        /// Identifiant client.
        /// </summary>
        [MessageHeader]
        public string ClientId { get; set; }

        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [MessageHeader]
        public int DomainId { get; set; }

        /// <summary>
        /// Nom de l'application.
        /// </summary>
        [MessageHeader]
        public string ApplicationName { get; set; }
    }
}
