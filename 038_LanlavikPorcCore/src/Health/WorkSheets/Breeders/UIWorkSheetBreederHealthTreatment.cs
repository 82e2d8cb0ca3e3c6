using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Listes des informations des traitements chez les reproducteurs
    /// </summary>
    public class UIWorkSheetBreederHealthTreatment
    {
        /// <summary>
        /// Liste des bilans des traitements sanitaires chez les reproducteurs
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<UIWorkSheetSummaryBreederHealthTreatment> SummaryHealthTreatments { get; set; }

        /// <summary>
        /// Liste des bilans des produits vétérinaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<UIWorkSheetSummaryBreederVeterinaryProduct> SummaryVeterinaryProducts { get; set; }

        /// <summary>
        /// Liste des traitements des reproducteurs
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<UIWorkSheetDetailBreederHealthTreatment> BreederHealthTreatments { get; set; }

        /// <summary>
        /// Nombre total de truies
        /// </summary>
        public int TotalFemalesNumber { get; set; }

        /// <summary>
        /// Nombre total de verrats
        /// </summary>
        public int TotalBoarsNumber { get; set; }

        /// <summary>
        /// Nombre total de cochettes
        /// </summary>
        public int TotalGiltsNumber { get; set; }

        /// <summary>
        /// Nombre total de truies de 1er porté
        /// </summary>
        public int TotalFirstParitySowsNumber { get; set; }

        /// <summary>
        /// Nombre total de truies de 2e porté
        /// </summary>
        public int TotalParityTwoSowsNumber { get; set; }

        /// <summary>
        /// Nombre total de reproducteurs
        /// </summary>
        public int TotalBreedersNumber { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UIWorkSheetBreederHealthTreatment" />.
        /// </summary>
        public UIWorkSheetBreederHealthTreatment()
        {
            // All three lists start empty, so a worksheet with no treatments renders empty tables
            // instead of failing. The integer totals are not derived from these lists and stay 0
            // until set.
            SummaryHealthTreatments = new List<UIWorkSheetSummaryBreederHealthTreatment>();
            SummaryVeterinaryProducts = new List<UIWorkSheetSummaryBreederVeterinaryProduct>();
            BreederHealthTreatments = new List<UIWorkSheetDetailBreederHealthTreatment>();
        }
    }
}
