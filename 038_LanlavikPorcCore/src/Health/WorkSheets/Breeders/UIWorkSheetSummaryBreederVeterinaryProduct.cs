namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Bilan des traitements d'un produit vétérinaire à une date précise.
    /// <para>Classe utilisée pour remplir la feuille de travail &#171;Traitements chez les reproducteurs&#187;.</para>
    /// </summary>
    public class UIWorkSheetSummaryBreederVeterinaryProduct 
    {
        /// <summary>
        /// Nom du produit vétérinaire
        /// </summary>
        public string VeterinaryProductName { get; set; }

        /// <summary>
        /// Code du produit vétérinaire
        /// </summary>
        public string VeterinaryProductShortName { get; set; }

        /// <summary>
        /// Nombre de femelles (hors cochettes) à traiter
        /// </summary>
        public int FemalesNumber { get; set; }

        /// <summary>
        /// Nombre de verrats à traiter
        /// </summary>
        public int BoarsNumber { get; set; }

        /// <summary>
        /// Nombre de cochettes à traiter
        /// </summary>
        public int GiltsNumber { get; set; }

        /// <summary>
        /// Nombre de truies de rang 1 à traiter
        /// </summary>
        public int FirstParitySowsNumber { get; set; }

        /// <summary>
        /// Nombre de truies de rang 2 à traiter
        /// </summary>
        public int ParityTwoSowsNumber { get; set; }

        /// <summary>
        /// Nombre de reproducteurs (femelles et mâles confondus) à traiter
        /// </summary>
        public int BreedersNumber { get; set; }        
    }
}
