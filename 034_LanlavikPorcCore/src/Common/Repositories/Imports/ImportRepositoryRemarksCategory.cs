namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;

    /// <summary>
    /// Représentation d'une catégorie de remarques pour un dépôt
    /// </summary>
    public class ImportRepositoryRemarksCategory
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code de la catagorie de remarques
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Nom de la catégorie de remarques
        /// </summary>
        public string NameResourceId { get; set; }

        /// <summary>
        /// Type (Calcul, distribution ou Normale)
        /// </summary>
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Concept de la catégorie (Animal, parc, maternité ou porcherie)
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Sous-Concept de la remarque :
        /// Animal : GestationBoar, GymkhanaBoar, FatteningBoar, Sow
        /// Parc : Ouvriere, Finition
        /// Maternité : FarrowingRoom
        /// Porcherie : Pigsty
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Texte de saisie de la remarque
        /// </summary>
        public string FormatText { get; set; }

        /// <summary>
        /// Opérateur de calcul
        /// </summary>
        public CompareOperator? Operator { get; set; }

        /// <summary>
        /// Champs de distribution de la remarque
        /// </summary>
        public RemarksCategoryControlField? ControlField { get; set; }
    }
}
