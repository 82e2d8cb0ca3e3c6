using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel.ApplicationDirectory
{
    /// <summary>
    /// Point d'accès d'un hébergeur : adresse du gestionnaire de services et type de configuration.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class AccessPointV1
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public ConfigurationType ConfigType { get; set; }
    }
}
