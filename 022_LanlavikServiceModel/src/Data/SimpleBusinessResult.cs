using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Résultat simple des contrats externes : un code d'erreur (0 = succès) et son message.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class SimpleBusinessResult
    {
        [DataMember]
        public int ErrorId { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        public bool IsSuccess
        {
            get { return ErrorId == 0; }
        }
    }
}
