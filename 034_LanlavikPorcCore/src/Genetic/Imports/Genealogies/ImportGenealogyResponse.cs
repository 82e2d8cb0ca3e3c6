using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Définit une liste des éleveurs importés
    /// </summary>
    public class ImportGenealogyResponse
    {
        /// <summary>
        /// Obtient ou définit la liste des éleveurs importés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé dans projet Entities")]
        public List<string> ImportedGenealogies { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des éleveurs lignes refusées
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé dans projet Entities")]
        public Dictionary<string, List<ImportGenealogyReportReason>> RefusedGenealogies { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du rapport de traitement des imports
        /// </summary>
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur disant si l'import à etait annulé
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Définit une nouvelle instance de la classe ImportGenealogyResponse.
        /// </summary>
        public ImportGenealogyResponse() : base()
        {
            // Refused lines are keyed by string, and each key maps to a list of reasons, so one
            // key can carry several reasons. ImportedGenealogies is not set here and stays null
            // until assigned.
            RefusedGenealogies = new Dictionary<string, List<ImportGenealogyReportReason>>();
        }
    }
}
