using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.ServiceModel
{
    /// <summary>
    /// Adresse publique d'un contrat exposé aux applications tierces.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ExternalServiceEndPointV1
    {
        [DataMember]
        public string ContractName { get; set; }

        [DataMember]
        public string Address { get; set; }
    }
}
