using System;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition des paramètres du wizard d'import des généalogies
    /// </summary>
    public class ImportGenealogyWizard
    {
        /// <summary>
        /// Obtient ou définit le fichier importé
        /// </summary>
        public ImportGenealogyFile File { get; set; }

        /// <summary>
        /// Obtient ou définit le rapport des généalogies créées
        /// </summary>
        public ImportGenealogyReport Report { get; set; }

        /// <summary>
        /// Obtient ou définit les settings de l'import des généalogies
        /// </summary>
        public ImportGenealogySetting Setting { get; set; }

        /// <summary>
        /// Obtient ou définit le suivant du déroulement de l'imort
        /// </summary>
        public ImportGenealogyProgress Progress { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du rapport de traitement de l'import
        /// </summary>
        public Guid TreatmentReportId { get; set; } 
    }
}
