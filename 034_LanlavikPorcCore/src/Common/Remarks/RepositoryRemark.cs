namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une remarque d'un dépôt.
    /// </summary>
    [DataContract]
    public class RepositoryRemark
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemark"/>.
        /// </summary>
        public RepositoryRemark()
        {
            // RepositoryConceptEntityKey is used as a nullable value type elsewhere, so this
            // assigns its default value. A new remark therefore has an empty key, not a missing
            // one, until a real key is set. Deserialised instances skip this constructor and take
            // their key from the message.
            this.Key = new RepositoryConceptEntityKey();
            // InnerLinks starts empty rather than null for instances built in code. Instances
            // deserialised over WCF skip this constructor and can carry null. RemarkListValues is
            // not initialised and stays null until it is set.
            this.InnerLinks = new List<RepositoryConceptEntityKey>();
        }

        /// <summary>
        /// Obtient ou définit la clé de la remarque.
        /// </summary>
        [DataMember]
        [Key]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la remarque.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la remarque.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la clé du dépôt catégorie de remarque.
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey? RemarksCategoryKey { get; set; }

        /// <summary>
        /// Obtient ou définit le type de la remarque.
        /// </summary>
        [DataMember]
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Obtient ou définit le concept de la remarque.
        /// </summary>
        [DataMember]
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le sous-concept de la remarque.
        /// </summary>
        [DataMember]
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le texte de formatage de la remarque.
        /// </summary>
        [DataMember]
        public string FormatText { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur minimum de la remarque.
        /// </summary>
        [DataMember]
        public decimal? MinValue { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximum de la remarque.
        /// </summary>
        [DataMember]
        public decimal? MaxValue { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est à utiliser pour les truies.
        /// </summary>
        [DataMember]
        public bool IsUsedForSow { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est à utiliser pour les verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des valeurs de remarques de type "Liste".
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RepositoryRemarkListValue> RemarkListValues { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des clés du dépôt à exclure.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
