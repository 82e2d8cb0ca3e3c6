using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Classe gérant les données de l'import Wizard
    /// </summary>
    public class ImportBreedingWizard
    {
        /// <summary>
        /// Fichier à importer
        /// </summary>
        public ImportBreedingFile File { get; set; }

        /// <summary>
        /// Rapport de comptes rendus
        /// </summary>
        public ImportBreedingReport Report { get; set; }

        /// <summary>
        /// Liste des unités de production à importer
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<ImportBreedingProductionUnitSelect> ProductionUnits { get; set; }

        /// <summary>
        /// progression de l'import
        /// </summary>
        public ImportBreedingProgress Progress { get; set; }

        /// <summary>
        /// Only the list is created here; File, Report and Progress stay null until set.
        /// </summary>
        public ImportBreedingWizard()
        {
            // The unit list starts empty so the wizard can fill the selection step by step.
            ProductionUnits = new List<ImportBreedingProductionUnitSelect>();
        }
    }
}
