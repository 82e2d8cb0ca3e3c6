using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition d'un rapport d'import
    /// </summary>
    public class ImportGenealogyReport
    {
        #region Méthodes publiques

        /// <summary>
        /// Obtient ou définit le nombre d'élevurs importés
        /// </summary>
        public int ImportedGenealogiesCount { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre d'élevurs importés
        /// </summary>
        public int RefusedGenealogiesCount { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre d'élevurs importés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé dans projet Entities")]
        public List<ImportGenealogyReportRefused> RefusedGenealogies { get; set; }


        /// <summary>
        /// Obtient ou définit l'identifiant du rapport de traitement
        /// </summary>
        public Guid TreatmentReportId { get; set; }
        #endregion

        /// <summary>
        /// Définit une nouvelle instance de la classe ImportGenealogyReport.
        /// </summary>
        public ImportGenealogyReport() : base()
        {
            // One entry per refusal reason, with BreedersCount for each. The two count properties
            // above are set separately and are not derived from this list.
            RefusedGenealogies = new List<ImportGenealogyReportRefused>();
        }
    }
}
