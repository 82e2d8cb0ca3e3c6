using System.Runtime.Serialization;
using System.IO;
namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Représente une reponse de service du ProtectionService
    /// Permet de retourner le certificat et la binary licence stream
    /// </summary>
    [DataContract]
    public class PurchasedLicence
    {
        /// <summary>
        /// Object d'information sur la Licence en cours
        /// </summary>
        [DataMember]
        public InstalledLicence Licence { get; set; }
        /// <summary>
        /// La binary licence sous forme de stream pour pouvoir l'écrire.
        /// </summary>
        [DataMember]
        public Stream BinaryLicence { get; set; }

    }
}
