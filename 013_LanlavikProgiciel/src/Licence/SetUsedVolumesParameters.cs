using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Volumes utilisés à enregistrer pour une licence.
    /// </summary>
    [MessageContract]
    public class SetUsedVolumesParameters : StreamParameters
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
