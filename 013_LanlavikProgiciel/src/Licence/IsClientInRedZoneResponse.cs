using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Situation de paiement d'un client.
    /// </summary>
    [MessageContract]
    public class IsClientInRedZoneResponse : ResponseBase
    {
        /// <summary>
        /// Le client a des factures impayées.
        /// </summary>
        [MessageHeader]
        public bool InRedZone { get; set; }
    }
}
