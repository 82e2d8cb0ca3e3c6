namespace Lanlavik.Porc.Core.Common.DataExchange
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représentation d'un format d'échange de données.
    /// </summary>
    [DataContract]
    public class DataExchangeFormat
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DataExchangeFormat"/>.
        /// </summary>
        public DataExchangeFormat()
        {
            // The collections start empty for instances built in code, so a new format has no
            // partners, repositories or countries until they are added. Deserialised instances
            // skip this constructor and can carry null lists.
            this.PartnershipIds = new List<System.Guid>();
            // RepositoryKinds starts empty; nothing here removes duplicate kinds.
            this.RepositoryKinds = new List<RepositoryKind>();
            // CountryCodes are stored as plain strings with no format check here, and duplicates
            // are kept.
            this.CountryCodes = new List<string>();
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du format d'échange.
        /// </summary>
        [Key]
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Obtient ou définit le nom du format d'échange.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si ce format permet d'importer des données.
        /// </summary>
        [DataMember]
        public bool Import { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si ce format permet d'exporter des données.
        /// </summary>
        [DataMember]
        public bool Export { get; set; }

        /// <summary>
        /// Obtient ou définit le type de donnée, formatée pour l'échange.
        /// </summary>
        [DataMember]
        public DataExchangeKind DataKind { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des partenaires éditeurs associés au format d'échange.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        [DataMember]
        public List<System.Guid> PartnershipIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des dépôts concernés par le format d'échange.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        [DataMember]
        public List<RepositoryKind> RepositoryKinds { get; set; }

        /// <summary>
        /// Obtient ou définit le nom partiel du fichier dll contenant la classe d'implémentation du format d'échange.
        /// </summary>
        [DataMember]
        public string DataExchangeReaderName { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des codes pays concernés par le format d'échange.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        [DataMember]
        public List<string> CountryCodes { get; set; }

        /// <summary>
        /// Obtient ou définit la version a utiliser pour un format d'échange en lecture.
        /// </summary>
        /// <remarks>
        /// Si la valeur est nulle alors, aucun contrôle ne sera effectué sur la version du fichier à importer.
        /// </remarks>
        [DataMember]
        public System.Version Version { get; set; }
    }
}
