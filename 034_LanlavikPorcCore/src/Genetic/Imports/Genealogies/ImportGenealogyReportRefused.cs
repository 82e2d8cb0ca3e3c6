namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Définit le rapport des lignes refusées
    /// </summary>
    public class ImportGenealogyReportRefused
    {
        /// <summary>
        /// Obtient ou définit la raison de refus
        /// </summary>
        public ImportGenealogyReportReason Reason { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre d'éleveurs
        /// </summary>
        public int BreedersCount { get; set; }
    }
}
