namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;

    /// <summary>
    /// Représentation d'une remarque pour un dépôt
    /// </summary>
    public class ImportRepositoryRemark
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Code de la remarque
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Nom de la remarque
        /// </summary>
        public string NameResourceId { get; set; }

        /// <summary>
        /// Identifiant de la catégorie parent
        /// </summary>
        public Guid? RemarksCategoryId { get; set; }

        /// <summary>
        /// Type (Chiffre, Text ou boolean)
        /// </summary>
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Concept de la remarque (Animal, parc, maternité ou porcherie)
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
        /// Valeur Minimum
        /// </summary>
        public decimal? MinValue { get; set; }

        /// <summary>
        /// Valeur Maximum
        /// </summary>
        public decimal? MaxValue { get; set; }
    }
}
