using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.ServiceModel.Contract
{
    /// <summary>
    /// Base de données servie par l'application : nom logique et fichier physique.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class DataBaseContextV1
    {
        [DataMember]
        public string DataBaseName { get; set; }

        [DataMember]
        public string DataBaseFileName { get; set; }
    }
}
