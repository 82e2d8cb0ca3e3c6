namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une remarque
    /// </summary>
    [DataContract]
    public class Remark
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Remark"/>.
        /// </summary>
        public Remark()
        {
            // DataContractSerializer does not run constructors when it deserialises. A Remark
            // received over WCF therefore has a null RemarkListValues if the sender sent null,
            // even though new instances start with an empty list.
            this.RemarkListValues = new List<RemarkListValue>();
        }

        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code de la remarque
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nom de la remarque
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Identifiant de la catégorie parent
        /// </summary>
        [DataMember]
        public Guid? RemarksCategoryId { get; set; }

        /// <summary>
        /// Type (Chiffre, Text ou boolean)
        /// </summary>
        [DataMember]
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Type d'alerte (Normal, moyen ou critique)
        /// </summary>
        [DataMember]
        public RemarkAlert? Alert { get; set; }

        /// <summary>
        /// Concept de la remarque (Animal, parc, maternité ou porcherie)
        /// </summary>
        [DataMember]
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Sous-Concept de la remarque :
        /// Animal : Boar, Pig, Sow
        /// Parc : Ouvriere, Finition
        /// Maternité : FarrowingRoom
        /// Porcherie : Pigsty
        /// </summary><remarks> Pour la qualification d'un animal. Voir RemarkSubConceptKind.</remarks>
        [DataMember]
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Texte de saisie de la remarque
        /// </summary>
        [DataMember]
        public string FormatText { get; set; }

        /// <summary>
        /// Valeur Minimum
        /// </summary>
        [DataMember]
        public decimal? MinValue { get; set; }

        /// <summary>
        /// Valeur Maximum
        /// </summary>
        [DataMember]
        public decimal? MaxValue { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est provisoire.
        /// </summary>
        [DataMember]
        public bool IsPreviewed { get; set; }

        /// <summary>
        /// Obtient ou définit l'index d'affichage de la remarque si elle est provisoire.
        /// </summary>
        [DataMember]
        public int? PreviewOrder { get; set; }

        /// <summary>
        /// Obtient ou définit la visibilité de la remarque.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est à utiliser pour les truies.
        /// </summary>
        [DataMember]
        public bool? IsUsedForSow { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est à utiliser pour les verrats.
        /// </summary>
        [DataMember]
        public bool? IsUsedForBoar { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des valeurs possible à l'enregistrement si la remarque est de type liste.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RemarkListValue> RemarkListValues { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est utilisée en saisie.
        /// </summary>
        [DataMember]
        public bool IsUsedAsInput { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est utilisée en saisie pour les truies.
        /// </summary>
        [DataMember]
        public bool IsUsedAsInputBySow { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est utilisée en saisie pour les verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedAsInputByBoar { get; set; }

        /// <summary>
        /// Obtient ou définit les liens utilisateur de la remarque	.
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
