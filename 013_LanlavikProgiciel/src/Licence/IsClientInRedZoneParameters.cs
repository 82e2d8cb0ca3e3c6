using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande de la situation de paiement d'un client.
    /// </summary>
    [MessageContract]
    public class IsClientInRedZoneParameters : ParametersBase
    {
        /// <summary>
        /// Identifiant client.
        /// </summary>
        [MessageHeader]
        public string ClientId { get; set; }
    }
}
