namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une catégorie de remarques d'un dépôt.
    /// </summary>
    [DataContract]
    public class RepositoryRemarksCategory
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemarksCategory"/>.
        /// </summary>
        public RepositoryRemarksCategory()
        {
            // Key starts as the default RepositoryConceptEntityKey value until a real key is
            // assigned. Deserialised instances skip this constructor and take the value from the
            // message.
            this.Key = new RepositoryConceptEntityKey();
            // InnerLinks starts empty for instances built in code. Instances deserialised over WCF
            // skip this constructor and can carry null.
            this.InnerLinks = new List<RepositoryConceptEntityKey>();
        }

        /// <summary>
        /// Obtient ou définit la clé de la catégorie de remarques.
        /// </summary>
        [DataMember]
        [Key]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la catégorie de remarque.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la catégorie de remarque.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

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
        /// Obtient ou définit l'opérateur de comparaison de la catégorie de remarque.
        /// </summary>
        /// <remarks>Champ operateur dans le RemarkService.wsdl (SERVICE RemarkModel)</remarks>
        [DataMember]
        public CompareOperator? Operator { get; set; }

        /// <summary>
        /// Définit le champ  de la catégorie.
        /// </summary>
        /// <remarks>Champ ChampControle dans le RemarkService.wsdl (SERVICE RemarkModel)</remarks>
        [DataMember]
        public RemarksCategoryControlField? ControlField { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des clés du dépôt à exclure.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
