using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Domain
{
    /// <summary>
    /// Domaine à créer ou base à convertir en domaine (IApplicationInitializationService) : la licence du domaine
    /// (flux binaire), son administrateur et la base qui le portera.
    /// </summary>
    [MessageContract]
    public class DomainInitializationParameters
    {
        /// <summary>
        /// Application qui initialise le domaine.
        /// </summary>
        [MessageHeader]
        public ApplicationDescription CurrentApplicationInfo { get; set; }

        /// <summary>
        /// Domaine décrit par la licence.
        /// </summary>
        [MessageHeader]
        public DomainDescription DomainInfo { get; set; }

        /// <summary>
        /// Premier utilisateur, administrateur du domaine.
        /// </summary>
        [MessageHeader]
        public User DomainAdmin { get; set; }

        /// <summary>
        /// Client de la licence.
        /// </summary>
        [MessageHeader]
        public string ClientId { get; set; }

        /// <summary>
        /// Instance SQL Server où créer la base.
        /// </summary>
        [MessageHeader]
        public string SqlServerInstance { get; set; }

        /// <summary>
        /// Création d'une base ou reprise d'une base existante.
        /// </summary>
        [MessageHeader]
        public DomainCreationResponse DomainCreationMode { get; set; }

        /// <summary>
        /// Base à initialiser ; sans valeur, le nom de la base est généré.
        /// </summary>
        [MessageHeader]
        public DatabaseInitializationInfo DatabaseInitializationInfo { get; set; }

        /// <summary>
        /// Identifiant du jeu de données, porté par le nom généré de la base.
        /// </summary>
        [MessageHeader]
        public string DatasetId { get; set; }

        /// <summary>
        /// Licence du domaine (flux binaire).
        /// </summary>
        [MessageBodyMember]
        public Stream LicenceStream { get; set; }
    }
}
