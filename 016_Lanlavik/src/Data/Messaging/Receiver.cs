using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Destinataire d'un message, avec les coordonnées postales, fax et mobile utiles au publipostage.
    /// </summary>
    [DataContract]
    public class Receiver : MessageUserBase
    {
        /// <summary>Adresse postale.</summary>
        [DataMember]
        public string Mail { get; set; }

        [DataMember]
        public string CityCode { get; set; }

        [DataMember]
        public string CityName { get; set; }

        [DataMember]
        public string Country { get; set; }

        /// <summary>Numéro de fax.</summary>
        [DataMember]
        public string CallFax { get; set; }

        [DataMember]
        public string MobileNumber { get; set; }
    }
}
