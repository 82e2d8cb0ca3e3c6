namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une catégorie de remarques
    /// </summary>
    [DataContract]
    public class RemarksCategory
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code de la catagorie de remarques
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nom de la catégorie de remarques
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type (Calcul, distribution ou Normale)
        /// </summary>
        [DataMember]
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Concept de la catégorie (Animal, parc, maternité ou porcherie)
        /// </summary>
        [DataMember]
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Sous-Concept de la remarque :
        /// Animal : GestationBoar, GymkhanaBoar, FatteningBoar, Sow
        /// Parc : Ouvriere, Finition
        /// Maternité : FarrowingRoom
        /// Porcherie : Pigsty
        /// </summary>
        [DataMember]
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Texte de saisie de la remarque
        /// </summary>
        [DataMember]
        public string FormatText { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la catégorie de remarque est provisoire.
        /// </summary>
        [DataMember]
        public bool IsPreviewed { get; set; }

        /// <summary>
        /// Obtient ou définit l'index d'affichage de la catégorie de remarque si elle est provisoire.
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
        public bool IsUsedForSow { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la remarque est à utiliser pour les verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// Indique si la catégorie porte un cumul (complété lors des remplissages des remarques).
        /// </summary>
        /// <remarks>Champ Somme dans le RemarkService.wsdl (SERVICE RemarkModel)</remarks>
        [DataMember]
        public bool? WithSum { get; set; }

        /// <summary>
        /// Définit l'opérateur de comparaison de la catégorie.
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
        /// Obtient ou définit un booléen indiquant si la catégorie de remarque est un link remarque.
        /// </summary>
        /// <remarks>Propriété RemarkLink dans le RemarkService.wsdl (SERVICE RemarkModel)</remarks>
        [DataMember]
        public bool IsRemarksLink { get; set; }

        /// <summary>
        /// The serialised member name is taken from this property name, so renaming the property
        /// changes the wire contract shared with clients.
        /// </summary>
        [DataMember]
        public bool IsRemarkUsedAsInput { get; set; }

        /// <summary>
        /// Obtient ou définit les liens utilisateur de la remarque	.
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
